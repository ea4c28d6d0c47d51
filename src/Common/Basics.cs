/*
 * Provides two helpers: a descriptor for one displayable data item, and a linked chain that tracks
 * a path down an element tree. DataItemDiscriptor holds a name, an optional resource key for its
 * caption, a sort mode, a column width, a format and three flags. Its many constructors all pass
 * through one of two constructors that store the values, and only Name and Width take part in XML
 * writing and reading. ElementListChain is a doubly linked path from a root link to the current
 * element. Each link remembers which child index it last descended into, and Down, Up and Reset
 * move the bottom of the path.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using Common;
using Common.Interfaces;

namespace Common
{
    public class DataItemDiscriptor
    {
        /// <summary>
        /// Width used by every constructor that does not take one; descriptors built that way get a
        /// 50-unit column.
        /// </summary>
        const int defaultWidth = 50;
        const TypeDataItemFormat defaultFormat = TypeDataItemFormat.Nothing;
        string name = null;
        string text = null;
        /// <summary>
        /// Stays Number unless a constructor that takes a sort mode sets it.
        /// </summary>
        TypeSortBy sortBy = TypeSortBy.Number;
        bool contentLanguageSensitive = false;
        int width = defaultWidth;
        TypeDataItemFormat typeDataItemFormat = defaultFormat;
        bool scanOnlyIfInvalid = false;
        bool showInvalid = false;
        bool isDataChangeLog = false;

        public string Name
        {
            get { return name; }
        }

        public string Text
        {
            get
            {
                // A non-null text is treated as a resource key and looked up through Resource;
                // without one, the caption falls back to the raw name.
                if (text != null)
                {
                    return Resource.GetString(text);
                }
                return name; 
            }
        }

        public TypeSortBy SortBy
        {
            get { return sortBy; }
        }

        public int Width
        {
            get { return width; }
        }

        public bool ContentLanguageSensitive
        {
            get { return contentLanguageSensitive; }
            set { contentLanguageSensitive = value; }
        }

        public TypeDataItemFormat TypeDataItemFormat
        {
            get { return typeDataItemFormat; }
            set { typeDataItemFormat = value; }
        }

        /// <summary>
        /// Binding wird nur aufgerufen wenn der Datenwert noch unbekannt ist. ( Nur sinnvoll für read all )
        /// </summary>
        public bool ScanOnlyIfInvalid
        {
            get { return scanOnlyIfInvalid; }
            set { scanOnlyIfInvalid = value; }
        }

        public bool ShowInvalid
        {
            get { return showInvalid; }
            set { showInvalid = value; }
        }

        public bool IsDataChangeLog
        {
            get { return isDataChangeLog; }
            set { isDataChangeLog = value; }
        }

        public DataItemDiscriptor(string name)
            : this(name, defaultWidth, defaultFormat, false, false)
        {
        }

        public DataItemDiscriptor(string name, bool scanOnlyIfInvalid)
            : this(name, defaultWidth, defaultFormat, scanOnlyIfInvalid, false)
        {
        }

        public DataItemDiscriptor(string name, int width)
            : this(name, width, defaultFormat, false, false)
        {
        }

        public DataItemDiscriptor(string name, TypeDataItem type)
            : this(name)
        {
        }

        public DataItemDiscriptor(string name, TypeShowProperty show)
            : this(name)
        {
        }

        public DataItemDiscriptor(string name, string text, int width)
            : this(name, text, TypeSortBy.Number, width, defaultFormat, false, false, false)
        {
        }

        public DataItemDiscriptor(string name, string text, TypeSortBy sortBy, int width)
            : this(name, text, sortBy, width, defaultFormat, false, false, false)
        {
        }

        public DataItemDiscriptor(string name, int width, bool scanOnlyIfInvalid)
            : this(name, width, defaultFormat, scanOnlyIfInvalid, false)
        {
        }

        public DataItemDiscriptor(string name, int width, bool scanOnlyIfInvalid, bool showInvalid)
            : this(name, width, defaultFormat, scanOnlyIfInvalid, showInvalid)
        {
        }

        public DataItemDiscriptor(string name, int width, TypeDataItemFormat format)
            : this(name, width, format, false, false)
        {
        }

        public DataItemDiscriptor(string name, int width, TypeDataItemFormat format, bool scanOnlyIfInvalid)
            : this(name, width, format, scanOnlyIfInvalid, false)
        {
        }

        /// <summary>
        /// Leaves text null and sortBy at Number, so Text shows the name and isDataChangeLog stays
        /// false.
        /// </summary>
        public DataItemDiscriptor(string name, int width, TypeDataItemFormat format, bool scanOnlyIfInvalid, bool showInvalid)
        {
            this.name = name;
            this.width = width;
            this.typeDataItemFormat = format;
            this.scanOnlyIfInvalid = scanOnlyIfInvalid;
            this.showInvalid = showInvalid;
        }

        /// <summary>
        /// Routes through the full constructor with a null text, so the caption falls back to the
        /// name while the data-change-log flag can still be set.
        /// </summary>
        public DataItemDiscriptor(string name, int width, TypeDataItemFormat format, bool scanOnlyIfInvalid, bool showInvalid, bool isDataChangeLog)
            : this(name, null, TypeSortBy.Number, width, format, scanOnlyIfInvalid, showInvalid, isDataChangeLog)
        {
        }

        public DataItemDiscriptor(string name, string text, TypeSortBy sortBy, int width, TypeDataItemFormat format, bool scanOnlyIfInvalid, bool showInvalid, bool isDataChangeLog)
        {
            this.name = name;
            this.text = text;
            this.sortBy = sortBy;
            this.width = width;
            this.typeDataItemFormat = format;
            this.scanOnlyIfInvalid = scanOnlyIfInvalid;
            this.showInvalid = showInvalid;
            this.isDataChangeLog = isDataChangeLog;
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Writes only Name and Width as attributes; caption key, sort mode, format and flags are
        /// not written and come from whichever constructor built the instance.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.Xml.WriteAttributeString("Name", Name);

            writer.Xml.WriteAttributeString("Width", width.ToString());
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads back the two attributes WriteXml produces, straight into the fields by
            // reference, with the current values passed alongside.
            reader.Xml.ReadAttrString("Name", ref name, Name);

            reader.Xml.ReadAttrInt("Width", ref width, width);
        }

    }

    public class ElementListChain 
    {
        public Element element = null;
        /// <summary>
        /// -1 means no child visited yet; Down increments before using it, so the first descent
        /// reads child 0.
        /// </summary>
        public int containerIndex = -1;

        public ElementListChain chainDown = null;
        public ElementListChain chainUp = null;

        public bool flagQueryElementForList = false;

        public ElementListChain(Element element)
        {
            this.element = element;
        }

        public ElementListChain(Element element, bool flagQueryElementForList)
        {
            this.element = element;
            this.flagQueryElementForList = flagQueryElementForList;
        }

        public Element ActualElement
        {
            get
            {
                // The current element is the one held by the bottom link, not by the link this is
                // called on.
                return ActualChainItem.element;
            }
        }

        public ElementListChain ActualChainItem
        {
            get
            {
                // Follows chainDown until a link has none; on a lone root this returns the root
                // itself.
                ElementListChain actual = this;
                while (true)
                {
                    if (actual.chainDown == null)
                    {
                        return actual;
                    }
                    else
                    {
                        actual = actual.chainDown;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the whole chain to its starting state from any link in it. It first walks to the
        /// bottom link, then climbs, detaching each lower link on the way, and finally sets the
        /// root's index back to -1. For root→A→B it moves to B, steps to A and detaches B, steps to
        /// root and detaches A, then resets the root.
        /// </summary>
        public void Reset()
        {
            ElementListChain chain = this;
            while (true)
            {
                if (chain.chainDown != null)
                {
                    chain = chain.chainDown;
                }
                else
                {
                    break;
                }
            }
            while (true)
            {
                if (chain.chainUp == null)
                {
                    chain.containerIndex = -1;
                    break;
                }
                else
                {
                    chain = chain.chainUp;
                    chain.chainDown.Delete();
                }
            }
        }

        public bool IsOnlyRoot()
        {
            if (chainDown == null && chainUp == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void Add(ElementListChain chain)
        {
            // Replaces any existing lower link without detaching it; callers append at the bottom
            // link.
            this.chainDown = chain;
            chain.chainUp = this;
        }

        /// <summary>
        /// Needs a parent link: on the root chainUp is null and the next line throws. Returns the
        /// parent so the caller can continue from there.
        /// </summary>
        public ElementListChain Delete()
        {
            ElementListChain up = chainUp;
            chainUp.chainDown = null;
            chainUp = null;
            return up;
        }

        /// <summary>
        /// Call on the bottom link. It advances this link's index and appends a link for that
        /// child. For an element with Count 2, calls move the index to 0 (true), to 1 (true) and to
        /// 2 (false). The index is then left equal to Count, which Up and SeenAllSubElements rely
        /// on.
        /// </summary>
        public bool Down()
        {
            containerIndex++;
            if (containerIndex < element.Count)
            {
                Add(new ElementListChain(element.GetElement(containerIndex)));
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Up()
        {
            if (chainUp != null)
            {
                // Detaches this link and continues from its parent. The climb carries on only
                // while the parent's index has already reached Count, that is, after a failed Down
                // there. After descending into a last child, the parent's index is Count-1, so Up
                // stops at the parent and returns true.
                ElementListChain chain = Delete();
                if (chain.containerIndex >= chain.element.Count)
                {
                    return chain.Up();
                }
                return true;
            }
            else
            {
                // Only the root, having no parent, returns false.
                return false;
            }
        }

        public bool BeforeFirstPosition()
        {
            // True until the first Down call on this link.
            if (containerIndex < 0 )
	        {
		        return true;
	        }
            return false;
        }

        public bool SeenAllSubElements()
        {
            // True when the next Down would fail. With Count 3 and index 2, 3 >= 3 is true; an
            // element with no children is true even before any Down, since 0 >= 0.
            if (containerIndex + 1 >= element.Count)
            {
                return true;
            }
            return false;
        }
    }
}
