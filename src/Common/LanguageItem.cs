/*
 * Plain holder for a name and two text values, eng and de, stored by the constructor in public
 * fields.
 */
using System.Windows.Forms;

namespace Common
{
    public class LanguageItem
    {
        public string name;
        public string eng;
        public string de;

        public LanguageItem(string name, string eng, string de)
        {
            this.name = name;
            this.eng = eng;
            this.de = de;
        }
    }
}
