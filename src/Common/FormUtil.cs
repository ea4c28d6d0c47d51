using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Remembers place, size and state of a window, writes them as attributes of the settings
    /// element and puts them back on the window (kept on a screen).
    /// </summary>
    public class FormUtil
    {
        private Rectangle bounds = Rectangle.Empty;
        private FormWindowState windowState = FormWindowState.Normal;

        /// <summary>
        /// Takes the normal bounds and the state of the form. A minimized form is remembered as
        /// normal. A form not shown yet has no place of its own, so it leaves the values unchanged
        /// (the form then keeps its start position).
        /// </summary>
        public void SetByForm(Form parForm)
        {
            try
            {
                if (!parForm.Visible)
                {
                    return;
                }
                bounds = (parForm.WindowState == FormWindowState.Normal) ? parForm.Bounds : parForm.RestoreBounds;
                windowState = (parForm.WindowState == FormWindowState.Maximized) ? FormWindowState.Maximized : FormWindowState.Normal;
            }
            catch { }
        }

        /// <summary>
        /// Puts the remembered bounds and state on the form. Bounds that lie on no screen are moved
        /// onto the primary screen.
        /// </summary>
        public void SetToForm(Form parForm)
        {
            try
            {
                if (bounds.Width > 0 && bounds.Height > 0)
                {
                    Rectangle rect = bounds;
                    bool visible = false;
                    foreach (Screen screen in Screen.AllScreens)
                    {
                        visible |= screen.WorkingArea.IntersectsWith(rect);
                    }
                    if (!visible)
                    {
                        Rectangle area = Screen.PrimaryScreen.WorkingArea;
                        rect.Width = Math.Min(rect.Width, area.Width);
                        rect.Height = Math.Min(rect.Height, area.Height);
                        rect.X = area.X + (area.Width - rect.Width) / 2;
                        rect.Y = area.Y + (area.Height - rect.Height) / 2;
                    }
                    parForm.StartPosition = FormStartPosition.Manual;
                    parForm.WindowState = FormWindowState.Normal;
                    parForm.Bounds = rect;
                }
                parForm.WindowState = windowState;
            }
            catch { }
        }

        /// <summary>
        /// Attributes on the current element; call before any child element is written.
        /// </summary>
        public void WriteWindowSizeXML(XmlTextWriterEx writer)
        {
            writer.WriteAttributeString("WindowX", bounds.X.ToString());
            writer.WriteAttributeString("WindowY", bounds.Y.ToString());
            writer.WriteAttributeString("WindowWidth", bounds.Width.ToString());
            writer.WriteAttributeString("WindowHeight", bounds.Height.ToString());
            writer.WriteAttributeString("WindowState", windowState.ToString());
        }

        public void ReadWindowSizeXML(XmlTextReaderEx reader)
        {
            bounds = new Rectangle(reader.ReadAttrInt("WindowX", bounds.X),
                                   reader.ReadAttrInt("WindowY", bounds.Y),
                                   reader.ReadAttrInt("WindowWidth", bounds.Width),
                                   reader.ReadAttrInt("WindowHeight", bounds.Height));
            windowState = (FormWindowState)Convert.ToInt32(reader.ReadAttrEnum("WindowState", typeof(FormWindowState), (int)windowState));
            if (windowState == FormWindowState.Minimized)
            {
                windowState = FormWindowState.Normal;
            }
        }
    }
}
