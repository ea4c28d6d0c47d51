#region Using directives

using System;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace PropertyGridEx
{
    /// <summary>
    /// A PropertyGrid that shows a list of CustomProperty rows (Item) instead of an object's
    /// properties, and gives access to its own tool bar and to its internal row list.
    /// </summary>
    public class PropertyGridEx : PropertyGrid
    {
        private CustomPropertyCollection oCustomPropertyCollection = new CustomPropertyCollection();
        private bool bShowCustomProperties = false;
        private ToolStrip oToolStrip = null;

        /// <summary>
        /// The grid's internal view and the field of its row list (a GridItemCollection). Either may
        /// be null where the runtime names them differently.
        /// </summary>
        public FieldInfo oPropertyGridEntries = null;
        public object oPropertyGridView = null;

        public PropertyGridEx()
        {
            try
            {
                foreach (Control control in this.Controls)
                {
                    if ((oToolStrip == null) && (control is ToolStrip))
                    {
                        oToolStrip = (ToolStrip)control;
                    }
                    if ((oPropertyGridView == null) && control.GetType().Name.EndsWith("PropertyGridView"))
                    {
                        oPropertyGridView = control;
                    }
                }
                if (oPropertyGridView != null)
                {
                    oPropertyGridEntries = oPropertyGridView.GetType().GetField("allGridEntries", BindingFlags.NonPublic | BindingFlags.Instance);
                }
            }
            catch { }
        }

        public CustomPropertyCollection Item
        {
            get { return oCustomPropertyCollection; }
        }

        public bool ShowCustomProperties
        {
            get { return bShowCustomProperties; }
            set
            {
                bShowCustomProperties = value;
                if (value)
                {
                    this.SelectedObject = oCustomPropertyCollection;
                }
            }
        }

        public ToolStrip ToolStrip
        {
            get { return oToolStrip; }
        }

        /// <summary>
        /// Reads the rows again, so rows added to Item since are shown.
        /// </summary>
        public override void Refresh()
        {
            if (bShowCustomProperties)
            {
                this.SelectedObject = oCustomPropertyCollection;
            }
            base.Refresh();
        }
    }
}
