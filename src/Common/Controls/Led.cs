/*
 * Draws a status LED in one of six shapes, filled with a 45-degree gradient from a base color to a
 * darker shade, and optionally split into a left and a right half with separate colors. The State
 * property selects off, on or blinking, and a Windows Forms timer created in InitializeComponent
 * toggles the lit phase while blinking and repaints. Every paint rebuilds the shape paths, which
 * IsHit then reuses for hit testing. A second layer maps a check state onto the left and right
 * colors, and the SetField and GetField helpers move that state to and from single bits or a
 * ValueRange.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;
using System.Drawing.Drawing2D;


namespace Common.Controls
{
    //================================================================================================================
    // Definition LedColorType
    //
    /// <summary>
    /// LedColorType defines Color for a Led
    /// </summary>
    public class LedColorType
    {
        /// <summary>
        /// Color of Left Led
        /// </summary>
        public Color colorLed = Color.Lime;
        /// <summary>
        /// Color of Right Led
        /// </summary>
        public Color colorRight = Color.Empty;
        /// <summary>
        /// Default Constructor
        /// </summary>
        public LedColorType() { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parColLed">Color of Left Led</param>
        /// <param name="parColLedRight">Color of Right Led</param>
        public LedColorType(Color parColLed, Color parColLedRight)
        { colorLed = parColLed; colorRight = parColLedRight; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parColLed">Color of Left Led</param>
        public LedColorType(Color parColLed) { colorLed = parColLed; colorRight = Color.Empty; }
        /// <summary>
        /// set Led Color
        /// </summary>
        /// <param name="gcc"></param>
        public void Set(LedColorType gcc) { colorLed = gcc.colorLed; colorRight = gcc.colorRight; }
        //------------------------------------------------------------------------------------------------------------------------------
        /// <summary>
        /// Compare if Led Color is equals to Led Color
        /// </summary>
        /// <param name="gcc">Compare Led Color</param>
        /// <param name="checkRightColor">Should right color check is difference</param>
        /// <returns></returns>
        public bool isEqual(LedColorType gcc, bool checkRightColor)
        {
            // Color equality compares the ARGB value and also whether the color is a named color,
            // so Color.Lime and Color.FromArgb(0, 255, 0) count as different here.
            bool flag = colorLed == gcc.colorLed;
            // With checkRightColor false only the left colors decide, so two values that differ
            // only in their right color compare equal.
            if (checkRightColor)
            {
                flag = flag && colorRight == gcc.colorRight;
            }
            return flag;
        }
    }
    //================================================================================================================
    // Definition Led Control
    //
    /// <summary>
    /// A Led Control, which represets the Status of Checkbox or a Checkbox Range
    /// </summary>
    public class Led : System.Windows.Forms.Control
    {
        /// <summary>
        /// The paths are rebuilt on every Draw and kept between paints so IsHit can test clicks
        /// against the last drawn outline; pathLedSingle holds the stroked lines of the Cross
        /// style, pathAll the full background rectangle.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath pathLedLeft = new System.Drawing.Drawing2D.GraphicsPath();
        private System.Drawing.Drawing2D.GraphicsPath pathLedRight = new System.Drawing.Drawing2D.GraphicsPath();
        private System.Drawing.Drawing2D.GraphicsPath pathLedSingle = new System.Drawing.Drawing2D.GraphicsPath();
        private System.Drawing.Drawing2D.GraphicsPath pathAll = new System.Drawing.Drawing2D.GraphicsPath();

        /// <summary>
        /// Color of the dark blink phase; Draw also starts all four of its working colors from this
        /// value.
        /// </summary>
        private Color blinkColorOff = Color.Gray;
        /// <summary>
        /// Propertie for Blinkcolor in Offstate
        /// </summary>
        public Color BlinkColorOff
        {
            get { return blinkColorOff; }
            set { blinkColorOff = value; Invalidate(); }
        }

        /// <summary>
        /// Color.Empty means no right half: Draw then paints one undivided shape and IsHit ignores
        /// the right path. Setting it through this property repaints, while DlgState writes the
        /// field directly.
        /// </summary>
        private Color rightSideColor = Color.Empty;
        /// <summary>
        /// Propertie for Color on Right side
        /// </summary>
        public Color RightSideColor
        {
            get { return rightSideColor; }
            set { rightSideColor = value; Invalidate(); }
        }


        private LedState state = LedState.Off;
        private LedStyle style = LedStyle.Circular;

        /// <summary>
        /// Placeholder that Draw treats like an empty string: no text is printed while LedTxt
        /// equals it, which is the initial value.
        /// </summary>
        private const String default_LedTxt = "<xxx>";
        private String ledTxt = default_LedTxt;

        private System.Windows.Forms.Timer blinkTimer;
        private int blinkInterval = 400;
        /// <summary>
        /// True during the lit phase of blinking; every State assignment resets it to true, so
        /// blinking always starts lit.
        /// </summary>
        private bool blinkLightOn = false;

        /// <summary>
        /// Overwritten Propertie ForeColor
        /// </summary>
        public override System.Drawing.Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                if (base.ForeColor != value)
                {
                    base.ForeColor = value;
                }
            }
        }

        /// <summary>
        /// LedColoType for set Led Color
        /// </summary>
        public LedColorType LedColor
        {
            // The getter builds a new LedColorType from the current colors, so changing the fields
            // of the returned object does not affect the LED; assign a LedColorType back to apply
            // it. The setter goes through ForeColor and RightSideColor.
            get { return new LedColorType(ForeColor, RightSideColor); }
            set { ForeColor = value.colorLed; RightSideColor = value.colorRight; }
        }

        /// <summary>
        /// Propertie for LedState
        /// </summary>
        public LedState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
                // Assigning any state, even the current one, restarts the blink cycle in its lit
                // phase.
                blinkLightOn = true;
                if (state == LedState.Blink)
                {
                    // blinkTimer is created in InitializeComponent, so this setter can only run
                    // after the constructor has called it; the field initializer of state does not
                    // pass through here.
                    blinkTimer.Interval = BlinkInterval;
                    blinkTimer.Start();
                }
                else
                {
                    // For On and Off the timer stops, so BlinkTimerFct no longer flips the phase;
                    // Draw ignores blinkLightOn outside Blink.
                    blinkTimer.Stop();
                }
                Invalidate();
            }
        }
        /// <summary>
        /// Propertie for Ledstyle Circular, Rectangular,...
        /// </summary>
        public LedStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value; Invalidate();
            }
        }

        /// <summary>
        /// Text Propertie, which is printed into Led
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always), System.ComponentModel.Browsable(true), System.ComponentModel.Bindable(true)]
        public string LedTxt
        {
            get { return ledTxt; }
            set
            {
                if (ledTxt != value)
                {
                    ledTxt = value;
                }
                // Repaints even when the text did not change.
                Invalidate();
            }
        }
        /// <summary>
        /// Propertie for BlinkState Interval
        /// </summary>
        public int BlinkInterval
        {
            get { return blinkInterval; }
            // Only stored here; it reaches the timer at the next assignment of State to Blink, so
            // a change while already blinking has no effect until then.
            set { this.blinkInterval = value; }
        }

        /// <summary>
        /// Propertie for Blinkstate On 
        /// </summary>
        protected bool BlinkLightOn
        {
            get { return blinkLightOn; }
        }
        /// <summary>
        /// Blink Timer Function for Triggering Invalidate for Blink Status
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void BlinkTimerFct(object sender, EventArgs e)
        {
            try
            {
                // The Windows Forms timer raises Tick on the UI thread, so the flag flip and
                // Invalidate need no marshaling. Each tick alternates lit and dark, so one full
                // cycle lasts two intervals, e.g. 800 ms at the default 400. Exceptions are caught
                // and discarded.
                if (State == LedState.Blink)
                {
                    blinkLightOn = !blinkLightOn;
                    Invalidate();
                }
            }
            catch { }
        }



        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Contructor
        /// </summary>
        public Led()
        {
            // Lit color of the left or only part. It stays green until ChkState or LedColor
            // replaces it.
            ForeColor = Color.Green;
            InitializeComponent();
            // ResizeRedraw repaints after any resize so the shapes rescale.
            // SupportsTransparentBackColor must be set before the next line, because Windows Forms
            // rejects a transparent BackColor on controls without it. AllPaintingInWmPaint with
            // DoubleBuffer paints off-screen in one pass, which avoids flicker while blinking.
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            BackColor = Color.Transparent;
            // Default size is 20 by 20; Draw subtracts one from each side, so the outline here is
            // 19 by 19.
            Height = 20;
            Width = 20;
        }

        /// <summary>
        /// Enumeration for Led Status
        /// </summary>
        public enum LedState
        {
            /// <summary>
            /// Off
            /// </summary>
            Off,
            /// <summary>
            /// On
            /// </summary>
            On,
            /// <summary>
            /// Blink
            /// </summary>
            Blink
        }

        /// <summary>
        /// Enumeration for Led Style
        /// </summary>
        public enum LedStyle
        {
            /// <summary>
            /// Circular
            /// </summary>
            Circular,
            /// <summary>
            /// Rectangular
            /// </summary>
            Rectangular,
            /// <summary>
            /// Triangular
            /// </summary>
            Triangular,
            /// <summary>
            /// Octagon
            /// </summary>
            Octagon,
            /// <summary>
            /// Diamond
            /// </summary>
            Diamond,
            /// <summary>
            /// Cross
            /// </summary>
            Cross
        }

        /// <summary>
        ///  Definde Led can be Clicked
        /// </summary>
        /// <param name="parPnt"></param>
        /// <returns></returns>
        public bool IsHit(Point parPnt)
        {
            bool flag = false;
            // parPnt is in screen coordinates, e.g. Cursor.Position; PointToClient converts it to
            // the control coordinates the paths use. The paths come from the most recent Draw, so
            // nothing is hit before the first paint, and after a resize the test matches the old
            // size until the control repaints.
            Point tmpPt = this.PointToClient(parPnt);
            flag = this.pathLedLeft.IsVisible(tmpPt);
            // The right half is tested only after the left test missed and only while
            // rightSideColor is set.
            if (!flag && this.rightSideColor != Color.Empty)
                flag = this.pathLedRight.IsVisible(tmpPt);
            return flag;
        }
        /// <summary>
        /// Invalidates and paints Led
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Painting goes through the public Draw, so the same rendering can target any Graphics
            // passed in.
            Draw(e.Graphics);
        }

        /// <summary>
        /// Paints Led
        /// </summary>
        /// <param name="parGraphics"></param>
        public void Draw(Graphics parGraphics)
        {
            try
            {
                SolidBrush sbTxt = null;
                SolidBrush sbBackground = new SolidBrush(BackColor);
                LinearGradientBrush lgbLed = null, lgbLedRight = null;
                Color clLed = BlinkColorOff;
                Color clLedBrt = BlinkColorOff;
                Color clLedRight = BlinkColorOff;
                Color clLedRightBrt = BlinkColorOff;
                // Pen width for pathLedSingle. Only Cross puts lines into that path and raises the
                // width to 4, so for the other styles the DrawPath call below has nothing to draw.
                int intWidthSingle = 2;

                bool drawRight = false;
                float iCenter = 0;
                // A split shape needs a right color and a lit LED; the dark blink phase and Off
                // clear this flag below.
                drawRight = this.rightSideColor != Color.Empty;

                // Subtracting one keeps the right and bottom edges inside the client area; at 20
                // by 20 the outline is 19 by 19 and iCenter becomes 9.5.
                RectangleF rctOutline = new RectangleF(0f, 0f, this.Width - 1, this.Height - 1);
                // setting parGraphics
                parGraphics.SmoothingMode = SmoothingMode.AntiAlias;

                //resetting paths
                this.pathAll.Reset();
                this.pathAll.StartFigure();
                // Every path is reset on every paint, so shapes from an earlier style or size
                // never accumulate.
                this.pathLedLeft.Reset();
                this.pathLedLeft.StartFigure();
                this.pathLedRight.Reset();
                this.pathLedRight.StartFigure();
                this.pathLedSingle.Reset();
                this.pathLedSingle.StartFigure();
                // Dark blink phase: BlinkColorOff fades to 20 percent of its channels and the LED
                // is never split; default Gray (128,128,128) fades to (25,25,25).
                if (this.State == LedState.Blink && !this.blinkLightOn)
                {       // blink ear light on, aber vorlaeufig aus
                    clLed = this.BlinkColorOff;
                    clLedBrt = CalculateColor(this.BlinkColorOff, 20);
                    drawRight = false;
                }
                else
                {
                    // Lit: ForeColor fades to 60 percent of its channels, e.g. the default Green
                    // (0,128,0) fades to (0,76,0); the right half uses rightSideColor in the same
                    // way.
                    if ((this.State == LedState.Blink && this.blinkLightOn) || this.State == LedState.On)
                    {   // blink ear light on / vorlaufig an
                        clLed = ForeColor;
                        clLedBrt = CalculateColor(ForeColor, 60);
                        clLedRight = this.rightSideColor;
                        clLedRightBrt = CalculateColor(this.rightSideColor, 60);
                    }
                    else
                    {                               // light off
                        // Off ignores ForeColor and the check colors: always Gray fading to
                        // LightGray at 20 percent, e.g. (211,211,211) becomes (42,42,42), and
                        // never split.
                        clLed = Color.Gray;
                        clLedBrt = CalculateColor(Color.LightGray, 20);
                        drawRight = false;
                    }
                }
                // An angle of 45 degrees runs the gradient diagonally from the base color at the
                // top left toward the darker shade at the bottom right.
                lgbLed = new LinearGradientBrush(rctOutline, clLed, clLedBrt, 45f);
                if (drawRight)
                {
                    lgbLedRight = new LinearGradientBrush(rctOutline, clLedRight, clLedRightBrt, 45f);
                }
                // Text contrast is chosen from the left base color only, not from the gradient end
                // or the right half.
                sbTxt = new SolidBrush(GetTxtColor(clLed));

                if (lgbLed != null)
                {
                    // pathAll covers the whole outline and is filled with BackColor, which is
                    // Transparent by default, before the LED parts.
                    this.pathAll.AddRectangle(rctOutline);
                    // Half the outline width from its left edge; used as the horizontal midpoint
                    // for the split and for the apexes.
                    iCenter = (rctOutline.Right - rctOutline.Left) / 2;
                    switch (this.Style)
                    {
                        case LedStyle.Rectangular:
                            if (!drawRight)
                            {
                                pathLedLeft.AddRectangle(rctOutline);
                            }
                            else
                            {
                                RectangleF rctOutline1 = new RectangleF(0f, 0f, iCenter, rctOutline.Height);
                                // The left half spans 0 to iCenter. The right half starts at
                                // iCenter and adds the width modulo 2, so for a 19-wide outline it
                                // is 9.5 + 1 = 10.5 wide.
                                RectangleF rctOutline2 = new RectangleF(iCenter, 0f, iCenter + (rctOutline.Right - rctOutline.Left) % 2, rctOutline.Height);
                                pathLedLeft.AddRectangle(rctOutline1);
                                pathLedRight.AddRectangle(rctOutline2);
                            }
                            break;
                        // Triangular and Octagon add one polygon to pathLedLeft only, so the right
                        // color never shows for them even when drawRight is true. The triangle
                        // points up, with its apex at the horizontal center.
                        case LedStyle.Triangular:
                            {
                                PointF[] ptTriangle = new PointF[]{
                                    new PointF(rctOutline.Left,rctOutline.Bottom),
                                    new PointF(rctOutline.Right,rctOutline.Bottom),
                                    new PointF(rctOutline.Left+iCenter,rctOutline.Top),
                                    new PointF(rctOutline.Left,rctOutline.Bottom)
                                };
                                pathLedLeft.AddPolygon(ptTriangle);
                                break;
                            }
                        case LedStyle.Octagon:
                            {
                                // Corners are cut at thirds of the width and height; for a 19 by
                                // 19 outline the vertices lie about 6.33 and 12.67 along each
                                // edge.
                                PointF[] ptOctagon = new PointF[]{
                                    new PointF(rctOutline.Left+(rctOutline.Right-rctOutline.Left)/3,rctOutline.Top),
                                    new PointF(rctOutline.Left+(rctOutline.Right-rctOutline.Left)/3*2,rctOutline.Top),
                                    new PointF(rctOutline.Right,rctOutline.Top+(rctOutline.Bottom-rctOutline.Top)/3),
                                    new PointF(rctOutline.Right,rctOutline.Top+(rctOutline.Bottom-rctOutline.Top)/3*2),
                                    new PointF(rctOutline.Left+(rctOutline.Right-rctOutline.Left)/3*2,rctOutline.Bottom),
                                    new PointF(rctOutline.Left+(rctOutline.Right-rctOutline.Left)/3,rctOutline.Bottom),
                                    new PointF(rctOutline.Left,rctOutline.Top+(rctOutline.Bottom-rctOutline.Top)/3*2),
                                    new PointF(rctOutline.Left,rctOutline.Top+(rctOutline.Bottom-rctOutline.Top)/3)
                                };
                                pathLedLeft.AddPolygon(ptOctagon);
                                break;
                            }
                        case LedStyle.Diamond:
                            {
                                // Unsplit, the diamond joins the midpoints of the four sides.
                                // Split, it is cut along the vertical through its top and bottom
                                // points into a left and a right triangle.
                                if (!drawRight)
                                {
                                    PointF[] ptDiamond = new PointF[]{
                                        new PointF(rctOutline.Left+iCenter,rctOutline.Top),
                                        new PointF(rctOutline.Right,rctOutline.Top+(rctOutline.Bottom-rctOutline.Top)/2),
                                        new PointF(rctOutline.Left+iCenter,rctOutline.Bottom),
                                        new PointF(rctOutline.Left,rctOutline.Top+(rctOutline.Bottom-rctOutline.Top)/2)
                                    };
                                    pathLedLeft.AddPolygon(ptDiamond);
                                }
                                else
                                {
                                    PointF[] ptDiamond1 = new PointF[]{
                                        new PointF(rctOutline.Left+iCenter,rctOutline.Bottom),
                                        new PointF(rctOutline.Left,rctOutline.Top+(rctOutline.Bottom-rctOutline.Top)/2),
                                        new PointF(rctOutline.Left+iCenter,rctOutline.Top)
                                    };
                                    PointF[] ptDiamond2 = new PointF[]{
                                        new PointF(rctOutline.Left+iCenter,rctOutline.Top),
                                        new PointF(rctOutline.Right,rctOutline.Top+(rctOutline.Bottom-rctOutline.Top)/2),
                                        new PointF(rctOutline.Left+iCenter,rctOutline.Bottom)
                                    };
                                    pathLedLeft.AddPolygon(ptDiamond1);
                                    pathLedRight.AddPolygon(ptDiamond2);
                                }
                                break;
                            }
                        case LedStyle.Cross:
                            // Cross draws two diagonal strokes 4 pixels wide with the gradient
                            // brush; CloseFigure between them starts a new figure, so the two
                            // lines are not joined into one polyline.
                            intWidthSingle = 4;
                            pathLedSingle.AddLine(new PointF(rctOutline.Left, rctOutline.Top), new PointF(rctOutline.Right, rctOutline.Bottom));
                            pathLedSingle.CloseFigure();
                            pathLedSingle.AddLine(new PointF(rctOutline.Right, rctOutline.Top), new PointF(rctOutline.Left, rctOutline.Bottom));
                            break;
                        case LedStyle.Circular:
                            if (!drawRight)
                            {
                                pathLedLeft.AddEllipse(rctOutline);
                            }
                            else
                            {
                                // GDI+ measures angles clockwise from the positive x-axis. A pie
                                // from 90 degrees sweeping 180 runs from the bottom through the
                                // left to the top, giving the left half; starting at 270 gives the
                                // right half.
                                pathLedLeft.AddPie(rctOutline.Left, rctOutline.Top, rctOutline.Width, rctOutline.Height, 90, 180);
                                pathLedRight.AddPie(rctOutline.Left, rctOutline.Top, rctOutline.Width, rctOutline.Height, 270, 180);
                            }
                            break;
                    }
                    this.pathAll.CloseFigure();
                    this.pathLedLeft.CloseFigure();
                    this.pathLedRight.CloseFigure();
                    this.pathLedSingle.CloseFigure();
                    // Fill order is background, then right half, then left half, then the Cross
                    // strokes, so the left color lies on top wherever the paths touch at the
                    // split.
                    parGraphics.FillPath(sbBackground, this.pathAll);
                    if (drawRight)
                    {
                        parGraphics.FillPath(lgbLedRight, this.pathLedRight);
                    }
                    parGraphics.FillPath(lgbLed, this.pathLedLeft);
                    parGraphics.DrawPath(new Pen(lgbLed, intWidthSingle), this.pathLedSingle);

                    // Text is centered both ways in the outline and trimmed by character when too
                    // long; null, empty or the placeholder prints nothing.
                    if (this.ledTxt != null && ledTxt.Length > 0 && ledTxt != default_LedTxt)
                    {
                        StringFormat fmt = new StringFormat();
                        fmt.Alignment = StringAlignment.Center;
                        fmt.LineAlignment = StringAlignment.Center;
                        fmt.Trimming = StringTrimming.Character;
                        Font font = new Font("Microsoft Sans Serif", 8.0f, FontStyle.Regular);
                        parGraphics.DrawString(this.ledTxt, font, sbTxt, rctOutline, fmt);
                    }
                    sbBackground.Dispose();
                    sbTxt.Dispose();
                    lgbLed.Dispose();
                    if (lgbLedRight != null)
                    {
                        lgbLedRight.Dispose();
                    }
                }
            }
            catch { }
            finally
            {
            }
        }

        /// <summary>
        /// Set Color of Text inside Led, based on Background lightness
        /// </summary>
        /// <param name="parColor"></param>
        /// <returns></returns>
        private Color GetTxtColor(Color parColor)
        {
            Color clOut = Color.FromArgb(255, 255, 255);
            int iBrightness = 0;
            int iChkColor = 0;

            // Scores the color: red and green of 128 or more add 2 each, and blue of 128 or more
            // adds 1, for a total of 0 to 5.
            iChkColor = 255 - parColor.R;
            iBrightness += (iChkColor > 127) ? 0 : 2;

            iChkColor = 255 - parColor.G;
            iBrightness += (iChkColor > 127) ? 0 : 2;

            iChkColor = 255 - parColor.B;
            iBrightness += (iChkColor > 127) ? 0 : 1;

            // Scores 0 and 1 give white text, all others black. E.g. Blue (0,0,255) scores 1 and
            // gets white, Lime (0,255,0) scores 2 and gets black, and Gray (128,128,128) scores 5
            // and gets black.
            switch (iBrightness)
            {
                case 0:
                case 1:
                    clOut = Color.FromArgb(255, 255, 255);
                    break;
                case 2:
                case 4:
                default:
                    clOut = Color.FromArgb(0, 0, 0);
                    break;
            }
            return clOut;
        }

        /// <summary>
        /// Calculate new Color from an Existing by Alpha
        /// </summary>
        /// <param name="parColor">Existing Color</param>
        /// <param name="parAlpha">Alpha (100 = original, &gt;100 = brighter, &lt;100 = darker)</param>
        /// <returns></returns>
        public static Color CalculateColor(Color parColor, int parAlpha)
        {
            int iAlpha = 0;
            double dAlphaFloat = 0;
            Color clrUpdColor = parColor;
            double dBackground = 0;
            // Exactly 100 returns the input unchanged.
            if (parAlpha != 100)
            {
                iAlpha = Math.Min(parAlpha, 200);
                iAlpha = Math.Max(iAlpha, 0);
                // Example for parAlpha 60: iAlpha is 60, the offset is -0.4, and the factor
                // becomes 0.6 against a background of 0, so each channel is scaled to 0.6 of its
                // value. Inputs are first clamped to 0..200, so 250 acts like 200.
                dAlphaFloat = (((double)(iAlpha - 100)) / 100);
                if (dAlphaFloat > 100)
                {
                    dBackground = 255;
                    dAlphaFloat = 1 - dAlphaFloat;
                }
                else
                {
                    dBackground = 0;
                    dAlphaFloat = 1 + dAlphaFloat;
                }
                // The input's alpha channel is kept and only RGB is mixed; the byte casts truncate
                // fractions, e.g. 76.8 becomes 76.
                clrUpdColor = Color.FromArgb(parColor.A, (byte)MixColor(parColor.R, dBackground, dAlphaFloat), (byte)MixColor(parColor.G, dBackground, dAlphaFloat), (byte)MixColor(parColor.B, dBackground, dAlphaFloat));
            }
            return clrUpdColor;
        }

        /// <summary>
        /// mix fore and background color together
        /// </summary>
        /// <param name="parForeground"></param>
        /// <param name="parBackground"></param>
        /// <param name="parMixFactor"></param>
        /// <returns></returns>
        public static double MixColor(double parForeground, double parBackground, double parMixFactor)
        {
            double dblReturn = 0;
            // Linear blend: factor 0 gives the background, 1 the foreground, values between mix
            // them, and values above 1 push past the foreground. The result is clamped to 0..255,
            // so the byte casts in CalculateColor cannot wrap.
            dblReturn = parBackground + (parMixFactor * (parForeground - parBackground));
            dblReturn = Math.Min(dblReturn, 255);
            dblReturn = Math.Max(dblReturn, 0);
            return dblReturn;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns blinkTimer, which InitializeComponent creates with this container,
            // so disposing it releases the timer too.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            blinkTimer = new System.Windows.Forms.Timer(components);
            this.SuspendLayout();
            // 
            // blinkTimer
            // 
            blinkTimer.Interval = 400;
            blinkTimer.Tick += new EventHandler(BlinkTimerFct);
            // 
            // Led
            // 
            this.Name = "Led";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Enumeration for Led CheckState
        /// </summary>
        public enum CheckState
        {
            /// <summary>
            /// Unchecked
            /// </summary>
            Unchecked,
            /// <summary>
            /// Checked
            /// </summary>
            Checked,
            /// <summary>
            /// Indeterminate
            /// </summary>
            Indeterminate,
            /// <summary>
            /// Unknown
            /// </summary>
            Unknown
        }
        /// <summary>
        /// Starts as Unknown, but DlgState has not run yet, so the LED still shows the
        /// constructor's green until ChkState is assigned.
        /// </summary>
        private CheckState checkState = CheckState.Unknown;

        /// <summary>
        /// Propertie for Checkbox Status
        /// </summary>
        public CheckState ChkState
        {
            get
            {
                return checkState;
            }
            set
            {
                // Invoke runs DlgState on the UI thread and blocks the calling thread until it
                // returns.
                if (InvokeRequired)
                {
                    TypeDlgState dlgMethod = new TypeDlgState(DlgState);
                    Invoke(dlgMethod, new object[] { value });
                }
                else
                {
                    DlgState(value);
                }
            }
        }
        private delegate void TypeDlgState(CheckState state);
        private void DlgState(CheckState state)
        {
            checkState = state;
            // Checked, Unchecked and Unknown each fill the whole LED with one color; Indeterminate
            // splits it, with the checked color on the left and the unchecked color on the right.
            // Only colors change: State stays as it is, so these colors show only while On or lit
            // while blinking, and Off always draws gray.
            switch (checkState)
            {
                case CheckState.Checked:
                    ForeColor = colorChecked;
                    // Writes the field directly instead of using the RightSideColor setter; the
                    // single Invalidate at the end covers both changes.
                    rightSideColor = Color.Empty;
                    break;
                case CheckState.Unchecked:
                    ForeColor = colorUnchecked;
                    rightSideColor = Color.Empty;
                    break;
                case CheckState.Indeterminate:
                    ForeColor = colorChecked;
                    rightSideColor = colorUnchecked;
                    break;
                case CheckState.Unknown:
                    ForeColor = colorUnknown;
                    rightSideColor = Color.Empty;
                    break;
            }
            Invalidate();
        }

        /// <summary>
        /// Defaults: LightGray for unchecked, Blue for checked, Black for unknown.
        /// </summary>
        private Color colorUnchecked = Color.LightGray;
        private Color ColorUnchecked
        {
            get
            {
                return colorUnchecked;
            }
            set
            {
                colorUnchecked = value;
                // Reassigning the current state reruns the color mapping, so the new color shows
                // at once, marshaled like any ChkState write.
                ChkState = checkState;
            }
        }
        private Color colorChecked = Color.Blue;
        private Color ColorChecked
        {
            get
            {
                return colorChecked;
            }
            set
            {
                colorChecked = value;
                ChkState = checkState;
            }
        }
        private Color colorUnknown = Color.Black;
        private Color ColorUnknown
        {
            get
            {
                return colorUnknown;
            }
            set
            {
                colorUnknown = value;
                ChkState = checkState;
            }
        }



        /// <summary>
        /// Reads true only for Checked, so Indeterminate and Unknown read as false; writes produce
        /// only Checked or Unchecked.
        /// </summary>
        private bool CheckedSave
        {
            get
            {
                return checkState == CheckState.Checked;
            }
            set
            {
                if (InvokeRequired)
                {
                    TypeDlgChecked dlgMethod = new TypeDlgChecked(DlgChecked);
                    Invoke(dlgMethod, new object[] { value });
                }
                else
                {
                    DlgChecked(value);
                }
            }
        }
        private delegate void TypeDlgChecked(bool flag);
        private void DlgChecked(bool flag)
        {
            ChkState = flag ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>
        /// Set Checkbox by a bit in a value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="bit"></param>
        public void SetField(UInt32 value, Byte bit)
        {
            // Tests bit number bit of value. For UInt32, C# uses only the low five bits of a shift
            // count, so bit 32 tests bit 0. Example: value 5 (binary 101) with bit 2 gives 4, so
            // Checked; with bit 1 it gives 0, so Unchecked.
            if ((value & (((UInt32)1) << bit)) == 0)
            {
                CheckedSave = false;
            }
            else
            {
                CheckedSave = true;
            }
        }
        /// <summary>
        /// Get a Bit in a Value, according the Value of Checkbox
        /// </summary>
        /// <param name="value"></param>
        /// <param name="bit"></param>
        public void GetField(ref UInt32 value, Byte bit)
        {
            // Sets or clears only the chosen bit and leaves the others. E.g. value 0 with bit 3
            // while Checked becomes 8; Indeterminate and Unknown clear the bit like Unchecked.
            if (CheckedSave)
            {
                value |= ((UInt32)1) << bit;
            }
            else
            {
                value &= ~(((UInt32)1) << bit);
            }
        }

        /// <summary>
        /// Set Checkbox by Valuerange
        /// </summary>
        /// <param name="valueRange"></param>
        /// <param name="bit"></param>
        public void SetField(ValueRange valueRange, Byte bit)
        {
            // A bit set in both wertMax and wertMin gives Checked, a bit set only in wertMax gives
            // Indeterminate, and a bit clear in wertMax gives Unchecked whatever wertMin holds.
            // E.g. wertMin 1 and wertMax 3 give Checked for bit 0 and Indeterminate for bit 1. A
            // state not listed here leaves ChkState unchanged.
            switch (valueRange.State)
            {
                case ValueRange.TypeValueRangeState.Range:
                case ValueRange.TypeValueRangeState.Value:
                    if ((valueRange.wertMax & (((UInt32)1) << bit)) != 0)
                    {
                        if ((valueRange.wertMin & (((UInt32)1) << bit)) != 0)
                        {
                            ChkState = CheckState.Checked;
                        }
                        else
                        {
                            ChkState = CheckState.Indeterminate;
                        }
                    }
                    else
                    {
                        ChkState = CheckState.Unchecked;
                    }
                    break;
                case ValueRange.TypeValueRangeState.Clear:
                case ValueRange.TypeValueRangeState.Invalid:
                    ChkState = CheckState.Unknown;
                    break;
            }
        }

        /// <summary>
        /// Set Led by a Valuerange
        /// </summary>
        /// <param name="valueRange"></param>
        public void SetField(ValueRange valueRange)
        {
            // Ignores bits: any Range gives Indeterminate. A Value gives Unchecked only when
            // wertMin is 0 and Checked for any nonzero wertMin. Clear, Invalid and any other state
            // give Unknown.
            switch (valueRange.State)
            {
                case ValueRange.TypeValueRangeState.Range:
                    ChkState = CheckState.Indeterminate;
                    break;
                case ValueRange.TypeValueRangeState.Value:
                    if (valueRange.wertMin == 0)
                    {
                        ChkState = CheckState.Unchecked;
                    }
                    else
                    {
                        ChkState = CheckState.Checked;
                    }
                    break;
                case ValueRange.TypeValueRangeState.Invalid:
                default:
                    ChkState = CheckState.Unknown;
                    break;
            }
        }

    }
}
