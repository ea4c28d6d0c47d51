using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// Base class for userControl in tabcontrol
    /// </summary>
    public partial class AboutPage_Base : UserControl
    {
        #region "Properties"
        /// <summary>
        /// parent tabPage
        /// </summary>
        public TabPage Page
        {
            // Null until AboutControl loads. While TabCtrl is null, every protected helper below
            // does nothing.
            get
            {
                return page;
            }
            set
            {
                page = value;
            }
        }

        /// <summary>
        /// parnet tabcontrol
        /// </summary>
        public TabControl TabCtrl
        {
            get
            {
                return tabCtrl;
            }
            set
            {
                tabCtrl = value;
            }
        }
        #endregion

        #region "class fields"
        /// <summary>
        /// parent tabPage
        /// </summary>
        private TabPage page = null;

        /// <summary>
        /// parnet tabcontrol
        /// </summary>
        private TabControl tabCtrl = null;
        #endregion

        #region public methods
        public AboutPage_Base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// get the name for the page
        /// </summary>
        /// <returns>tab text</returns>
        public virtual string GetTabText()
        {
            // The default caption is the control's Text; override this to give the tab a different
            // name.
            return this.Text;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// remove the tabpage from the tabcontrol
        /// </summary>
        protected void RemovePage()
        {
            try
            {
                if (tabCtrl != null)
                {
                    // Only detaches the TabPage. Page is kept, so AddPage can put it back.
                    tabCtrl.Controls.Remove(page);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Add the tabpage to the tabcontrol
        /// </summary>
        protected void AddPage()
        {
            try
            {
                if (tabCtrl != null && !tabCtrl.Controls.Contains(page))
                {
                    // A re-added page is appended, so its tab moves to the end of the row rather
                    // than returning to its old place.
                    tabCtrl.Controls.Add(page);
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Select tabpage
        /// </summary>
        protected void SelectPage()
        {
            try
            {
                if (tabCtrl != null && tabCtrl.Controls.Contains(page))
                {
                    // Only a page that is currently in the control can be selected; a removed page
                    // is skipped.
                    tabCtrl.SelectedTab = page;
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// is the tabpage already added tot he tabcontrol
        /// </summary>
        /// <returns>true = in controls else false</returns>
        protected bool ContainsPage()
        {
            bool result = false;

            try
            {
                if (tabCtrl != null)
                {
                    result = tabCtrl.Controls.Contains(page);
                }
            }
            catch
            { 
            }

            return result;
        }

        /// <summary>
        /// get the form where this control is located
        /// </summary>
        /// <returns>form if found else null</returns>
        protected Form GetParentForm()
        {
            // Walks up the Parent chain to the first Form. While the tab is removed, the chain
            // ends at the detached TabPage and the result is null.
            Form result = null;
            Control parent = this;

            try
            {
                while (parent != null)
                {
                    result = parent as Form;

                    if (result != null)
                    {
                        break;
                    }

                    parent = parent.Parent;
                }
            }
            catch
            {
            }
            return result;
        }
        #endregion
    }
}
