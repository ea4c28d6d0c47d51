/*
 * Shows a beta warning dialog when the product version marks a pre-release build, optionally with
 * an expiry date taken from the assembly file's timestamps. Show returns true without any dialog
 * for a release build; otherwise it returns whether the dialog closed with OK. isBeta reads
 * Application.ProductVersion and treats a non-zero fourth number as beta.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Common.Forms
{
    public class WarningBeta
    {
        public static bool Show()
        {
            return Show(null);
        }

        public static bool Show(uint? expireAfter, bool forceBeta)
        {
            return Show(null, expireAfter, forceBeta);
        }

        public static bool Show(uint? expireAfter)
        {
            return Show(null, expireAfter, false);
        }

        /// <summary>
        /// forceBeta skips the version check. The dialog title is the product name plus the
        /// version, and the dialog takes the parent's icon when a parent is given.
        /// </summary>
        public static bool Show(Form parent, uint? expireAfter, bool forceBeta)
        {
            if (forceBeta || isBeta(expireAfter))
            {
                string versionstring = Version.GetProgVersion(true, true);
                frmVersionBeta frm = new frmVersionBeta();
                frm.Text = Application.ProductName + " v" + versionstring;
                frm.ExpireDate = null;
                if (parent != null)
                {
                    frm.Icon = parent.Icon;
                }
                // expire date?
                if (expireAfter != null)
                {
                    // Adds expireAfter days to both the creation time and the last-write time of
                    // the executing assembly and keeps the earlier calendar day. For example, with
                    // 30 days, a file created on day 10 and written on day 12 expires on day 40.
                    DateTime creation = (File.GetCreationTime(Assembly.GetExecutingAssembly().Location).AddDays((long)((ulong)expireAfter))).Date;
                    DateTime modify = (File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).AddDays((long)((ulong)expireAfter))).Date;
                    DateTime expire = creation < modify ? creation : modify;
                    frm.ExpireDate = expire;
                }
                return DialogResult.OK == frm.ShowDialog();
            }
            return true;
        }

        // keep the old call for now in case somebody has references to it
        public static bool isBeta(uint? expireAfter)
        {
            return isBeta();
        }

        public static bool isBeta()
        {
            var fullVersion = Application.ProductVersion;
            var word = "";
            List<int> numbers = new List<int>();
            bool isBeta = true;

            for (var i = 0; i < fullVersion.Length; i++)
            {
                if (Char.IsDigit(fullVersion[i]))
                {
                    word += fullVersion[i];
                }
                else
                {
                    if (fullVersion[i] == '.')
                    {
                        // An empty word, as between two dots, fails to parse and is dropped, so
                        // later numbers shift to lower positions.
                        try
                        {
                            numbers.Add(int.Parse(word));
                        }
                        catch
                        {
                            ;
                        }
                        word = String.Empty;
                    }
                }
            }
            // The last number has no trailing dot, so it is parsed here.
            if (word.Length > 0)
            {
                try
                {
                    numbers.Add(int.Parse(word));
                }
                catch
                {
                    ;
                }
            }
            if (numbers.Count >= 4)
            {
                isBeta = numbers[3] != 0;
            }
            return isBeta;
        }
    }
}
