/*
 * Writes log text to a file inside a chosen directory, named from a fixed prefix, a timestamp and
 * the spy extension. Setting Open to true creates or appends to that file, and setting it to false
 * closes it; Path and FileName close and reopen an open file when they change. Write and WriteLine
 * do nothing while the file is closed and flush after each call. Changes to Open, Path or
 * FileName, and each run of OpenPathDialog, raise OnChange.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace DaliCommunication
{
    //################################################################
    public class ConstEx
    {
        public const string T_Ext_Spy = "spy";
    }

        public class DaliEventLogFileWriter
        {
            private StreamWriter logFile = null;

            private const string fileNameBasis = "Dali";

            private string fileName = "";

            public string FileName
            {
                get { return fileName; }
                set
                {
                    // The comparison ignores case, so a change of letter case alone neither
                    // reopens the file nor raises OnChange. Reopening goes through Open, which
                    // then sets its own timestamped name.
                    if (String.Compare(value, fileName, true) != 0)
                    {
                        bool wasOpen = open;
                        if (wasOpen) Open = false;
                        fileName = value;
                        if (wasOpen) Open = true;
                        if (m_OnChange != null) m_OnChange();
                    }
                }
            }

            //------------
            private string path = "";

            public string Path
            {
                get { return path; }
                set
                {
                    // Path is assigned even if it is unchanged, and OnChange fires each time; an
                    // open file is closed first so that the new one is created in the new
                    // directory.
                    bool wasOpen = false;
                    if (open)
                    {
                        Open = false;
                        wasOpen = true;
                    }
                    path = value;
                    if (wasOpen) Open = true;

                    if (m_OnChange != null) m_OnChange();

                }
            }

            private bool open = false;

            public bool Open
            {
                get { return open; }
                set
                {
                    if (open != value)
                    {
                        // open is set before the file is created; if creating fails it is set back
                        // to false, yet OnChange still fires.
                        open = value;
                        if (open)
                        {
                            // Open
                            fileName = String.Format("{0} {1}.{2}", fileNameBasis, DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss_fff"), ConstEx.T_Ext_Spy);

                            if (fileName == null)
                            {
                                open = false;
                                return;
                            }
                            // The name has the form "Dali yyyy_MM_dd-HH_mm_ss_fff.spy", built from
                            // the current time, so each open normally starts a new file;
                            // AppendText creates the file, or appends if it already exists.
                            string fullname = System.IO.Path.Combine(path, fileName);
                            try
                            {
                                logFile = System.IO.File.AppendText(fullname);
                            }
                            catch
                            {
                                open = false;
                            }
                        }
                        else
                        {
                            // Close
                            if (logFile != null)
                            {
                                // Closing releases the writer so that the next open can create a
                                // new one.
                                logFile.Close();
                                logFile = null;
                            }
                        }
                        if (m_OnChange != null) m_OnChange();
                    }
                }
            }

            private event ChangeEventHandler m_OnChange;

            /// <summary>
            /// Custom accessors forward subscriptions to the private event that the setters and
            /// OpenPathDialog raise.
            /// </summary>
            public event ChangeEventHandler OnChange
            {
                add { m_OnChange += value; }
                remove { m_OnChange -= value; }
            }

            /// <summary>
            /// Returns the next free numbered name: lists Dali*.spy in path, strips the prefix and
            /// extension and parses the rest as an integer. For example, Dali3.spy and Dali7.spy
            /// give "Dali8.spy"; names whose middle part is not a number, such as the timestamped
            /// ones, are skipped. Returns null if the directory cannot be read.
            /// </summary>
            public string FindFileIndex()
            {
                FileInfo[] fis;
                DirectoryInfo di;
                string path1;

                try
                {
                    path1 = path;
                    di = new DirectoryInfo(path1);
                    fis = di.GetFiles("Dali*." + ConstEx.T_Ext_Spy);
                }
                catch
                {
                    return null;
                }

                // Starts at 1, so a directory with no numbered files yields "Dali1.spy".
                int i = 1;

                foreach (FileInfo fi in fis)
                {
                    StringBuilder sb = new StringBuilder(fi.Name);
                    sb.Remove(0, fileNameBasis.Length);
                    sb.Remove(sb.Length - ConstEx.T_Ext_Spy.Length - 1, ConstEx.T_Ext_Spy.Length + 1);
                    try
                    {
                        int n = int.Parse(sb.ToString());
                        if (n >= i)
                        {
                            i = n + 1;
                        }
                    }
                    catch
                    {
                    }
                }

                return fileNameBasis + i.ToString() + "." + ConstEx.T_Ext_Spy;
            }

            public int StartRead()
            {
                return 0;
            }

            public DaliEvent GetNextDaliEvent()
            {
                return null;
            }

            public bool OpenPathDialog()
            {
                FolderBrowserDialog fb = new FolderBrowserDialog();
                fb.Description = "DALI Log-File Path";
                fb.SelectedPath = path;
                bool ok = false;
                if (fb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Assigns the field directly, so an open file stays in the old directory until
                    // it is reopened; OnChange fires whether or not OK was chosen.
                    path = fb.SelectedPath;
                    ok = true;
                }
                if (m_OnChange != null) m_OnChange();
                return ok;
            }

            public void WriteLine(string s)
            {
                // Open sets open back to false when AppendText fails, so a true value here means
                // logFile was created.
                if (open)
                {
                    logFile.WriteLine(s);
                    // immer sofort wegschreiben
                    logFile.Flush();
                }
            }

            public void Write(string s)
            {
                if (open)
                {
                    logFile.Write(s);
                    // immer sofort wegschreiben
                    logFile.Flush();
                }
            }

            public void Flush()
            {
                if (open)
                {
                    logFile.Flush();
                }
            }
        }
}
