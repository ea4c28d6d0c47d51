using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Forms
{
    /// <summary>
    /// Start window with a status line, shown while the main window is built. All calls come from
    /// the thread that starts the program; the window is repainted on each new text.
    /// </summary>
    public partial class SplashScreen : Form
    {
        private static SplashScreen splash = null;

        public SplashScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the window (once); parImage may be null.
        /// </summary>
        public static void ShowSplashScreen(string parText, Image parImage)
        {
            try
            {
                if (splash == null)
                {
                    splash = new SplashScreen();
                    splash.label_Product.Text = Application.ProductName + " v" + Version.GetProgVersion(true, true);
                    if (parImage != null)
                    {
                        splash.pictureBox_Splash.Image = parImage;
                        splash.pictureBox_Splash.Visible = true;
                    }
                    splash.Show();
                    SetLabel(parText);
                }
            }
            catch { }
        }

        public static void SetLabel(string parText)
        {
            try
            {
                SplashScreen frm = splash;
                if (frm != null && !frm.IsDisposed)
                {
                    if (frm.InvokeRequired)
                    {
                        frm.BeginInvoke(new Action<string>(SetLabel), parText);
                    }
                    else
                    {
                        frm.label_Status.Text = parText;
                        // the splash runs on the starting thread, so it is painted here
                        Application.DoEvents();
                    }
                }
            }
            catch { }
        }

        public static void CloseForm()
        {
            try
            {
                SplashScreen frm = splash;
                splash = null;
                if (frm != null && !frm.IsDisposed)
                {
                    if (frm.InvokeRequired)
                    {
                        frm.BeginInvoke(new Action(frm.Close));
                    }
                    else
                    {
                        frm.Close();
                    }
                }
            }
            catch { }
        }
    }
}
