/*
 * Collects computer details as text for the about pages and the diagnose package. The version
 * strings come from the registry with Environment values as the fallback. The event log and
 * systeminfo dumps are written to fixed files in the temp folder. Registry and file errors are
 * caught inside each method, so a caller gets a fallback value instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace Common
{
    /// <summary>
    /// Information about the computer for the about pages and the diagnose package. The Save*
    /// methods return the path of a written temporary file, or an empty string when nothing could
    /// be written.
    /// </summary>
    public static class SystemUtil
    {
        public enum EventLogType
        {
            Application,
            System
        }

        /// <summary>
        /// Prefers the registry ProductName followed by the numeric OS version in parentheses;
        /// without that key or value, or on any registry error, it keeps
        /// Environment.OSVersion.VersionString.
        /// </summary>
        public static string GetWindowsVersion()
        {
            string result = Environment.OSVersion.VersionString;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    if (key != null && key.GetValue("ProductName") != null)
                    {
                        result = key.GetValue("ProductName").ToString() + " (" + Environment.OSVersion.Version.ToString() + ")";
                    }
                }
            }
            catch { }
            // Appended after the try, so the bitness suffix is present on the fallback text as
            // well.
            result += Environment.Is64BitOperatingSystem ? " 64-bit" : " 32-bit";
            return result;
        }

        /// <summary>
        /// The installed .NET Framework versions from the registry, separated by ", ".
        /// </summary>
        public static string GetAllInstalledDotNetVersions()
        {
            List<string> versions = new List<string>();
            try
            {
                using (RegistryKey ndp = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\"))
                {
                    if (ndp != null)
                    {
                        // Only sub keys starting with "v" are treated as framework version keys;
                        // any other names are skipped.
                        foreach (string name in ndp.GetSubKeyNames())
                        {
                            if (!name.StartsWith("v"))
                            {
                                continue;
                            }
                            using (RegistryKey versionKey = ndp.OpenSubKey(name))
                            {
                                // The "" default turns a missing Version value into an empty
                                // string rather than null, so ToString and the length check work.
                                string version = versionKey.GetValue("Version", "").ToString();
                                if (version.Length != 0)
                                {
                                    versions.Add(version);
                                }
                                // Sub keys of a version key can carry their own Version value;
                                // these are added too, but only when that exact text is not
                                // already in the list.
                                foreach (string subName in versionKey.GetSubKeyNames())
                                {
                                    using (RegistryKey subKey = versionKey.OpenSubKey(subName))
                                    {
                                        version = subKey.GetValue("Version", "").ToString();
                                        if (version.Length != 0 && !versions.Contains(version))
                                        {
                                            versions.Add(version);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            // Versions gathered before a registry exception are kept; only an empty list falls
            // back to the running CLR version.
            if (versions.Count == 0)
            {
                versions.Add(Environment.Version.ToString());
            }
            return string.Join(", ", versions);
        }

        public static string SaveWindowsEventLog(EventLogType parType)
        {
            string fileName = string.Empty;
            try
            {
                // One fixed file name per log type, so each call overwrites the previous dump of
                // that log (append is false).
                string tmp = Path.Combine(Path.GetTempPath(), "EventLog_" + parType.ToString() + ".txt");
                using (EventLog log = new EventLog(parType.ToString()))
                using (StreamWriter sw = new StreamWriter(tmp, false))
                {
                    foreach (EventLogEntry entry in log.Entries)
                    {
                        // One line per entry, fields separated by ";": time, entry type, source,
                        // instance id and message; newlines in the message become spaces so an
                        // entry never spans lines.
                        sw.WriteLine(string.Format("{0};{1};{2};{3};{4}", entry.TimeGenerated.ToString("yyyy-MM-dd HH:mm:ss"), entry.EntryType, entry.Source, entry.InstanceId, entry.Message.Replace(Environment.NewLine, " ")));
                    }
                }
                // Set only after the writer and log are disposed, so a failure anywhere leaves the
                // empty string as the result.
                fileName = tmp;
            }
            catch { }
            return fileName;
        }

        public static string SaveWindowsSystemInfo()
        {
            string fileName = string.Empty;
            try
            {
                string tmp = Path.Combine(Path.GetTempPath(), "SystemInfo.txt");
                // UseShellExecute must be false for standard output to be redirected;
                // CreateNoWindow keeps the console window from showing.
                ProcessStartInfo psi = new ProcessStartInfo("systeminfo.exe");
                psi.UseShellExecute = false;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    // ReadToEnd drains the pipe before waiting, so the child cannot block on a
                    // full output buffer; WaitForExit then allows at most 60000 ms (60 s).
                    string text = p.StandardOutput.ReadToEnd();
                    p.WaitForExit(60000);
                    File.WriteAllText(tmp, text);
                }
                fileName = tmp;
            }
            catch { }
            return fileName;
        }
    }
}
