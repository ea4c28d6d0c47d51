/*
 * Turns the product version into a short display string such as "1.2.3", with an optional build
 * suffix.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Common
{
    public class Version
    {
        public static string GetProgVersion(bool parAddBuild, bool parAddBeta)
        {
            string result = Application.ProductVersion;
            try
            {
                String AsmVersStr = String.Empty;
                List<int> verNumbers = new List<int>();

                for (int i = 0; i < result.Length; i++)
                {
                    if (Char.IsDigit(result[i]) == true)
                    {
                        AsmVersStr += result[i].ToString();
                    }
                    else if (result[i] == '.')
                    {
                        try
                        {
                            // An empty part, or one too big for int, makes int.Parse throw. That
                            // part is dropped, so "1..2.3.4" reads as 1, 2, 3, 4.
                            verNumbers.Add(int.Parse(!string.IsNullOrEmpty(AsmVersStr) ? AsmVersStr : ""));
                        }
                        catch { }
                        AsmVersStr = String.Empty;
                    }
                }

                try
                {
                    // The last part has no trailing dot, so it is added here.
                    verNumbers.Add(int.Parse(!string.IsNullOrEmpty(AsmVersStr) ? AsmVersStr : ""));
                }
                catch { }

                if (verNumbers.Count >= 4)
                {
                    result = string.Format("{0}.{1}.{2}{3}{4}", verNumbers[0].ToString(), verNumbers[1].ToString(), verNumbers[2].ToString(), "", (parAddBuild == true ? " (Build " + verNumbers[3].ToString() + ")" : ""));
                }
            }
            catch
            {

            }
            return result;
        }
    }
}
