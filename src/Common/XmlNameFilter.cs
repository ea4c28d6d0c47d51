/*
 * A set of names kept in insertion order, where comparison ignores case. Add skips names that are
 * already present. Filter tests whether one name is in the set, or whether two sets share any
 * name. FilterResult builds their common part. The list is created on the first Add or
 * enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Common
{
    public class XmlNameFilter : IEnumerable
    {
        protected List<string> container = null;

        public IEnumerator GetEnumerator()
        {
            if (null == container)
            {
                container = new List<string>();
            }
            return container.GetEnumerator();
        }
        [System.ComponentModel.BrowsableAttribute(false)]
        public string this[int i]
        {
            get
            {
                // Out-of-range or missing entries return null instead of throwing.
                if ((i < 0) 
                    || (null == container) 
                    || (i >= container.Count))
                {
                    return null;
                }
                return container[i];
            }
        }
        public int Count
        {
            get
            {
                if (null != container)
                {
                    return container.Count;
                }
                else
                {
                    return 0;
                }
            }
        }
        public void Add(string xmlName)
        {
            if (null == container)
            {
                container = new List<string>();
            }
            // With "Node" stored, Add("NODE") is ignored, and the first spelling is kept.
            if (false == Filter(xmlName))
            {
                container.Add(xmlName);
            }
        }
        public bool Filter(string xmlName)
        {
            if (null != container)
            {
                foreach (string filter in container)
                {
                    // Uses a culture-sensitive comparison that ignores case, with 0 meaning equal.
                    if (0 == string.Compare(filter, xmlName, true))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public bool Filter(XmlNameFilter xmlNameFilter)
        {
            // When this set is null or empty, the result is false and the argument is never
            // touched.
            if (null != container)
            {
                foreach (string filter in container)
                {
                    if (true == xmlNameFilter.Filter(filter))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// With this set {a, B} and the other {b, c}, the result holds "B", this set's spelling.
        /// The result is null, not empty, when nothing matches.
        /// </summary>
        public XmlNameFilter FilterResult(XmlNameFilter xmlNameFilter)
        {
            XmlNameFilter xmlNameFilter_result = null;
            if (null != container)
            {
                foreach (string filter in container)
                {
                    if (true == xmlNameFilter.Filter(filter))
                    {
                        if(null == xmlNameFilter_result)
                        {
                            xmlNameFilter_result = new XmlNameFilter();
                        }
                        xmlNameFilter_result.Add(filter);
                    }
                }
            }
            return xmlNameFilter_result;
        }
    }
}
