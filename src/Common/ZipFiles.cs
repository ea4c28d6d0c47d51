/*
 * Collects files into a ZIP package built with System.IO.Packaging, optionally adding runtime and
 * Windows diagnostic files. Callers queue entries with AddFile, each holding a directory, a
 * file-name pattern, a folder inside the ZIP and a type flag; the FileTypesToAdd mask then decides
 * which entries are written. WriteZipFile runs the whole job in order: Init clears the target, the
 * collectors write diagnostic files and queue them, Add2Zip copies every matching file into a
 * part, and CleanUp deletes the sources flagged for deletion. An optional WriteZipFileStep
 * callback reports progress between these stages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.IO.Packaging;
using System.Threading;

using Common;
namespace Common
{
   /// <summary>
   /// Class for packing files to a ZIP file
   /// </summary>
   public class ZipFiles
   {
      #region Properties
      public string ZipDirectory 
      {
         get { return zipDirectory; } 
         set { zipDirectory = value; }
      }

      public string ZipFileName
      {
         get { return zipFileName; }
         set { zipFileName = value; }
      }

      public bool ConvertFileName
      {
         get { return convertFileName; }
         set { convertFileName = value; }
      }

      public string ZipFullName
      {
         // The setter splits a full path back into directory and name, so setting then getting
         // gives a path equal to the one set.
         get { return Path.Combine(zipDirectory, zipFileName); }
         set
         {
            zipDirectory = Path.GetDirectoryName(value);
            zipFileName = Path.GetFileName(value);
         }
      }
      /// <summary>
      /// Attributes of files that should be added to the ZIP file. 
      /// </summary>
      public ZipFileEntry.EntryType FileTypesToAdd
      {
         get { return fileTypesToAdd; }
         set { fileTypesToAdd = value; }
      }

      /// <summary>
      /// Check if a special option is set.
      /// </summary>
      /// <param name="parEntryType"></param>
      /// <returns></returns>
      public bool FileTypesToAddIsSet(ZipFileEntry.EntryType parEntryType)
      {
         // Every bit of the argument must be set, not just one; a combined argument such as
         // SystemInfo|WindowsEventLog is true only when both bits are in the mask, and a zero
         // argument is always true.
         bool result = false;
         result = ((fileTypesToAdd & parEntryType) == parEntryType);
         return result;
      }

      /// <summary>
      /// File system info shuld be added to the ZIP file.
      /// </summary>
      public bool AddSystemInfo
      {
         // There is only a setter; it toggles just the SystemInfo bit and leaves the other bits of
         // the mask unchanged.
         set
         {
            if (value == true)
            {
               fileTypesToAdd |= ZipFileEntry.EntryType.SystemInfo;
            }
            else
            {
               fileTypesToAdd &= ~ZipFileEntry.EntryType.SystemInfo;
            }
         }
      }
      #endregion

      /// <summary>
      /// Create a file with runtime system info and add it to the ZIP
      /// </summary>
      private void CreateSystemInfo()
      {
         try
         {
            if (FileTypesToAddIsSet(ZipFileEntry.EntryType.SystemInfo))
            {
               // The info file is written into the ZIP's own directory, so it sits next to the
               // archive until CleanUp removes it.
               string fileName = Path.Combine(zipDirectory, "SystemInfo.txt");
               try
               {
                  // A stale copy is removed first, after clearing read-only so the delete can
                  // succeed; any failure here is ignored and File.CreateText below overwrites it
                  // anyway.
                  if (File.Exists(fileName))
                  {
                     File.SetAttributes(fileName, FileAttributes.Normal);
                     File.Delete(fileName);
                  }
               }
               catch { }

               // Queuing before the file exists is fine because files are only read later in
               // Add2Zip; the delete flag makes CleanUp remove the file once it is zipped.
               AddFile(fileName, "info", true, false, ZipFileEntry.EntryType.SystemInfo);

               using (TextWriter tw = File.CreateText(fileName))
               {
                  tw.WriteLine(String.Format("Application        : {0} v{1}",
                               Application.ProductName, Version.GetProgVersion(true, true)));
                  tw.WriteLine(String.Format("User name          : {0}", Environment.UserName));
                  tw.WriteLine(String.Format("Machine name       : {0}", Environment.MachineName));
                  tw.WriteLine(String.Format("Domain name        : {0}", Environment.UserDomainName));
                  tw.WriteLine(String.Format("CommandLine        : {0}", Environment.CommandLine));
                  tw.WriteLine(String.Format("Current Directory  : {0}", Environment.CurrentDirectory));
                  tw.WriteLine(String.Format("System directory   : {0}", Environment.SystemDirectory));
                  tw.WriteLine(String.Format("Temporary directory: {0}", Path.GetTempPath()));
                  tw.WriteLine(String.Format("Used memory        : {0} (Bytes)", Environment.WorkingSet));
                  tw.WriteLine(String.Format("Processor count    : {0}", Environment.ProcessorCount));
                  tw.WriteLine(String.Format("OS version         : {0}", SystemUtil.GetWindowsVersion()));
                  tw.WriteLine(String.Format("CLR version        : {0}", Environment.Version.ToString()));
                  tw.WriteLine(String.Format("All .Net versions  : {0}", SystemUtil.GetAllInstalledDotNetVersions()));
                  tw.WriteLine(String.Format("Current culture    : {0}", Thread.CurrentThread.CurrentCulture));
                  tw.WriteLine(String.Format("Current UI culture : {0}", Thread.CurrentThread.CurrentUICulture));
               }
            }
         }
         catch { }
      }

      private void StoreWindowsEventLog()
      {
         try
         {
            if (FileTypesToAddIsSet(ZipFileEntry.EntryType.WindowsEventLog))
            {
               string eventLogPath = SystemUtil.SaveWindowsEventLog(SystemUtil.EventLogType.Application);
               // An empty path means no log was saved, so nothing is queued; the Application and
               // System logs are handled separately so one can succeed without the other.
               if (eventLogPath.Length > 0)
               {
                  AddFile(eventLogPath, "eventlog", true, false, ZipFileEntry.EntryType.WindowsEventLog);
               }

               eventLogPath = SystemUtil.SaveWindowsEventLog(SystemUtil.EventLogType.System);
               if (eventLogPath.Length > 0)
               {
                  AddFile(eventLogPath, "eventlog", true, false, ZipFileEntry.EntryType.WindowsEventLog);
               }
            }
         }
         catch { }
      }

      private void StoreWindowsSystemInfo()
      {
         try
         {
            if (FileTypesToAddIsSet(ZipFileEntry.EntryType.WindowsSystemInfo))
            {
               string systemInfoPath = SystemUtil.SaveWindowsSystemInfo();
               if (systemInfoPath.Length > 0)
               {
                  AddFile(systemInfoPath, "info", true, false, ZipFileEntry.EntryType.WindowsSystemInfo);
               }
            }
         }
         catch { }
      }

      /// <summary>
      /// (re-)write a Zip file from an added list of files
      /// </summary>
      public void WriteZipFile()
      {
         // Writes the ZIP with no progress reporting.
         WriteZipFile(null);
      }
      /// <summary>
      /// (re-)write a Zip file from an added list of files
      /// </summary>
      public void WriteZipFile(WriteZipFileStep zipStep)
      {
         // Must run before Package.Open: it creates the target directory if needed and removes an
         // old archive with the same name.
         Init();

         int zipStepIndexCounter = 1;

         if (null != zipStep)
         {
            // The total is recomputed from the current list on each call, so it grows once the
            // collectors below queue their files; 7 is added to the per-file steps for the fixed
            // stages.
            zipStep(Resource.GetString("IDS_DiagnoseStepCreateZip"), zipStepIndexCounter++, files2Zip.Count + 7);
         }

         using (Package zip = Package.Open(ZipFullName, FileMode.Create))
         {
            if (null != zip)
            {
               if (null != zipStep)
               {
                  zipStep("· " + Resource.GetString("IDS_DiagnoseStepCollectSystemInfo"), zipStepIndexCounter++, files2Zip.Count + 7);
               }
               // These three steps run before the loop so the files they queue are in files2Zip
               // when it is enumerated.
               CreateSystemInfo();
               StoreWindowsEventLog();
               StoreWindowsSystemInfo();
               if (null != zipStep)
               {
                  zipStep(String.Format("· " + Resource.GetString("IDS_DiagnoseStepAddFiles"), files2Zip.Count),
                          zipStepIndexCounter++, files2Zip.Count + 7);
               }
               foreach (ZipFileEntry entry in files2Zip)
               {
                  if (null != zipStep)
                  {
                     // A null name marks a per-file step; only the index advances.
                     zipStep(null, zipStepIndexCounter++, files2Zip.Count + 7);
                  }
                  Add2Zip(zip, entry);
               }

               if (null != zipStep)
               {
                  zipStep(Resource.GetString("IDS_DiagnoseStepCloseZip"), zipStepIndexCounter++, files2Zip.Count + 7);
               }
               // Closing writes out the package so the archive is complete before any source file
               // is deleted.
               zip.Close();

               if (null != zipStep)
               {
                  zipStep(Resource.GetString("IDS_DiagnoseStepCleanUp"), zipStepIndexCounter++, files2Zip.Count + 7);
               }
               // Runs only after the archive is closed, so sources flagged for deletion are kept
               // if writing fails earlier.
               CleanUp();
            }
         }  
      }

      /// <summary>
      /// Is there any content to zip
      /// </summary>
      /// <returns></returns>
      public bool Anything2Zip()
      {
         bool anything2Zip = false;
         // Only the SystemInfo flag and the queue count are checked; the Windows event log and
         // system info flags alone do not make this true.
         anything2Zip |= FileTypesToAddIsSet(ZipFileEntry.EntryType.SystemInfo);
         anything2Zip |= files2Zip.Count > 0;

         return anything2Zip;
      }

      /// <summary>
      /// Add files specified by the parEntry path entry
      /// <para>Auxiliary method for filling the ZIP files with content 
      /// specified in the files2Zip list</para> 
      /// </summary>
      /// <param name="parPackage"></param>
      /// <param name="parEntry"></param>
      private void Add2Zip(Package parPackage, ZipFileEntry parEntry)
      {
         SearchOption searchOption = SearchOption.AllDirectories;
         // Unlike FileTypesToAddIsSet, an entry passes if any of its type bits overlaps the mask.
         if ((fileTypesToAdd & parEntry.fileEntryType) != 0)
         {
            string tmpPath = string.Empty;
            string seps = @"\//";
            string argPath = string.Empty;
            string argBasePath = string.Empty;
            string inZipPath = string.Empty;
            // Appending a dummy file name and taking its directory turns filePath into a
            // normalized absolute base path for the prefix test below.
            tmpPath = Path.Combine(parEntry.filePath, "t.txt");
            argPath = Path.GetFullPath(tmpPath);
            argBasePath = Path.GetDirectoryName(argPath);

            // The file name is used as a search pattern, so one entry can match many files.
            searchOption = (parEntry.includeSubDirectories == true ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            string[] files = null;
            try
            {
               // If the directory is missing or unreadable, files stays null and the entry is
               // skipped.
               files = Directory.GetFiles(parEntry.filePath, parEntry.fileName, searchOption);
            }
            catch { }
            if (null != files)
            {
               foreach (string file in files)
               {
                  try
                  {
                     string appendPath = string.Empty;
                     inZipPath = Path.GetDirectoryName(file);
                     // When the file lies under the base path, its subfolder is kept inside the
                     // ZIP; otherwise appendPath stays empty and the file lands directly in
                     // pathInZip. Example: base C:\logs, file C:\logs\sub\a b.txt, pathInZip logs
                     // gives logs\sub\a b.txt, and with convertFileName set, logs\sub\a_b.txt.
                     int nIndex = inZipPath.IndexOf(argBasePath);
                     if (nIndex == 0)
                     {
                        appendPath = inZipPath.Substring(argBasePath.Length);
                        appendPath = appendPath.Trim(seps.ToCharArray());
                     }
                     inZipPath = Path.Combine(parEntry.pathInZip, appendPath);
                     inZipPath = Path.Combine(inZipPath, Path.GetFileName(file));

                     if (convertFileName == true)
                     {
                        inZipPath = inZipPath.Replace(" ", "_");
                     }

                     Uri partUri = PackUriHelper.CreatePartUri(new Uri(inZipPath, UriKind.RelativeOrAbsolute));
                     // Every part gets the text/plain content type regardless of its real format.
                     PackagePart part = parPackage.CreatePart(partUri, "text/plain",
                                                                          CompressionOption.Normal);
                     // FileShare.ReadWrite allows reading files that other processes still hold
                     // open for writing, such as active logs.
                     using (FileStream fileStream = new FileStream(file, FileMode.Open,
                                                                         FileAccess.Read, FileShare.ReadWrite))
                     {
                        CopyStream(fileStream, part.GetStream());
                     }
                  }
                  catch { }
               }
            }
         }
      }


      /// <summary>
      /// Cleaning up, i.e. deleting those files that should be deleted after writing the zip file
      /// </summary>
      private void CleanUp()
      {
         try
         {
            SearchOption searchOption = SearchOption.AllDirectories;
            // The files are searched again with the same pattern and search option, so anything
            // matching at this point is deleted, and the type mask is not checked, so flagged
            // entries that were filtered out of the ZIP are still deleted.
            foreach (ZipFileEntry entry in files2Zip)
            {
               if (entry.deleteAfterZip == true)
               {
                  searchOption = (entry.includeSubDirectories == true ?
                                        SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                  string[] files = Directory.GetFiles(entry.filePath, entry.fileName, searchOption);
                  foreach (string file in files)
                  {
                     try
                     {
                        if (File.Exists(file))
                        {
                           // Clearing read-only lets File.Delete succeed on protected files.
                           File.SetAttributes(file, FileAttributes.Normal);
                           File.Delete(file);
                        }
                     }
                     catch { }
                  }
               }
            }
         }
         catch { }
      }

      private void Init()
      {
         // This local hides the field of the same name and holds the full path, not just the file
         // name.
         string zipFileName = ZipFullName;
         try
         {
            if (false == Directory.Exists(zipDirectory))
            {
               Directory.CreateDirectory(zipDirectory);
            }

            if (File.Exists(zipFileName))
            {
               File.Delete(zipFileName);
            }
         }
         catch { }
      }


      private void CopyStream(Stream source, Stream target)
      {
         // Copies in 4096-byte chunks until Read returns 0 at the end of the source; the target
         // stream is neither flushed nor closed here.
         const int bufSize = 0x1000;
         byte[] buf = new byte[bufSize];
         int bytesRead = 0;
         while ((bytesRead = source.Read(buf, 0, bufSize)) > 0)
            target.Write(buf, 0, bytesRead);
      }

      /// <summary>
      /// Progress callback: name is the stage text or null for a per-file step, index is 1-based,
      /// and number is the expected total of steps.
      /// </summary>
      public delegate void WriteZipFileStep(string name, int index, int number);

      #region Member data
      List<ZipFileEntry> files2Zip = new List<ZipFileEntry>();
      string zipDirectory = string.Empty;
      string zipFileName = string.Empty;
      bool convertFileName = false;
      /// <summary>
      /// WindowsEventLog and WindowsSystemInfo are off by default, so those collectors do nothing
      /// unless the caller adds their bits.
      /// </summary>
      ZipFileEntry.EntryType fileTypesToAdd = ZipFileEntry.EntryType.Normal |
                                              ZipFileEntry.EntryType.ProjectFile |
                                              ZipFileEntry.EntryType.SystemInfo;
      #endregion

      public ZipFiles()
      {
         // Defaults to the temp directory and a name built from the product name and the current
         // local time, so each run gets a new archive name.
         zipDirectory = Path.GetTempPath();
         zipFileName = String.Format("{0}_{1}.zip", Application.ProductName, DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss"));
      }

      public void Dispose()
      {
         // Only empties the queue; files already on disk and any written archive are left as they
         // are.
         files2Zip.Clear();
      }

      public void AddFile(string parFileName, string parPathInZip, bool parDeleteAfterZip,
                          bool parIncludeSubDirectories)
      {
         // Entries queued this way get the Normal type, which is in the default mask.
         AddFile(parFileName, parPathInZip, parDeleteAfterZip, parIncludeSubDirectories,
                 ZipFileEntry.EntryType.Normal);
      }

      public void AddFile(string parFileName, string parPathInZip, bool parDeleteAfterZip,
                          bool parIncludeSubDirectories, ZipFileEntry.EntryType parFileEntryType)
      {
         ZipFileEntry entry = new ZipFileEntry();
         // The path is split so that the name part can act as a wildcard pattern for
         // Directory.GetFiles in Add2Zip and CleanUp.
         entry.filePath = Path.GetDirectoryName(parFileName);
         entry.fileName = Path.GetFileName(parFileName);
         entry.pathInZip = parPathInZip;
         entry.deleteAfterZip = parDeleteAfterZip;
         entry.includeSubDirectories = parIncludeSubDirectories;
         entry.fileEntryType = parFileEntryType;

         // An entry equal, by List.Contains, to one already queued is not added again, so repeated
         // AddFile calls do not add duplicate entries to the ZIP.
         if (!files2Zip.Contains(entry))
         {
            files2Zip.Add(entry);
         }
      }
   }
}
