/*
 * Describes one drawable primitive of a box control, such as a rectangle outline or fill, an
 * image, text, or a graphics path outline or fill. It carries its colors, opacity, hit-test
 * settings and the data node it belongs to. Draw decides from the object's state and the caller's
 * selection flags whether to paint. It gets a brush from GetBrush, built from BoxControlColor
 * theme colors or from explicit colors, and GetPen turns that brush into a pen for outline types.
 * isActive and isHit let the caller filter objects and find the one under the mouse; Draw and
 * isHit swallow their exceptions, so a failing object is skipped or reported as not hit.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Common.Controls
{
    public class BoxControl_GraphicsObject : object
    {
        /// <summary>
        /// Signature of the mouse handler fields below: the owning control, this object and the
        /// mouse event data.
        /// </summary>
        public delegate void BoxControlMouseEventHandler(BoxControl parBoxControl, BoxControl_GraphicsObject parGraphicsObject, MouseEventArgs parMouseEventArgs);
        
        public enum GraphicsType
        {
            none,
            RectangleDraw,
            RectangleFill,
            Image,
            Text,
            GraphicsPathDraw, 
            GraphicsPathFill
        }

        public enum GraphicsState
        {
            none,
            Selection
        }

        public enum ColorType
        {
            none,
            Mixed
        }

        /// <summary>
        /// Area for rectangles and images and the bounds of any gradient brush; text is placed at
        /// pos instead.
        /// </summary>
        public Rectangle rec;
        public GraphicsType gt = GraphicsType.none;

        /// <summary>
        /// Theme color types looked up in BoxControlColor; None means colorStart and colorEnd are
        /// used.
        /// </summary>
        public BoxControlColor.BoxColorType boxColorStart = BoxControlColor.BoxColorType.None;
        public BoxControlColor.BoxColorType boxColorEnd = BoxControlColor.BoxColorType.None;

        /// <summary>
        /// Explicit colors used when no theme type is set or the theme returns Color.Empty; a
        /// non-empty colorEnd yields a horizontal gradient.
        /// </summary>
        public Color colorStart =  Color.Empty;
        public Color colorEnd = Color.Empty;

        public String txt = string.Empty;

        public Point pos = new Point();
        public Font font = null;
        public Image img = null;
        public GraphicsPath gp =null;

        public int lineWidth = 1;
        /// <summary>
        /// -1 hit-tests a path by its filled interior; any other value widens a copy of the path by
        /// that many pixels so thin lines can be clicked.
        /// </summary>
        public int lineWiddenForMouseClick = -1;

        /// <summary>
        /// When set, its SelectionType chooses the theme color variant in GetBrush.
        /// </summary>
        public BoxControlDataBase boxData = null;

        public GraphicsState state = GraphicsState.none;
        public ColorType colorType = ColorType.none;
        public object userData = null;

        /// <summary>
        /// Checked only by isHit: a hidden object is never hit, but Draw still paints it.
        /// </summary>
        public bool hidden = false;

        /// <summary>
        /// Alpha from 0 (invisible) to 255 (opaque), applied to both colors; a value outside that
        /// range makes Color.FromArgb throw, and Draw then paints nothing.
        /// </summary>
        public int transparency = 255;

        public BoxControlMouseEventHandler Handler_MouseUp = null;
        public BoxControlMouseEventHandler Handler_MouseMove = null;
        public BoxControlMouseEventHandler Handler_MouseDown = null;
        public BoxControlMouseEventHandler Handler_MouseEnter = null;
        public BoxControlMouseEventHandler Handler_MouseLeave = null;

        //************************************************************************************************
        // Dump
        public void Dump()
        {
            try
            {
               
            }
            catch { }
        }

        //************************************************************************************************
        // isActive
        public bool isActive(bool parHasSelection)
        {
            bool isActive = false;
            
            try
            {
                // Objects in the Selection state count as active only while the caller has a
                // selection; all others always do.
                switch (state)
                {
                    case GraphicsState.Selection:
                        isActive = parHasSelection;
                        break;

                    default:
                        isActive = true;
                        break;
                }
            }
            catch { }
            return isActive;
        }

        //************************************************************************************************
        // GetBrush
        private Brush GetBrush(bool parHasSelection, BoxControl.BoxSelectionType parSelectionType, BoxControl.BoxSelectionDisplayMode parSelectionDisplayMode, ref DashStyle parDashStyle)
        {
            Brush brush = null;
            Color colStart = Color.Empty;
            Color colEnd = Color.Empty;
            parDashStyle = DashStyle.Solid;

            BoxControl.BoxSelectionType selType = BoxControl.BoxSelectionType.None;

            // selType comes from boxData when it is set and otherwise stays None, before the
            // display mode below can override it.
            if (boxData != null)
            {
                selType =  (boxData != null) ? boxData.SelectionType : parSelectionType;
            }

            // None and ColorNoChange always use the unselected colors, and ColorBox switches to
            // the Selected variant whenever the caller has a selection. Any other mode keeps the
            // node's own selection type.
            switch (parSelectionDisplayMode)
            {
                case BoxControl.BoxSelectionDisplayMode.None:
                    selType = BoxControl.BoxSelectionType.None;
                    break;

                case BoxControl.BoxSelectionDisplayMode.ColorNoChange:
                    selType = BoxControl.BoxSelectionType.None;
                    break;

                case BoxControl.BoxSelectionDisplayMode.ColorBox:
                    if (parHasSelection == true)
                    {
                        selType = BoxControl.BoxSelectionType.Selected;
                    }
                    break;
            }

            switch (gt)
            {
                case GraphicsType.RectangleDraw:
                case GraphicsType.RectangleFill:
                case GraphicsType.Text:
                case GraphicsType.GraphicsPathDraw:
                case GraphicsType.GraphicsPathFill:
                    {
                        BoxControlColorEntry entry = null; 

                        // The end theme color is looked up only when a start theme color is set,
                        // and the dash style also comes from the start entry.
                        if (boxColorStart != BoxControlColor.BoxColorType.None)
                        {
                            entry = BoxControlColor.GetColor(boxColorStart, selType);
                            colStart = entry.col;
                            parDashStyle = entry.dashStyle;

                            if (boxColorEnd != BoxControlColor.BoxColorType.None)
                            {
                                entry = BoxControlColor.GetColor(boxColorEnd, selType);
                                colEnd = entry.col;
                            }
                        }

                        // Falls back to the explicit colors as a pair, replacing any theme end
                        // color too.
                        if ((boxColorStart == BoxControlColor.BoxColorType.None) || (colStart == Color.Empty))
                        {
                            colStart = colorStart;
                            colEnd = colorEnd;

                        }

                        // Example: transparency 128, colorStart red, no end color and colorType
                        // none give a SolidBrush of ARGB (128,255,0,0). With Mixed, the end color
                        // comes from CalculateColor with 60 and the gradient runs at 45 degrees
                        // across rec.
                        if (colStart != Color.Empty)
                        {
                            colStart = Color.FromArgb(transparency, colStart);
                         
                            if (colEnd == Color.Empty)
                            {
                                switch (colorType)
                                {
                                    case ColorType.Mixed:
                                        colEnd = BoxControlColor.CalculateColor(colStart, 60);
                                        brush = new LinearGradientBrush(rec, colStart, colEnd, 45.0F);
                                        break;

                                    default:
                                        brush = new SolidBrush(colStart);
                                        break;
                                }
                            }
                            else
                            {
                                colEnd = Color.FromArgb(transparency, colEnd);
                                // A rec with zero width or height makes the gradient brush
                                // constructors throw; Draw's catch then skips the object.
                                brush = new LinearGradientBrush(rec, colStart, colEnd, LinearGradientMode.Horizontal);
                            }
                        }
                    }
                    break;
            }
            // Null for Image and none types and whenever no start color was found.
            return brush;
        }

        //************************************************************************************************
        // Draw
        public void Draw(Graphics parGraphics, bool parHasSelection, BoxControl.BoxSelectionType parSelectionType, BoxControl.BoxSelectionDisplayMode parSelectionDisplayMode)
        {
            try
            {
                bool draw = true;
               
                DashStyle dashStyle = DashStyle.Solid;

                // Selection-state objects are drawn only when the caller has a selection and the
                // display mode is not None; all others are always drawn.
                switch (state)
                {
                    case GraphicsState.Selection:
                        draw = parHasSelection;
                        draw &= (parSelectionDisplayMode != BoxControl.BoxSelectionDisplayMode.None);                        
                        break;

                    default:
                        draw = true;
                        break;
                }

                if (draw == true)
                {
                    // The brush is disposed after this draw; it may be null, which the Image
                    // branch does not use.
                    using (Brush brush = GetBrush(parHasSelection, parSelectionType, parSelectionDisplayMode, ref dashStyle))
                    {
                        switch (gt)
                        {
                            case GraphicsType.RectangleFill:
                                parGraphics.FillRectangle(brush, rec);
                                break;

                            case GraphicsType.Text:
                                // Text is placed at pos, not in rec, with typographic formatting;
                                // a null font makes DrawString throw and nothing is drawn.
                                parGraphics.DrawString(txt, font, brush, pos.X, pos.Y, StringFormat.GenericTypographic);                               
                                break;

                            case GraphicsType.GraphicsPathFill:
                                parGraphics.FillPath(brush, gp);
                                break;

                            case GraphicsType.Image:
                                if (img != null)
                                {
                                    parGraphics.DrawImage(img, rec);
                                }
                                break;

                            default:
                                // RectangleDraw and GraphicsPathDraw outline with a pen of
                                // lineWidth built from the brush, so gradients and transparency
                                // apply to lines too. For type none the brush is null, so GetPen
                                // returns null and nothing is drawn.
                                using (Pen pen = GetPen(brush, lineWidth, dashStyle))
                                {
                                
                                    if (pen != null)
                                    {
                                        switch (gt)
                                        {
                                            case GraphicsType.GraphicsPathDraw:
                                                parGraphics.DrawPath(pen, gp);
                                                break;

                                            case GraphicsType.RectangleDraw:
                                                parGraphics.DrawRectangle(pen, rec);
                                                break;
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch { }
        }

        //************************************************************************************************
        // GetPen
        private Pen GetPen(Brush parBrush, float parWidth, DashStyle parDashStyle)
        {
            Pen pen = null;

            try
            {
                // The Pen constructor throws on a null brush, and the catch turns that into a null
                // return.
                pen = new Pen(parBrush, parWidth);

                if (pen != null)
                {
                    pen.DashStyle = parDashStyle;                    
                }

            }
            catch {}

            return pen;
        }


        //************************************************************************************************
        // isHit
        public bool isHit(Point parPointClient)
        {
            bool hit = false;

            try
            {
                // Text objects have no case below and are never hit.
                if (hidden == false)
                {

                    switch (gt)
                    {
                        case GraphicsType.RectangleDraw:
                        case GraphicsType.RectangleFill:
                        case GraphicsType.Image:
                            // Contains excludes the right and bottom edges of rec.
                            hit = rec.Contains(parPointClient);
                            break;

                        case GraphicsType.GraphicsPathDraw:
                        case GraphicsType.GraphicsPathFill:
                            if (lineWiddenForMouseClick == -1)
                            {
                                hit = gp.IsVisible(parPointClient);
                            }
                            else
                            {
                                using (Pen pen = new Pen(Color.Black, lineWiddenForMouseClick))
                                {
                                    // A path whose bounds are zero in both dimensions, a single
                                    // point, is not tested and counts as no hit.
                                    RectangleF rect = gp.GetBounds();

                                    if ((rect.Width > 0) || (rect.Height > 0))
                                    {
                                        // Widens a clone so gp keeps its shape for drawing.
                                        // Example: a line from (0,10) to (100,10) widened by 6
                                        // covers y from 7 to 13, so (50,12) hits.
                                        GraphicsPath gpClone = (GraphicsPath)gp.Clone();
                                        gpClone.Widen(pen);
                                        hit = gpClone.IsVisible(parPointClient);
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch { }

            return hit;
        }
    }
}
