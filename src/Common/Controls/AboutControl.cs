/*
 * Hosts a set of page controls as tabs of one tab control. Callers register pages with AddPage
 * before the control loads. The Load handler then wraps each page in a new tab and hands the page
 * references to that tab and to the tab control. GetPage finds a registered page by its exact
 * type. Every method swallows exceptions, so a failure leaves the list or the tabs partly built
 * with no signal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

namespace Common.Controls
{
    public partial class AboutControl : UserControl
    {
        /// <summary>
        /// Pages in registration order, which is also the tab order. The list is public, so entries
        /// can bypass AddPage, including null entries, which the Load handler skips.
        /// </summary>
        public List<AboutPage_Base> pageList = new List<AboutPage_Base>();

        public AboutControl()
        {
            try
            {
                InitializeComponent();

                try
                {
                    // If either resource call throws, the tab pages are not cleared, since the
                    // clearing is in the same try block.
                    Resource.Connect("", "Library.Syrovio.Resource.LibrarySyrovio", "LibrarySyrovio");
                    ResourceHelper.RecurseThroughText(this);

                    //remove all tabpages to clearn desinger changes
                    tabControl_Info.Controls.Clear();
                }
                catch
                {
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Duplicates are judged by List.Contains, so the same instance is kept only once. Pages
        /// added after Load get no tab.
        /// </summary>
        public void AddPage(AboutPage_Base parPage)
        {
            try
            {
                //avoid duplicates
                if (pageList.Contains(parPage) == false)
                {
                    pageList.Add(parPage);
                }
            }
            catch
            {
            }
        }

        public AboutPage_Base GetPage(Type parPageType)
        {
            AboutPage_Base result = null;

            try
            {
                for (int i = 0; i < pageList.Count; i++)
                {
                    // This is an exact runtime type match, so a subclass of the requested type is
                    // not returned. The first match wins, and the result is null when none
                    // matches.
                    if (pageList[i].GetType() == parPageType)
                    {
                        result = pageList[i];
                        break;
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        private void ProfessionalInfoControl_Load(object sender, EventArgs e)
        {
            try
            {
                TabPage newPage = null;
                // An exception for one page ends the loop, so the pages after it get no tab.
                foreach (AboutPage_Base page in pageList)
                {
                    if (page != null)
                    {
                        newPage = new TabPage();

                        page.Dock = DockStyle.Fill;
                        // Page and TabCtrl are set so the page can later remove, re-add or select
                        // its own tab.
                        page.Page = newPage;
                        page.TabCtrl = this.tabControl_Info;

                        newPage.Controls.Add(page);
                        newPage.Text = page.GetTabText();
                        newPage.UseVisualStyleBackColor = true;
                        this.tabControl_Info.Controls.Add(newPage);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
