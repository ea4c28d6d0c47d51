/*
 * Supplies the dock panel with its own pane captions and tab strips, painted from the skin's
 * gradients, and with inert parts for auto hide and drag docking. The constructor installs a
 * factory for each part in the theme's Extender, and the dock library calls these factories to
 * build the controls. Painting looks the skin up again through the pane's DockPanel on each paint,
 * so a new skin shows after the next repaint. Static Fill paints each gradient, and StripGradient
 * picks the document or tool window colours for a pane.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
    /// <summary>
    /// The theme of the tool windows: captions and tab strips painted with the skin of the dock
    /// panel (DockPanelEx.Skin). Auto hide and drag docking are not used by the program, so their
    /// parts are empty.
    /// </summary>
    public class ToolWindowTheme : ThemeBase
    {
        /// <summary>
        /// Each factory is set here; several only return the library's own classes, and the rest
        /// return the classes below.
        /// </summary>
        public ToolWindowTheme(DockPanelSkin skin)
        {
            Skin = skin;
            Extender.DockPaneCaptionFactory = new CaptionFactory();
            Extender.DockPaneStripFactory = new StripFactory();
            Extender.AutoHideStripFactory = new AutoHideStripFactory();
            Extender.AutoHideWindowFactory = new AutoHideWindowFactory();
            Extender.DockWindowFactory = new DockWindowFactory();
            Extender.DockPaneSplitterControlFactory = new PaneSplitterFactory();
            Extender.WindowSplitterControlFactory = new WindowSplitterFactory();
            Extender.DockIndicatorFactory = new DockIndicatorFactory();
            Extender.DockOutlineFactory = new OutlineFactory();
            Extender.PaneIndicatorFactory = new PaneIndicatorFactory();
            Extender.PanelIndicatorFactory = new PanelIndicatorFactory();
        }

        /// <summary>
        /// The skin is set by the designer of the main form (DockPanelEx.Skin).
        /// </summary>
        public new DockPanelSkin Skin
        {
            get { return base.Skin; }
            set { base.Skin = value; }
        }

        private static void Fill(Graphics g, DockPanelGradient gradient, Rectangle r)
        {
            // A null gradient or an empty rectangle paints nothing; LinearGradientBrush throws for
            // a rectangle of zero width or height.
            if ((gradient != null) && (r.Width > 0) && (r.Height > 0))
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(r, gradient.StartColor, gradient.EndColor, gradient.LinearGradientMode))
                {
                    g.FillRectangle(brush, r);
                }
            }
        }

        private static DockPaneStripGradient StripGradient(DockPane pane)
        {
            DockPaneStripSkin skin = pane.DockPanel.Theme.Skin.DockPaneStripSkin;
            // Document panes take the document colours; all other dock states take the tool window
            // colours.
            return (pane.DockState == DockState.Document) ? skin.DocumentGradient : skin.ToolWindowGradient;
        }

        private class CaptionFactory : DockPanelExtender.IDockPaneCaptionFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane)
            {
                return new Caption(pane);
            }
        }

        private class Caption : DockPaneCaptionBase
        {
            public Caption(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            }

            protected override int MeasureHeight()
            {
                // Caption height is the text height plus 6 pixels, for example 19 for a 13 pixel
                // font.
                return Font.Height + 6;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                DockPaneStripToolWindowGradient skin = DockPane.DockPanel.Theme.Skin.DockPaneStripSkin.ToolWindowGradient;
                // Caption colours follow whether the pane is the active one; the text is inset 4
                // pixels on each side and cut with an ellipsis.
                TabGradient gradient = DockPane.IsActivated ? skin.ActiveCaptionGradient : skin.InactiveCaptionGradient;
                Fill(e.Graphics, gradient, ClientRectangle);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - 8, Height), gradient.TextColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }

            protected override void OnRefreshChanges()
            {
                // Any change reported by the library simply repaints the caption.
                Invalidate();
            }
        }

        private class StripFactory : DockPanelExtender.IDockPaneStripFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane)
            {
                return new Strip(pane);
            }
        }

        /// <summary>
        /// Tabs side by side, as wide as their text. A click on a tab activates its content (base class).
        /// </summary>
        private class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane)
            {
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            }

            private void LayoutTabs()
            {
                // Tabs are laid out left to right from x 0, each as wide as its text plus 16
                // pixels and as high as the strip: texts 50 and 30 pixels wide give tabs at 0 to
                // 66 and 66 to 112. Nothing wraps or scrolls, so tabs beyond the width are cut
                // off.
                int x = 0;
                foreach (Tab tab in Tabs)
                {
                    // A missing tab text is measured as empty, which gives a 16 pixel tab.
                    int width = TextRenderer.MeasureText(tab.Content.DockHandler.TabText ?? string.Empty, Font).Width + 16;
                    tab.Rectangle = new Rectangle(x, 0, width, Height);
                    x += width;
                }
            }

            protected override int MeasureHeight()
            {
                // Strip height is the text height plus 8 pixels.
                return Font.Height + 8;
            }

            /// <summary>
            /// Empty: with no scrolling there is nothing to move a tab into view.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content)
            {
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                // Rectangles are laid out again on each call, so they match the current tabs and
                // font.
                LayoutTabs();
                return tab.Rectangle ?? Rectangle.Empty;
            }

            protected override int HitTest(Point point)
            {
                LayoutTabs();
                // Returns the index of the first tab under the point, or -1 over the empty part of
                // the strip to the right.
                for (int i = 0; i < Tabs.Count; i++)
                {
                    if (Tabs[i].Rectangle.HasValue && Tabs[i].Rectangle.Value.Contains(point))
                    {
                        return i;
                    }
                }
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                // Whatever the index, the outline is the whole strip in screen coordinates.
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(ClientRectangle));
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                DockPaneStripGradient skin = StripGradient(DockPane);
                LayoutTabs();
                // The control colour goes down first and the strip gradient on top; if the skin
                // has no strip gradient, Fill skips it and the plain colour remains.
                e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
                Fill(e.Graphics, skin.DockStripGradient, ClientRectangle);
                foreach (Tab tab in Tabs)
                {
                    // LayoutTabs has just given each tab a rectangle, so Value is set.
                    Rectangle r = tab.Rectangle.Value;
                    TabGradient gradient = skin.InactiveTabGradient;
                    // Only the active content gets an active colour; its pane's activation picks
                    // either ActiveTabGradient or the colour for an active tab in an inactive
                    // pane.
                    if (DockPane.ActiveContent == tab.Content)
                    {
                        gradient = DockPane.IsActivated ? skin.ActiveTabGradient : ActiveTabInactiveCaptionGradient(skin);
                    }
                    Fill(e.Graphics, gradient, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, r, gradient.TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }

            private static TabGradient ActiveTabInactiveCaptionGradient(DockPaneStripGradient skin)
            {
                // Only the two Ex skin classes carry that colour; any other skin, or an Ex skin
                // whose value is null, falls back to ActiveTabGradient.
                TabGradient gradient = null;
                if (skin is DockPaneStripGradientEx)
                {
                    gradient = ((DockPaneStripGradientEx)skin).ActiveTabInactiveCaptionGradient;
                }
                else if (skin is DockPaneStripToolWindowGradientEx)
                {
                    gradient = ((DockPaneStripToolWindowGradientEx)skin).ActiveTabInactiveCaptionGradient;
                }
                return gradient ?? skin.ActiveTabGradient;
            }

            protected override void OnRefreshChanges()
            {
                Invalidate();
            }
        }

        private class AutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                return new AutoHideStrip(panel);
            }
        }

        private class AutoHideStrip : AutoHideStripBase
        {
            public AutoHideStrip(DockPanel panel) : base(panel)
            {
            }

            // Auto hide is not used. Under Mono (no child window regions) the strip spanning the
            // whole dock panel would paint over the dock windows, so it keeps the size 0.
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(0, 0, 0, 0, specified);
            }

            /// <summary>
            /// No tabs, no hits and no height, matching the strip that never has a size.
            /// </summary>
            protected override Rectangle GetTabBounds(Tab tab)
            {
                return Rectangle.Empty;
            }

            protected override IDockContent HitTest(Point point)
            {
                return null;
            }

            protected override int MeasureHeight()
            {
                return 0;
            }
        }

        /// <summary>
        /// The auto hide window, dock windows, splitters and dock indicator below are the library's
        /// own classes, built only through these factories.
        /// </summary>
        private class AutoHideWindowFactory : DockPanelExtender.IAutoHideWindowFactory
        {
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel)
            {
                return new DockPanel.AutoHideWindowControl(panel);
            }
        }

        private class DockWindowFactory : DockPanelExtender.IDockWindowFactory
        {
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState)
            {
                return new ToolDockWindow(dockPanel, dockState);
            }
        }

        /// <summary>
        /// Adds nothing to DockWindow.
        /// </summary>
        private class ToolDockWindow : DockWindow
        {
            public ToolDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState)
            {
            }
        }

        private class PaneSplitterFactory : DockPanelExtender.IDockPaneSplitterControlFactory
        {
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane)
            {
                return new DockPane.SplitterControlBase(pane);
            }
        }

        private class WindowSplitterFactory : DockPanelExtender.IWindowSplitterControlFactory
        {
            public SplitterBase CreateSplitterControl(ISplitterHost host)
            {
                // The host is not used; each window splitter is a plain SplitterBase.
                return new SplitterBase();
            }
        }

        private class DockIndicatorFactory : DockPanelExtender.IDockIndicatorFactory
        {
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler)
            {
                return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler);
            }
        }

        private class OutlineFactory : DockPanelExtender.IDockOutlineFactory
        {
            public DockOutlineBase CreateDockOutline()
            {
                return new Outline();
            }
        }

        private class Outline : DockOutlineBase
        {
            /// <summary>
            /// Show and close do nothing, so no outline is drawn.
            /// </summary>
            protected override void OnShow()
            {
            }

            protected override void OnClose()
            {
            }
        }

        private class PaneIndicatorFactory : DockPanelExtender.IPaneIndicatorFactory
        {
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme)
            {
                // Both indicator factories hand out a new NoIndicator on each call.
                return new NoIndicator();
            }
        }

        private class PanelIndicatorFactory : DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme)
            {
                return new NoIndicator();
            }
        }

        /// <summary>
        /// Drag docking is not offered: the indicators are never hit.
        /// </summary>
        private class NoIndicator : DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            /// <summary>
            /// Never reports a hit, so no dock target is chosen from an indicator.
            /// </summary>
            public DockStyle HitTest(Point pt)
            {
                return DockStyle.None;
            }

            /// <summary>
            /// Status, Location and Visible only store what the library sets; all sizes are 0 and
            /// the bounds are empty.
            /// </summary>
            public DockStyle Status { get; set; }
            public int Bottom { get { return 0; } }
            public int Top { get { return 0; } }
            public int Left { get { return 0; } }
            public int Right { get { return 0; } }
            public Rectangle ClientRectangle { get { return Rectangle.Empty; } }
            public Rectangle Bounds { get { return Rectangle.Empty; } }
            public GraphicsPath DisplayingGraphicsPath { get { return new GraphicsPath(); } }
            public int Height { get { return 0; } }
            public int Width { get { return 0; } }
            public Point Location { get; set; }
            public bool Visible { get; set; }
        }
    }
}
