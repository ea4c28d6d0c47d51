namespace Common
{
   /// <summary>
   /// One entry of the files to zip: a folder plus file name pattern, the folder in the zip, and
   /// the kind of content (ZipFiles packs only the kinds that are switched on).
   /// </summary>
   public class ZipFileEntry
   {
      [System.Flags]
      public enum EntryType
      {
         None              = 0x00,
         Normal            = 0x01,
         ProjectFile       = 0x02,
         SystemInfo        = 0x04,
         WindowsEventLog   = 0x08,
         WindowsSystemInfo = 0x10
      }

      public string filePath = string.Empty;
      public string fileName = string.Empty;
      public string pathInZip = string.Empty;
      public bool deleteAfterZip = false;
      public bool includeSubDirectories = false;
      public EntryType fileEntryType = EntryType.Normal;

      /// <summary>
      /// Equal when all fields are equal, so the same file added twice is kept once.
      /// </summary>
      public override bool Equals(object obj)
      {
         ZipFileEntry other = obj as ZipFileEntry;
         return (other != null) &&
                (string.Compare(filePath, other.filePath, true) == 0) &&
                (string.Compare(fileName, other.fileName, true) == 0) &&
                (string.Compare(pathInZip, other.pathInZip, true) == 0) &&
                (deleteAfterZip == other.deleteAfterZip) &&
                (includeSubDirectories == other.includeSubDirectories) &&
                (fileEntryType == other.fileEntryType);
      }

      public override int GetHashCode()
      {
         return ((filePath ?? string.Empty).ToLowerInvariant() + "|" + (fileName ?? string.Empty).ToLowerInvariant()).GetHashCode();
      }
   }
}
