using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// One drawn box of the BoxControlPanel: a title with categories and items (Expander), an LED
    /// marker (Led) or a text label (Textbox). It is no Control: the panel lays it out, draws it
    /// and forwards the mouse to it.
    /// </summary>
    public class BoxControl
    {
        public enum BoxType
        {
            Expander,
            Led,
            Textbox
        }

        public enum States
        {
            Expanded,
            Minimized
        }

        public enum BoxConnectionPosition
        {
            Left,
            Right
        }

        public enum LedStyle
        {
            Circular,
            Rectangular,
            Triangular,
            Diamond
        }

        public enum BoxSelectionMode
        {
            Item,
            WholeBox
        }

        public enum BoxDataType
        {
            None,
            Box,
            Category,
            Item,
            AllItem,
            VisibleItemOnly
        }

        /// <summary>
        /// The value goes into the colour key of BoxControlColor (shifted by 16), so it must stay small.
        /// </summary>
        public enum BoxSelectionType
        {
            None = 0,
            Selected,
            Marked,
            Invalid,
            Valid,
            NoAction
        }

        public enum BoxSelectionDisplayMode
        {
            None,
            ColorNoChange,
            ColorBox,
            ColorEntry
        }

        #region private members

        private const int padding = 4;
        private const int minWidth = 100;
        private const int ledSize = 12;
        private const int shadowOffset = 4;
        private const int iconSize = 9;

        /// <summary>
        /// Both fonts are shared by all boxes. Their heights drive every row and title height.
        /// </summary>
        private static readonly Font fontTitle = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold);
        private static readonly Font fontItem = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Regular);

        private BoxType boxType = BoxType.Expander;
        private BoxControlDataBase data = new BoxControlDataBase();
        private List<BoxControlCategory> categoryList = new List<BoxControlCategory>();
        private List<BoxControl_GraphicsObject> drawList = new List<BoxControl_GraphicsObject>();
        private GraphicsPath pathAll = new GraphicsPath();

        private BoxSelectionMode selectionMode = BoxSelectionMode.Item;
        private bool hasShadow = false;
        private bool showExtension = true;
        private bool showResizer = true;
        private bool showExpanderIcon = true;

        private BoxControlPanel boxControlPanel = null;

        // positions: grid cell (-1,-1 = not in grid), screen position, size set from outside (-1 = measured)
        private Point posGrid = new Point(-1, -1);
        private Point posScreen = new Point(0, 0);
        private int widthScreen = -1;
        private int heightScreen = -1;
        private Size size = new Size(minWidth, 20);

        // connect by mouse
        private bool connecting = false;
        private Point connectStart = new Point();
        private BoxControl connectTarget = null;
        private BoxControlDataBase connectTargetData = null;
        private BoxControlPanel.ConnectionResult connectResult = BoxControlPanel.ConnectionResult.None;

        // move by mouse
        private bool moving = false;
        private Point moveOffset = new Point();
        private Point moveStartPos = new Point();

        #endregion

        #region public members

        public BoxConnectionPosition moveConnectorPos = BoxConnectionPosition.Left;
        public Dictionary<BoxConnectionPosition, Point> connectionList = new Dictionary<BoxConnectionPosition, Point>();

        public BoxControl(BoxType parType)
        {
            boxType = parType;
            data.DataType = BoxDataType.Box;
            data.RootControl = this;
            // Both connector keys exist from the start, so indexing connectionList works before
            // the first CalculateControl.
            connectionList[BoxConnectionPosition.Left] = new Point();
            connectionList[BoxConnectionPosition.Right] = new Point();
        }

        public BoxControlDataBase Data { get { return data; } }

        public String Title
        {
            get { return data.Title; }
            set { data.Title = value; }
        }

        public States StateCurrent
        {
            get { return data.StateCurrent; }
            set
            {
                data.StateCurrent = value;
                RedrawPanel();
            }
        }

        public BoxSelectionMode SelectionMode { get { return selectionMode; } set { selectionMode = value; } }

        public BoxConnectionPosition MoveConnectorPos { get { return moveConnectorPos; } set { moveConnectorPos = value; } }

        public Dictionary<BoxConnectionPosition, Point> ConnectionList { get { return connectionList; } }

        public bool HasShadow { get { return hasShadow; } set { hasShadow = value; } }
        public bool ShowExtension { get { return showExtension; } set { showExtension = value; } }
        public bool ShowResizer { get { return showResizer; } set { showResizer = value; } }
        public bool ShowExpanderIcon { get { return showExpanderIcon; } set { showExpanderIcon = value; } }

        /// <summary>
        /// Only the box's own selection type counts, not that of its categories or items.
        /// </summary>
        public bool HasSelection
        {
            get { return data.SelectionType != BoxSelectionType.None; }
        }

        public BoxControlPanel BoxControlPanel { get { return boxControlPanel; } set { boxControlPanel = value; } }

        /// <summary>
        /// Outline of the whole box (without shadow), set by CalculateControl.
        /// </summary>
        public GraphicsPath PathAll { get { return pathAll; } }

        #endregion

        //********************************************************************************************************************************
        // RedrawPanel
        public void RedrawPanel()
        {
            // Exceptions from the panel's redraw are swallowed, so content changes never fail on
            // drawing.
            try
            {
                if (boxControlPanel != null)
                {
                    boxControlPanel.RedrawPanel();
                }
            }
            catch { }
        }

        #region content

        //********************************************************************************************************************************
        // AddCategory
        public int AddCategory(String parTitle, Object parUserData)
        {
            // Color.Empty gives a category without an LED.
            return AddCategory(parTitle, String.Empty, parUserData, Color.Empty, LedStyle.Circular);
        }

        //********************************************************************************************************************************
        // AddCategory
        public int AddCategory(String parTitle, String parSubTitle, Object parUserData, Color parLedColor, LedStyle parLedStyle)
        {
            // The category keeps its place in categoryList; the returned index is its position
            // there.
            BoxControlCategory cat = new BoxControlCategory();

            // Values are set before RootControl, so no redraw happens per property.
            cat.Data.Title = parTitle;
            cat.Data.SubTitle = parSubTitle;
            cat.Data.UserData = parUserData;
            cat.Data.LedColor = parLedColor;
            cat.Data.LedStyle = parLedStyle;
            cat.Data.DataType = BoxDataType.Category;
            cat.Data.Parent = data;
            cat.Data.RootControl = this;

            categoryList.Add(cat);
            RedrawPanel();

            return categoryList.Count - 1;
        }

        //********************************************************************************************************************************
        // AddCategoryItem
        public int AddCategoryItem(int parCategory, String parTitle, String parSubTitle, Object parUserData, Image parImage)
        {
            int index = -1;

            // An out-of-range category adds nothing, skips the redraw and returns -1.
            if ((parCategory >= 0) && (parCategory < categoryList.Count))
            {
                categoryList[parCategory].AddItem(parTitle, parSubTitle, parUserData, parImage);
                index = categoryList[parCategory].ItemList.Count - 1;
                RedrawPanel();
            }
            return index;
        }

        #endregion

        #region layout

        //********************************************************************************************************************************
        // GetSize
        public Size GetSize(Graphics parGraphics)
        {
            int width = 0;
            int height = 0;

            try
            {
                switch (boxType)
                {
                    case BoxType.Expander:
                        {
                            width = TextWidth(parGraphics, data.Title, fontTitle) + (3 * padding) + (showExpanderIcon ? iconSize + padding : 0);
                            height = TitleHeight();

                            if (StateCurrent == States.Expanded)
                            {
                                foreach (BoxControlCategory cat in categoryList)
                                {
                                    width = Math.Max(width, TextWidth(parGraphics, cat.Data.Title, fontItem) + (3 * padding) + ((cat.Data.LedColor != Color.Empty) ? ledSize + padding : 0));
                                    height += RowHeight();

                                    foreach (BoxControlCategoryItem item in cat.ItemList)
                                    {
                                        // Items are inset by padding on both sides when laid out,
                                        // hence four paddings here against three for categories.
                                        // An image reserves one RowHeight, which is at least 16.
                                        width = Math.Max(width, TextWidth(parGraphics, item.Data.Title, fontItem) + (4 * padding) + ((item.Data.ItemImage != null) ? RowHeight() : 0));
                                        height += RowHeight();
                                    }
                                }
                                // The extra padding below the last row is added only when
                                // expanded.
                                height += padding;
                            }
                            width = Math.Max(width, minWidth);
                        }
                        break;

                    case BoxType.Led:
                        width = ledSize + padding + TextWidth(parGraphics, data.Title, fontItem) + padding;
                        height = Math.Max(ledSize, fontItem.Height) + padding;
                        break;

                    case BoxType.Textbox:
                        width = TextWidth(parGraphics, data.Title, fontItem) + (2 * padding);
                        height = fontItem.Height + (2 * padding);
                        break;
                }

                // A size set from outside (RelativePosManaged) wins over the measured one.
                if (widthScreen > 0)
                {
                    // Any value of 0 or less in widthScreen or heightScreen falls back to the
                    // measured size.
                    width = widthScreen;
                }
                if (heightScreen > 0)
                {
                    height = heightScreen;
                }
                // If measuring throws, the catch leaves size at its last value and that value is
                // returned.
                size = new Size(width, height);
            }
            catch { }

            return size;
        }

        private int TitleHeight()
        {
            return fontTitle.Height + (2 * padding);
        }

        private int RowHeight()
        {
            // Rows are never less than 16 px high, the size of an item image.
            return Math.Max(fontItem.Height + padding, 16);
        }

        private int TextWidth(Graphics parGraphics, String parText, Font parFont)
        {
            int width = 0;

            if (!String.IsNullOrEmpty(parText))
            {
                // Ceiling rounds the measured width up so text is not cut off by one pixel. A null
                // or empty text measures 0.
                width = (int)Math.Ceiling(parGraphics.MeasureString(parText, parFont, new PointF(0, 0), StringFormat.GenericTypographic).Width);
            }
            return width;
        }

        //********************************************************************************************************************************
        // CalculateControl
        /// <summary>
        /// Rebuilds the draw list for the current screen position, the hit areas of box, categories
        /// and items, PathAll and the connector points.
        /// </summary>
        public void CalculateControl(Graphics parGraphics)
        {
            try
            {
                // Refreshes size, which rcBox below is built from.
                GetSize(parGraphics);

                Rectangle rcBox = new Rectangle(posScreen, size);

                drawList.Clear();
                // Every category and item rect is reset first. A category or item that is not laid
                // out this time, such as in a minimized box, keeps no stale area from an earlier
                // layout.
                data.rect = rcBox;
                foreach (BoxControlCategory cat in categoryList)
                {
                    cat.Data.rect = Rectangle.Empty;
                    foreach (BoxControlCategoryItem item in cat.ItemList)
                    {
                        item.Data.rect = Rectangle.Empty;
                    }
                }

                if (hasShadow)
                {
                    // The shadow is added first, so it is drawn under everything else and is the
                    // last object GetGraphicsObject reaches.
                    BoxControl_GraphicsObject goShadow = AddObject(BoxControl_GraphicsObject.GraphicsType.RectangleFill, new Rectangle(rcBox.X + shadowOffset, rcBox.Y + shadowOffset, rcBox.Width, rcBox.Height), BoxControlColor.BoxColorType.Shadow, null);
                    goShadow.transparency = 60;
                    goShadow.hidden = true;
                }

                switch (boxType)
                {
                    case BoxType.Expander:
                        CalculateExpander(parGraphics, rcBox);
                        break;

                    case BoxType.Led:
                        CalculateLed(rcBox);
                        break;

                    case BoxType.Textbox:
                        {
                            BoxControl_GraphicsObject go = AddObject(BoxControl_GraphicsObject.GraphicsType.RectangleFill, rcBox, BoxControlColor.BoxColorType.TextBoxStart, data);
                            go.boxColorEnd = BoxControlColor.BoxColorType.TextBoxEnd;
                            AddText(data.Title, fontItem, new Point(rcBox.X + padding, rcBox.Y + padding), BoxControlColor.BoxColorType.TextBoxText, data);
                            AddObject(BoxControl_GraphicsObject.GraphicsType.RectangleDraw, rcBox, BoxControlColor.BoxColorType.TextBoxBorder, data).hidden = true;
                        }
                        break;
                }

                // selection frame
                BoxControl_GraphicsObject goSel = AddObject(BoxControl_GraphicsObject.GraphicsType.RectangleDraw, Rectangle.Inflate(rcBox, 2, 2), BoxControlColor.BoxColorType.SelectorBorder, null);
                // Inflated by 2 px with a 2 px line, so the frame lies just outside the box edge.
                goSel.state = BoxControl_GraphicsObject.GraphicsState.Selection;
                goSel.lineWidth = 2;
                goSel.hidden = true;

                // PathAll is only the box rectangle. The shadow and the selection frame stay
                // outside it, so IsHit ignores them.
                pathAll.Reset();
                pathAll.AddRectangle(rcBox);

                // Connectors sit at the middle of the left and right edges. Example: box at
                // (10,20) sized 100x40 gives Left (10,40) and Right (110,40).
                connectionList[BoxConnectionPosition.Left] = new Point(rcBox.Left, rcBox.Top + (rcBox.Height / 2));
                connectionList[BoxConnectionPosition.Right] = new Point(rcBox.Right, rcBox.Top + (rcBox.Height / 2));
            }
            catch { }
        }

        private void CalculateExpander(Graphics parGraphics, Rectangle parBox)
        {
            int posY = parBox.Y;
            int rowHeight = RowHeight();

            // background, so every point of the box hits an object
            AddObject(BoxControl_GraphicsObject.GraphicsType.RectangleFill, parBox, BoxControlColor.BoxColorType.ExpanderItemEnd, data);

            // title
            Rectangle rcTitle = new Rectangle(parBox.X, posY, parBox.Width, TitleHeight());
            BoxControl_GraphicsObject go = AddObject(BoxControl_GraphicsObject.GraphicsType.RectangleFill, rcTitle, BoxControlColor.BoxColorType.ExpanderStart, data);
            go.boxColorEnd = BoxControlColor.BoxColorType.ExpanderEnd;
            AddText(data.Title, fontTitle, new Point(rcTitle.X + padding, rcTitle.Y + padding), BoxControlColor.BoxColorType.ExpanderText, data);

            if (showExpanderIcon)
            {
                // The icon is right-aligned in the title and centred vertically. With iconSize 9,
                // the bars sit at offset 9/2 = 4.
                Rectangle rcIcon = new Rectangle(rcTitle.Right - padding - iconSize, rcTitle.Y + ((rcTitle.Height - iconSize) / 2), iconSize, iconSize);
                GraphicsPath gp = new GraphicsPath();
                gp.AddRectangle(rcIcon);
                gp.StartFigure();
                gp.AddLine(rcIcon.Left + 2, rcIcon.Top + (iconSize / 2), rcIcon.Right - 2, rcIcon.Top + (iconSize / 2));
                // The horizontal bar alone marks an expanded box. A minimized box adds the
                // vertical bar.
                if (StateCurrent == States.Minimized)
                {
                    gp.StartFigure();
                    gp.AddLine(rcIcon.Left + (iconSize / 2), rcIcon.Top + 2, rcIcon.Left + (iconSize / 2), rcIcon.Bottom - 2);
                }
                BoxControl_GraphicsObject goIcon = AddObject(BoxControl_GraphicsObject.GraphicsType.GraphicsPathDraw, rcIcon, BoxControlColor.BoxColorType.ExpanderText, data);
                goIcon.gp = gp;
                // The icon reacts on mouse-up, not mouse-down.
                goIcon.Handler_MouseUp = ExpanderIcon_MouseUp;
            }
            posY = rcTitle.Bottom;

            if (StateCurrent == States.Expanded)
            {
                foreach (BoxControlCategory cat in categoryList)
                {
                    Rectangle rcCat = new Rectangle(parBox.X, posY, parBox.Width, rowHeight);
                    int textX = rcCat.X + padding;

                    cat.Data.rect = rcCat;
                    AddObject(BoxControl_GraphicsObject.GraphicsType.RectangleFill, rcCat, BoxControlColor.BoxColorType.ExpanderCategory, cat.Data);
                    // Color.Empty means no LED; the text then starts at the padding.
                    if (cat.Data.LedColor != Color.Empty)
                    {
                        // Centred in the row: with a 16 px row the LED starts (16 - 12) / 2 = 2 px
                        // down.
                        AddLed(new Rectangle(textX, rcCat.Y + ((rowHeight - ledSize) / 2), ledSize, ledSize), cat.Data);
                        textX += ledSize + padding;
                    }
                    AddText(cat.Data.Title, fontItem, new Point(textX, rcCat.Y + (padding / 2)), BoxControlColor.BoxColorType.ExpanderCategoryText, cat.Data);
                    posY += rowHeight;

                    foreach (BoxControlCategoryItem item in cat.ItemList)
                    {
                        Rectangle rcItem = new Rectangle(parBox.X + padding, posY, parBox.Width - (2 * padding), rowHeight);
                        textX = rcItem.X + padding;

                        item.Data.rect = rcItem;
                        go = AddObject(BoxControl_GraphicsObject.GraphicsType.RectangleFill, rcItem, BoxControlColor.BoxColorType.ExpanderItemStart, item.Data);
                        go.boxColorEnd = BoxControlColor.BoxColorType.ExpanderItemEnd;
                        if (item.Data.ItemImage != null)
                        {
                            // The image is a fixed 16x16, centred in the row.
                            go = AddObject(BoxControl_GraphicsObject.GraphicsType.Image, new Rectangle(textX, rcItem.Y + ((rowHeight - 16) / 2), 16, 16), BoxControlColor.BoxColorType.None, item.Data);
                            go.img = item.Data.ItemImage;
                            textX += 16 + padding;
                        }
                        AddText(item.Data.Title, fontItem, new Point(textX, rcItem.Y + (padding / 2)), BoxControlColor.BoxColorType.ExpanderItemText, item.Data);
                        posY += rowHeight;
                    }
                }
            }

            AddObject(BoxControl_GraphicsObject.GraphicsType.RectangleDraw, parBox, BoxControlColor.BoxColorType.ExpanderBorder, data).hidden = true;
        }

        private void CalculateLed(Rectangle parBox)
        {
            // An LED never gets taller than the box. A box shorter than 12 px, set through
            // SetHeightScreen, gets a smaller LED.
            int ledHeight = Math.Min(ledSize, parBox.Height);

            // background without colour: draws nothing, but makes the whole box hit
            AddObject(BoxControl_GraphicsObject.GraphicsType.RectangleFill, parBox, BoxControlColor.BoxColorType.None, data);

            if (data.LedColor != Color.Empty)
            {
                AddLed(new Rectangle(parBox.X + (padding / 2), parBox.Y + ((parBox.Height - ledHeight) / 2), ledHeight, ledHeight), data);
            }
            // The text keeps its LED offset even when no LED colour is set, so text stays aligned
            // across LED boxes.
            AddText(data.Title, fontItem, new Point(parBox.X + (padding / 2) + ledHeight + padding, parBox.Y + ((parBox.Height - fontItem.Height) / 2)), BoxControlColor.BoxColorType.LedText, data);
        }

        private void AddLed(Rectangle parRect, BoxControlDataBase parData)
        {
            GraphicsPath gp = new GraphicsPath();

            switch (parData.LedStyle)
            {
                case LedStyle.Rectangular:
                    gp.AddRectangle(parRect);
                    break;

                case LedStyle.Triangular:
                    gp.AddPolygon(new Point[] { new Point(parRect.Left + (parRect.Width / 2), parRect.Top), new Point(parRect.Right, parRect.Bottom), new Point(parRect.Left, parRect.Bottom) });
                    break;

                case LedStyle.Diamond:
                    gp.AddPolygon(new Point[] { new Point(parRect.Left + (parRect.Width / 2), parRect.Top), new Point(parRect.Right, parRect.Top + (parRect.Height / 2)), new Point(parRect.Left + (parRect.Width / 2), parRect.Bottom), new Point(parRect.Left, parRect.Top + (parRect.Height / 2)) });
                    break;

                default:
                    gp.AddEllipse(parRect);
                    break;
            }

            // The LED takes its own colour, shaded by the Mixed gradient.
            BoxControl_GraphicsObject go = AddObject(BoxControl_GraphicsObject.GraphicsType.GraphicsPathFill, parRect, BoxControlColor.BoxColorType.None, parData);
            go.gp = gp;
            go.colorStart = parData.LedColor;
            go.colorType = BoxControl_GraphicsObject.ColorType.Mixed;

            go = AddObject(BoxControl_GraphicsObject.GraphicsType.GraphicsPathDraw, parRect, BoxControlColor.BoxColorType.LedBorder, parData);
            // The border gets its own copy, so the fill and border objects never share one path
            // instance.
            go.gp = (GraphicsPath)gp.Clone();
        }

        private BoxControl_GraphicsObject AddObject(BoxControl_GraphicsObject.GraphicsType parType, Rectangle parRect, BoxControlColor.BoxColorType parColor, BoxControlDataBase parData)
        {
            BoxControl_GraphicsObject go = new BoxControl_GraphicsObject();

            go.gt = parType;
            go.rec = parRect;
            go.boxColorStart = parColor;
            go.boxData = parData;
            // moves while a connect or move drag runs reach the box through the pressed object
            go.Handler_MouseMove = GraphicsObject_MouseMove;
            drawList.Add(go);
            return go;
        }

        private void AddText(String parText, Font parFont, Point parPos, BoxControlColor.BoxColorType parColor, BoxControlDataBase parData)
        {
            BoxControl_GraphicsObject go = AddObject(BoxControl_GraphicsObject.GraphicsType.Text, Rectangle.Empty, parColor, parData);

            // A null title becomes an empty string, so the text object always holds a string.
            go.txt = (parText == null) ? String.Empty : parText;
            go.font = parFont;
            go.pos = parPos;
        }

        //********************************************************************************************************************************
        // MaxObjectPosition
        public Point MaxObjectPosition()
        {
            // The shadow offset is included, so the panel's extent covers the shadow. The result
            // uses size from the last GetSize.
            int offset = hasShadow ? shadowOffset : 0;

            return new Point(posScreen.X + size.Width + offset, posScreen.Y + size.Height + offset);
        }

        #endregion

        #region draw and hit test

        //********************************************************************************************************************************
        // Draw
        public void Draw(Graphics parGraphics)
        {
            try
            {
                foreach (BoxControl_GraphicsObject go in drawList)
                {
                    // Every object is drawn with ColorEntry, whatever display mode the panel uses.
                    go.Draw(parGraphics, HasSelection, data.SelectionType, BoxSelectionDisplayMode.ColorEntry);
                }
            }
            catch { }
        }

        //********************************************************************************************************************************
        // IsHit
        public bool IsHit(Point parPntClient)
        {
            // Any exception from the hit test counts as no hit.
            bool hit = false;

            try
            {
                hit = pathAll.IsVisible(parPntClient);
            }
            catch { }
            return hit;
        }

        //********************************************************************************************************************************
        // GetGraphicsObject
        public BoxControl_GraphicsObject GetGraphicsObject(Point parPntClient)
        {
            BoxControl_GraphicsObject retval = null;

            try
            {
                // last drawn is on top
                for (int i = (drawList.Count - 1); i >= 0; i--)
                {
                    if (drawList[i].isHit(parPntClient))
                    {
                        retval = drawList[i];
                        break;
                    }
                }
            }
            catch { }
            return retval;
        }

        //********************************************************************************************************************************
        // GetData
        /// <summary>
        /// The item under the point, else its category, else the box data when the box is hit.
        /// </summary>
        public BoxControlDataBase GetData(Point parPntClient)
        {
            BoxControlDataBase retval = null;

            try
            {
                // A minimized box reports only its own data. Its categories and items are not hit.
                if (StateCurrent == States.Expanded)
                {
                    foreach (BoxControlCategory cat in categoryList)
                    {
                        foreach (BoxControlCategoryItem item in cat.ItemList)
                        {
                            // An item is checked before its category and wins.
                            if (item.IsHit(parPntClient))
                            {
                                return item.Data;
                            }
                        }
                        if (cat.IsHit(parPntClient))
                        {
                            return cat.Data;
                        }
                    }
                }

                if (IsHit(parPntClient))
                {
                    retval = data;
                }
            }
            catch { }
            return retval;
        }

        //********************************************************************************************************************************
        // GetDataIndex
        /// <summary>
        /// Finds the data whose UserData is parUserData (same reference): the box, a category or an
        /// item. Items of a minimized box count only with AllItem. Returns -1 when nothing matches.
        /// </summary>
        public int GetDataIndex(Object parUserData, BoxDataType parMode, ref BoxControlDataBase parData)
        {
            // Indexes run depth-first: box 0, then each category followed by its items. Example:
            // category A is 1, its two items 2 and 3, and category B is 4.
            int index = 0;

            // Matching is by reference. A null parUserData matches the first element whose
            // UserData is null, starting with the box.
            if (data.UserData == parUserData)
            {
                parData = data;
                return index;
            }

            foreach (BoxControlCategory cat in categoryList)
            {
                index++;
                if (cat.Data.UserData == parUserData)
                {
                    parData = cat.Data;
                    return index;
                }

                foreach (BoxControlCategoryItem item in cat.ItemList)
                {
                    // Items are counted even when they are skipped, so the numbering does not
                    // depend on the expanded state.
                    index++;
                    if ((parMode == BoxDataType.AllItem) || (StateCurrent == States.Expanded))
                    {
                        if (item.Data.UserData == parUserData)
                        {
                            parData = item.Data;
                            return index;
                        }
                    }
                }
            }
            return -1;
        }

        #endregion

        #region selection

        //********************************************************************************************************************************
        // SelectionSet
        /// <summary>
        /// Forced, the whole box takes parType; otherwise only the element equal to parData does.
        /// With parCallDelegate the selection goes through the panel, which clears the other boxes
        /// and tells the host.
        /// </summary>
        public void SelectionSet(BoxSelectionType parType, BoxControlDataBase parData, bool parCallDelegate, bool parForce, MouseButtons parMouseButtons)
        {
            try
            {
                // Box, categories and items each decide for themselves whether parData and
                // parForce select them.
                data.Select(parType, parData, parForce);
                foreach (BoxControlCategory cat in categoryList)
                {
                    cat.Data.Select(parType, parData, parForce);
                    foreach (BoxControlCategoryItem item in cat.ItemList)
                    {
                        item.Data.Select(parType, parData, parForce);
                    }
                }

                if (parCallDelegate && (boxControlPanel != null))
                {
                    // Here the panel does the redraw work. Only the path without the delegate
                    // redraws directly.
                    boxControlPanel.SelectBox(this, parData, true, parMouseButtons);
                }
                else
                {
                    RedrawPanel();
                }
            }
            catch { }
        }

        //********************************************************************************************************************************
        // SelectionBackup
        public void SelectionBackup()
        {
            data.SelectBackup();
            foreach (BoxControlCategory cat in categoryList)
            {
                cat.Data.SelectBackup();
                foreach (BoxControlCategoryItem item in cat.ItemList)
                {
                    item.Data.SelectBackup();
                }
            }
        }

        //********************************************************************************************************************************
        // SelectionRestore
        public void SelectionRestore()
        {
            data.SelectRestore();
            foreach (BoxControlCategory cat in categoryList)
            {
                cat.Data.SelectRestore();
                foreach (BoxControlCategoryItem item in cat.ItemList)
                {
                    item.Data.SelectRestore();
                }
            }
            RedrawPanel();
        }

        #endregion

        #region position

        //********************************************************************************************************************************
        // SetPositionGrid
        public bool SetPositionGrid(int parCol, int parRow)
        {
            // Returns whether the grid cell changed, so the caller can skip work when it did not.
            bool changed = (posGrid.X != parCol) || (posGrid.Y != parRow);

            posGrid = new Point(parCol, parRow);
            return changed;
        }

        public void GetPositionGrid(ref int parCol, ref int parRow)
        {
            parCol = posGrid.X;
            parRow = posGrid.Y;
        }

        //********************************************************************************************************************************
        // SetPositionScreen
        public bool SetPositionScreen(int parX, int parY)
        {
            // Returns whether the position changed. The new value is stored either way.
            bool changed = (posScreen.X != parX) || (posScreen.Y != parY);

            posScreen = new Point(parX, parY);
            return changed;
        }

        public void GetPositionScreen(ref int parX, ref int parY)
        {
            parX = posScreen.X;
            parY = posScreen.Y;
        }

        /// <summary>
        /// Position and size as fractions of the panel's size.
        /// </summary>
        public void GetPositionRelative(ref double parX, ref double parY, ref double parWidth, ref double parHeight)
        {
            // Without a panel or with a zero panel size, the ref values stay unchanged, which
            // avoids a division by zero. Example: X 200 in an 800 px panel gives 0.25.
            if ((boxControlPanel != null) && (boxControlPanel.Width > 0) && (boxControlPanel.Height > 0))
            {
                parX = (double)posScreen.X / boxControlPanel.Width;
                parY = (double)posScreen.Y / boxControlPanel.Height;
                parWidth = (double)size.Width / boxControlPanel.Width;
                parHeight = (double)size.Height / boxControlPanel.Height;
            }
        }

        public void SetWidthScreen(int parWidth)
        {
            widthScreen = parWidth;
        }

        public void SetHeightScreen(int parHeight)
        {
            heightScreen = parHeight;
        }

        #endregion

        #region mouse

        private void GraphicsObject_MouseMove(BoxControl parBoxControl, BoxControl_GraphicsObject parGraphicsObject, MouseEventArgs e)
        {
            // A connect drag takes priority over a move drag.
            if (connecting)
            {
                Connect_MouseMove(parBoxControl, e);
            }
            else if (moving)
            {
                Move_MouseMove(parBoxControl, parGraphicsObject, e);
            }
        }

        private void ExpanderIcon_MouseUp(BoxControl parBoxControl, BoxControl_GraphicsObject parGraphicsObject, MouseEventArgs e)
        {
            try
            {
                if ((e.Button == MouseButtons.Left) && (boxControlPanel != null))
                {
                    // only when released on the icon
                    if (parGraphicsObject.isHit(boxControlPanel.PositionView2Panel(e.X, e.Y)))
                    {
                        // The StateCurrent setter redraws the panel.
                        StateCurrent = (StateCurrent == States.Expanded) ? States.Minimized : States.Expanded;
                        // Toggling changes the box height, so the panel is told the box changed.
                        boxControlPanel.CallBoxPositionChanged(this);
                    }
                }
            }
            catch { }
        }

        //********************************************************************************************************************************
        // Connect_MouseDown
        public void Connect_MouseDown(BoxControl parBoxControl, Point parStart, MouseEventArgs e, bool parDummy)
        {
            // Only the left button starts a connect drag. Any target from an earlier drag is
            // dropped.
            if ((e.Button == MouseButtons.Left) && (boxControlPanel != null))
            {
                connecting = true;
                connectStart = parStart;
                connectTarget = null;
                connectTargetData = null;
                connectResult = BoxControlPanel.ConnectionResult.None;
                boxControlPanel.ConnectCheckReset();
            }
        }

        //********************************************************************************************************************************
        // Connect_MouseMove
        public void Connect_MouseMove(BoxControl parBoxControl, MouseEventArgs e)
        {
            try
            {
                // Moves without the left button held are ignored, but the drag stays active until
                // mouse-up.
                if (connecting && (e.Button == MouseButtons.Left) && (boxControlPanel != null))
                {
                    Point mouse = boxControlPanel.PositionView2Panel(e.X, e.Y);

                    // The previous rubber line is cleared before the new one from connectStart to
                    // the mouse is added. Without this, every move would leave a line behind.
                    boxControlPanel.ReversibleClear();
                    boxControlPanel.ReversibleAdd(connectStart, mouse);
                    boxControlPanel.ScrollPanel(mouse);

                    connectTarget = boxControlPanel.findBox(mouse, this);
                    // The target element is whatever GetData finds under the mouse on the target
                    // box: an item, a category or the box itself.
                    connectTargetData = (connectTarget != null) ? connectTarget.GetData(mouse) : null;
                    // the panel asks the host and colours the target
                    connectResult = boxControlPanel.CallBoxConnectRequest(this, data, connectTarget, connectTargetData, e.Button);

                    boxControlPanel.ReversibleDraw();
                }
            }
            catch { }
        }

        //********************************************************************************************************************************
        // Connect_MouseUp
        public void Connect_MouseUp(BoxControl parBoxControl, MouseEventArgs e)
        {
            try
            {
                // Mouse-up ends the drag whatever button is released.
                if (connecting && (boxControlPanel != null))
                {
                    // The flag is cleared first, so later moves forwarded by
                    // GraphicsObject_MouseMove no longer draw a rubber line, even if a call below
                    // throws.
                    connecting = false;
                    boxControlPanel.ReversibleClear();
                    boxControlPanel.ScrollPanelEnd();

                    // Both the host's answer during the drag (Accepted) and the final request must
                    // agree before a connection is set.
                    if ((connectTarget != null) && (connectResult == BoxControlPanel.ConnectionResult.Accepted))
                    {
                        if (boxControlPanel.CallBoxGuiConnectionFinalRequest(this, data, connectTarget, connectTargetData))
                        {
                            boxControlPanel.ConnectionSet(this, connectTarget, null, null);
                        }
                    }

                    // Restores the target's selection from its backup, after the panel coloured it
                    // while the drag ran.
                    if (connectTarget != null)
                    {
                        connectTarget.SelectionRestore();
                    }
                    connectTarget = null;
                    connectTargetData = null;
                    boxControlPanel.ConnectCheckReset();
                    boxControlPanel.RedrawPanel();
                }
            }
            catch { }
        }

        //********************************************************************************************************************************
        // Move_MouseDown
        public void Move_MouseDown(BoxControl parBoxControl, BoxControl_GraphicsObject parGraphicsObject, MouseEventArgs e)
        {
            // The start position is kept so Move_MouseUp can put the box back.
            if ((e.Button == MouseButtons.Left) && (boxControlPanel != null))
            {
                Point mouse = boxControlPanel.PositionView2Panel(e.X, e.Y);

                moving = true;
                moveStartPos = posScreen;
                // The offset keeps the point where the box was grabbed under the mouse. Example:
                // box at (100,50), press at (130,60), offset (30,10).
                moveOffset = new Point(mouse.X - posScreen.X, mouse.Y - posScreen.Y);
            }
        }

        //********************************************************************************************************************************
        // Move_MouseMove
        public void Move_MouseMove(BoxControl parBoxControl, BoxControl_GraphicsObject parGraphicsObject, MouseEventArgs e)
        {
            try
            {
                if (moving && (e.Button == MouseButtons.Left) && (boxControlPanel != null))
                {
                    Point mouse = boxControlPanel.PositionView2Panel(e.X, e.Y);

                    // With that offset (30,10), a mouse at (20,70) gives X = max(0, -10) = 0 and Y
                    // = 60. A box can never be dragged to a negative coordinate.
                    SetPositionScreen(Math.Max(0, mouse.X - moveOffset.X), Math.Max(0, mouse.Y - moveOffset.Y));
                    boxControlPanel.ScrollPanel(mouse);
                    RedrawPanel();
                }
            }
            catch { }
        }

        //********************************************************************************************************************************
        // Move_MouseUp
        /// <summary>
        /// The host may refuse the new place; an accepted one is set through the panel, which
        /// reports the change.
        /// </summary>
        public void Move_MouseUp(BoxControl parBoxControl, BoxControl_GraphicsObject parGraphicsObject, MouseEventArgs e)
        {
            try
            {
                if (moving && (boxControlPanel != null))
                {
                    // The end point is taken before posScreen is reset below. The box is then put
                    // back at moveStartPos, so it stays where it started unless the host accepts
                    // the end point.
                    Point end = posScreen;

                    moving = false;
                    boxControlPanel.ScrollPanelEnd();

                    // back to the start, so the panel sees the change
                    posScreen = moveStartPos;
                    // Only an accepted end point is set, through the panel. A refused one leaves
                    // the box at its start position, and the redraw after this shows it there.
                    if (boxControlPanel.CallBoxPositionRequest(this, data, end.X, end.Y))
                    {
                        boxControlPanel.SetPosition(this, end.X, end.Y, true);
                    }
                    RedrawPanel();
                }
            }
            catch { }
        }

        #endregion
    }
}
