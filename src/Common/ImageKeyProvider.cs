/*
 * Keeps a process-wide list that maps an element name and state pair to an image key, with an
 * optional alternate key for the expanded state. Add creates the list on first use and ignores a
 * pair already present, so the first registration wins. GetKey does a linear, case-sensitive scan
 * and returns null when the list is empty or nothing matches.
 */
using System.Collections.Generic;

namespace Common
{
    public class ImageKeyProvider
    {
        /// <summary>
        /// Static and shared by all callers; it stays null until the first Add.
        /// </summary>
        protected static List<ImageKeyInfo> data = null;

        public static void Add(ImageKeyInfo info)
        {
            if (data == null)
            {
                data = new List<ImageKeyInfo>();
            }

            // Uses GetKey as the duplicate check, so a pair is added only when a lookup for it
            // returns null.
            if (GetKey("", info.elementXmlName, info.elementState) == null)
            {
                data.Add(info);
            }
        }

        public static string GetKey(string controlTyp, string elementXmlName, string elementState)
        {
            if (data != null)
            {
                foreach (ImageKeyInfo info in data)
                {
                    if (info.elementXmlName == elementXmlName && info.elementState == elementState)
                    {
                        return info.ImageKey;
                    }

                }

            }
            return null;
        }

        /// <summary>
        /// When isExpanded is true and the matching entry has an expanded key, that key is
        /// returned. Otherwise the plain ImageKey is returned, so an entry without an expanded key
        /// gives its normal key either way.
        /// </summary>
        public static string GetKey(string controlTyp, string elementXmlName, string elementState, bool isExpanded)
        {
            if (data != null)
            {
                foreach (ImageKeyInfo info in data)
                {
                    if (info.elementXmlName == elementXmlName && info.elementState == elementState)
                    {
                        if (isExpanded && info.ImageKeyIsExpanded != null)
                        { return info.ImageKeyIsExpanded; }

                        return info.ImageKey;
                    }

                }

            }
            return null;
        }
    }
    public class ImageKeyInfo
    {
        public string elementXmlName = null;
        public string elementState = null;
        public string ImageKey = null;
        public string ImageKeyIsExpanded = null;

        public ImageKeyInfo(string elementXmlName, string elementState, string ImageKey)
        {
            this.elementXmlName = elementXmlName;
            this.elementState = elementState;
            this.ImageKey = ImageKey;
        }

        public ImageKeyInfo(string elementXmlName, string elementState, string ImageKey, string ImageKeyIsExpanded)
        {
            this.elementXmlName = elementXmlName;
            this.elementState = elementState;
            this.ImageKey = ImageKey;
            this.ImageKeyIsExpanded = ImageKeyIsExpanded;
        }
    }
}
