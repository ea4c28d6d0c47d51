/*
 * Holds an ActionMapping name and a name-group name exactly as given to its constructor.
 */
using System.Windows.Forms;
using Common;

namespace Professional
{
    public class UsageInfo
    {
        public string nameActionMapping = string.Empty;
        public string nameNamegroup = string.Empty;

        public UsageInfo(string parNameActionMapping, string parNameGroup)
        {
            nameActionMapping = parNameActionMapping;
            nameNamegroup = parNameGroup;
        }
    }
}
