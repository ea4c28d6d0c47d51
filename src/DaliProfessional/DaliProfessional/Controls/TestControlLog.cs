/*
 * Writes test log lines to a text file in the system temp folder. setFile must run first to build
 * the file path from a given name and the current time; WriteLine then opens the file, appends one
 * line and closes it on each call. Every exception is swallowed.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DaliProfessional.DaliProfessional.Controls
{
    public class TestControlLog   
    {
        public int interval = 5;
        public string logFileFolder = String.Empty;
        public string logFileName = String.Empty;
        public Boolean logFileEnable = false;
        public Boolean logFileRunning = false;
        public string logFileFull = String.Empty;

        public TestControlLog()
        {
            // If the temp path cannot be read, logFileFolder stays empty and Path.Combine later
            // yields just the file name.
            try
            {
                logFileFolder = System.IO.Path.GetTempPath();
            }
            catch
            { }
        }
        /// <summary>
        /// Builds "TestControl &lt;parName&gt; yyyy_MM_dd-HH_mm_ss.txt" inside logFileFolder.
        /// Calling it again points later writes at a new file, unless the call falls in the same
        /// second.
        /// </summary>
        public void setFile(string parName)
        {
            try
            {
                logFileName = "TestControl";
                logFileName += " ";
                logFileName += parName;
                logFileName += " "; 
                logFileName += System.DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss");
                logFileName += ".txt";
                logFileFull = System.IO.Path.Combine(logFileFolder,logFileName);

            }
            catch
            { }
        }
        /// <summary>
        /// Until setFile has run, logFileFull is empty, the file call throws and the line is
        /// silently dropped.
        /// </summary>
        public void WriteLine(string parTxt)
        {
            try
            {
                if (File.Exists(logFileFull))
                {
                    using (TextWriter tw = File.AppendText(logFileFull))
                    {
                        tw.WriteLine(parTxt);
                    }
                }
                else
                {   using (TextWriter tw = File.CreateText(logFileFull) )
                    {
                        tw.WriteLine(parTxt);
                    }
                }
            }
            catch
            { }
        }

    }
}
