using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// The dock panel of the main form: the package's DockPanel with the project's theme, a
    /// settable skin, and the layout written into and read from the settings XML.
    /// </summary>
    public class DockPanelEx : DockPanel
    {
        private static readonly Encoding encoding = new UTF8Encoding(false);

        private bool restoreLayout = false;
        private Size minimumFloatWindowSize = new Size(100, 100);

        public DockPanelEx()
        {
            Theme = new ToolWindowTheme(new DockPanelSkin());
        }

        /// <summary>
        /// True: the next start shows the default layout. The layout is then not saved, so the
        /// settings hold none.
        /// </summary>
        public bool RestoreLayout
        {
            get { return restoreLayout; }
            set { restoreLayout = value; }
        }

        public Size MinimumFloatWindowSize
        {
            get { return minimumFloatWindowSize; }
            set { minimumFloatWindowSize = value; }
        }

        /// <summary>
        /// Colours of captions and tabs, painted by the ToolWindowTheme.
        /// </summary>
        public new DockPanelSkin Skin
        {
            get { return Theme.Skin; }
            set
            {
                ((ToolWindowTheme)Theme).Skin = value;
                Invalidate(true);
            }
        }

        /// <summary>
        /// Write the layout as element "DockPanel" at the current position of the writer.
        /// </summary>
        public void SaveAsXml(XmlTextWriter writer)
        {
            if (!restoreLayout)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    SaveAsXml(stream, encoding, true);
                    stream.Position = 0;
                    using (XmlReader reader = XmlReader.Create(stream))
                    {
                        reader.MoveToContent();
                        writer.WriteNode(reader, true);
                    }
                }
            }
        }

        /// <summary>
        /// Read the layout from the element "DockPanel" the reader stands on; the reader is left
        /// behind its end. No content may be docked yet.
        /// </summary>
        public void LoadFromXml(XmlTextReader reader, DeserializeDockContent deserializeContent)
        {
            using (MemoryStream stream = new MemoryStream(encoding.GetBytes(reader.ReadOuterXml())))
            {
                LoadFromXml(stream, deserializeContent, true);
            }
        }

        /// <summary>
        /// Append the layout to the builder.
        /// </summary>
        public void SaveAsXml(StringBuilder builder)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                SaveAsXml(stream, encoding, true);
                builder.Append(encoding.GetString(stream.ToArray()));
            }
        }
    }

    /// <summary>
    /// Document tab colours with the colour of the active tab while its pane is not active.
    /// </summary>
    public class DockPaneStripGradientEx : DockPaneStripGradient
    {
        private TabGradient activeTabInactiveCaptionGradient = new TabGradient();

        public TabGradient ActiveTabInactiveCaptionGradient
        {
            get { return activeTabInactiveCaptionGradient; }
            set { activeTabInactiveCaptionGradient = value; }
        }
    }

    /// <summary>
    /// Tool window tab colours with the colour of the active tab while its pane is not active.
    /// </summary>
    public class DockPaneStripToolWindowGradientEx : DockPaneStripToolWindowGradient
    {
        private TabGradient activeTabInactiveCaptionGradient = new TabGradient();

        public TabGradient ActiveTabInactiveCaptionGradient
        {
            get { return activeTabInactiveCaptionGradient; }
            set { activeTabInactiveCaptionGradient = value; }
        }
    }
}
