using System;
using System.IO;
using System.Linq;

namespace Common
{
    /// <summary>
    /// Keeps a copy of an unsaved project in RecoveryFolder and notes it in RecoveryInfo
    /// (restore.xml). As long as that note exists, the last run did not end in a clean state and
    /// the copy can be offered back at the next start.
    /// </summary>
    public class CrashRecovery
    {
        /// <summary>
        /// Writes the project to parFileName and gives back the name it has in the program.
        /// </summary>
        public delegate bool CrashRecoverySaveDelegate(string parFileName, ref string parFileNameOrg);

        public string RecoveryFolder = string.Empty;
        public string RecoveryInfo = string.Empty;
        public CrashRecoverySaveDelegate DelegateCrashRecovery = null;

        private string recoveryLastSaved = string.Empty;
        private string recoveryLastSavedNameOrg = string.Empty;

        /// <summary>
        /// The restore file named in RecoveryInfo (read by CheckForCrash, set by CrashRecoverySaveFile).
        /// </summary>
        public string RecoveryLastSaved
        {
            get { return recoveryLastSaved; }
        }

        /// <summary>
        /// The name the project had when its restore file was written.
        /// </summary>
        public string RecoveryLastSavedNameOrg
        {
            get { return recoveryLastSavedNameOrg; }
        }

        /// <summary>
        /// Lets the delegate write the project into RecoveryFolder under parFileName and records the
        /// file and the original name in RecoveryInfo.
        /// </summary>
        public void CrashRecoverySaveFile(string parFileName)
        {
            try
            {
                if (DelegateCrashRecovery != null)
                {
                    if (!Directory.Exists(RecoveryFolder))
                    {
                        Directory.CreateDirectory(RecoveryFolder);
                    }
                    string fileName = Path.Combine(RecoveryFolder, parFileName);
                    string fileNameOrg = string.Empty;

                    if (DelegateCrashRecovery(fileName, ref fileNameOrg) && File.Exists(fileName))
                    {
                        WriteInfo(fileName, fileNameOrg == null ? string.Empty : fileNameOrg);
                        recoveryLastSaved = fileName;
                        recoveryLastSavedNameOrg = fileNameOrg == null ? string.Empty : fileNameOrg;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Keeps the parAmount newest files matching parFilter in RecoveryFolder and deletes the rest.
        /// </summary>
        public void DeleteOlderFiles(string parFilter, int parAmount)
        {
            try
            {
                FileInfo[] files = new DirectoryInfo(RecoveryFolder).GetFiles(parFilter)
                    .OrderByDescending(f => f.LastWriteTimeUtc)
                    .ThenByDescending(f => f.Name, StringComparer.OrdinalIgnoreCase)
                    .ToArray();
                for (int i = Math.Max(parAmount, 0); i < files.Length; i++)
                {
                    try
                    {
                        files[i].Delete();
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Clean state: deletes the restore files matching parFilter and the record in RecoveryInfo.
        /// </summary>
        public void CrashRecoveryClear(string parFilter)
        {
            try
            {
                if (Directory.Exists(RecoveryFolder))
                {
                    foreach (string file in Directory.GetFiles(RecoveryFolder, parFilter))
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch { }
                    }
                }
                if (File.Exists(RecoveryInfo))
                {
                    File.Delete(RecoveryInfo);
                }
                recoveryLastSaved = string.Empty;
                recoveryLastSavedNameOrg = string.Empty;
            }
            catch { }
        }

        /// <summary>
        /// True when RecoveryInfo still names a restore file, i.e. the last run did not clear it.
        /// RecoveryLastSaved and RecoveryLastSavedNameOrg are then taken from it.
        /// </summary>
        public bool CheckForCrash()
        {
            bool crash = false;
            try
            {
                if (File.Exists(RecoveryInfo))
                {
                    using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(RecoveryInfo))
                    {
                        while (reader.Read())
                        {
                            if (reader.NodeType == System.Xml.XmlNodeType.Element && reader.Name == Const.XML_CrashRecovery)
                            {
                                string file = reader.GetAttribute("File");
                                string fileOrg = reader.GetAttribute("FileOrg");
                                if (!string.IsNullOrEmpty(file))
                                {
                                    recoveryLastSaved = file;
                                    recoveryLastSavedNameOrg = fileOrg == null ? string.Empty : fileOrg;
                                    crash = true;
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch { }
            return crash;
        }

        private void WriteInfo(string parFileName, string parFileNameOrg)
        {
            using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(RecoveryInfo, System.Text.Encoding.UTF8))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement(Const.XML_CrashRecovery);
                writer.WriteAttributeString("File", parFileName);
                writer.WriteAttributeString("FileOrg", parFileNameOrg);
                writer.WriteAttributeString("Date", DateTime.Now.ToString("s"));
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }
    }
}
