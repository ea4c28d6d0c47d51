using System;
using System.IO;
using System.Linq;

namespace Common
{
    /// <summary>
    /// Housekeeping of the log, spy and error folders at start.
    /// </summary>
    public static class LogUtil
    {
        /// <summary>
        /// Creates parFolder if missing, moves the files now in it into the sub folder
        /// parOldSubFolder and deletes the oldest files there beyond parMaxFiles. Never throws.
        /// </summary>
        public static void OldLogFileAdmin(string parFolder, string parOldSubFolder, int parMaxFiles)
        {
            try
            {
                string oldFolder = Path.Combine(parFolder, parOldSubFolder);
                if (!Directory.Exists(oldFolder))
                {
                    Directory.CreateDirectory(oldFolder);
                }

                foreach (string file in Directory.GetFiles(parFolder))
                {
                    try
                    {
                        string target = Path.Combine(oldFolder, Path.GetFileName(file));
                        if (File.Exists(target))
                        {
                            File.Delete(target);
                        }
                        File.Move(file, target);
                    }
                    catch { }
                }

                FileInfo[] oldFiles = new DirectoryInfo(oldFolder).GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).ToArray();
                for (int i = Math.Max(parMaxFiles, 0); i < oldFiles.Length; i++)
                {
                    try
                    {
                        oldFiles[i].Delete();
                    }
                    catch { }
                }
            }
            catch { }
        }
    }
}
