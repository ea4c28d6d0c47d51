/*
 * Two small holders. UserItem pairs an Element with a message filter and an optional change
 * filter. DragElemenCarrier holds an element, a source control and a list of sub-elements that is
 * created on the first add.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Common
{
    public class UserItem
    {
        public Element user;
        /// <summary>
        /// Every constructor overwrites this value, so Nothing never remains. The one-argument
        /// constructor uses All.
        /// </summary>
        public TypeMessageFilter messageFilter = TypeMessageFilter.Nothing;
        public StringContainer changeMessageFilter = null;

        public UserItem(Element user)
        {
            this.user = user;
            messageFilter = TypeMessageFilter.All;
        }
        public UserItem(Element user, TypeMessageFilter messageFilter)
        {
            this.user = user;
            this.messageFilter = messageFilter;
        }
        public UserItem(Element user, TypeMessageFilter messageFilter, StringContainer changeMessageFilter)
        {
            this.user = user;
            this.messageFilter = messageFilter;
            this.changeMessageFilter = changeMessageFilter;
        }

        public override string ToString()
        {
            // Gives the filter name, a colon and the user text, and throws NullReferenceException
            // when user is null.
            return messageFilter.ToString() + ": " + user.ToString();
        }
    }

    public class DragElemenCarrier
    {
        public Element element = null;
        public List<Element> subElements = null;
        public Control sourceControl = null;

        /// <summary>
        /// True only when the list exists and has at least one entry.
        /// </summary>
        public bool ExistSubElements
        {
            get
            {
                if ((null != subElements) && (subElements.Count > 0))
                {
                    return true;
                }
                return false;
            }
        }

        public DragElemenCarrier(Element element)
        {
            this.element = element;
        }
        public DragElemenCarrier(Control sourceControl)
        {
            this.sourceControl = sourceControl;
        }
        public DragElemenCarrier(Element element, Control sourceControl)
        {
            this.element = element;
            this.sourceControl = sourceControl;
        }
        /// <summary>
        /// Null is ignored, duplicates are kept, and the list is created on the first real element.
        /// </summary>
        public void AddSubElement(Element subElement)
        {
            if (null != subElement)
            {
                if (null == subElements)
                {
                    subElements = new List<Element>();
                }
                subElements.Add(subElement);
            }
        }
    }
}
