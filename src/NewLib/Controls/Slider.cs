/*
 * Draws and drives a range slider: SetValue keeps the value rounded and clamped, and both the
 * thumb position and the mouse hit come from one bar rectangle and the value's ratio within the
 * range, so drawing and input stay in step. Value raises ValueChanged only on an actual change,
 * while ValueNoEvent and range changes update silently. Mouse presses and drags, the wheel and the
 * keys all go through Value. A vertical slider reverses the drawing axis so its minimum sits at
 * the bottom.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace NewLib.Controls
{
    /// <summary>
    /// A painted slider: a rounded bar (a two-colour gradient or a colour blend) with a thumb that
    /// the mouse, the wheel and the keys move between Minimum and Maximum. A vertical slider has
    /// its minimum at the bottom.
    /// </summary>
    public class Slider : Control
    {
        public enum ColorMode
        {
            LinearBar,
            LinearColorBlend
        }

        public enum SliderType
        {
            Default
        }

        /// <summary>
        /// LinearBar paints BarStartColor to BarEndColor; LinearColorBlend uses Colors and
        /// Positions instead, but only while enabled and both arrays have the same length of at
        /// least two.
        /// </summary>
        private ColorMode barColorMode = ColorMode.LinearBar;
        private Color barStartColor = Color.White;
        private Color barEndColor = Color.Black;
        private Color[] colors = null;
        private float[] positions = null;
        private Size borderRoundRectSize = new Size(8, 8);
        private Size thumbRoundRectSize = new Size(8, 8);
        private SliderType thumbSlider = SliderType.Default;
        private int thumpSliderOverlap = -1;
        private Orientation orientation = Orientation.Horizontal;

        private double minimum = 0;
        private double maximum = 100;
        private double value = 0;
        private int decimals = 0;
        /// <summary>
        /// Unsigned, so a step is added or subtracted as a positive amount; SmallChange drives the
        /// arrow keys and the wheel, LargeChange PageUp and PageDown.
        /// </summary>
        private uint smallChange = 1;
        private uint largeChange = 5;

        /// <summary>
        /// Thumb thickness along the bar; the bar is inset by half of it at each end so the thumb's
        /// centre can reach both end points.
        /// </summary>
        private const int thumbLength = 10;
        private const int defaultOverlap = 3;

        public event EventHandler ValueChanged;

        public Slider()
        {
            // ResizeRedraw is needed because the bar and thumb geometry come from the control
            // size; the double-buffered user painting avoids flicker while dragging, and
            // Selectable lets the control take focus for keys.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
        }

        #region properties

        public ColorMode BarColorMode { get { return barColorMode; } set { barColorMode = value; Invalidate(); } }
        public Color BarStartColor { get { return barStartColor; } set { barStartColor = value; Invalidate(); } }
        public Color BarEndColor { get { return barEndColor; } set { barEndColor = value; Invalidate(); } }

        /// <summary>
        /// Colours and their positions (0..1, from the maximum end, as ColorTemperature2RGB.GetColorBlendArray
        /// gives them) of the LinearColorBlend bar.
        /// </summary>
        [Browsable(false)]
        public Color[] Colors { get { return colors; } set { colors = value; Invalidate(); } }
        [Browsable(false)]
        public float[] Positions { get { return positions; } set { positions = value; Invalidate(); } }

        public Size BorderRoundRectSize { get { return borderRoundRectSize; } set { borderRoundRectSize = value; Invalidate(); } }
        public Size ThumbRoundRectSize { get { return thumbRoundRectSize; } set { thumbRoundRectSize = value; Invalidate(); } }
        public SliderType ThumbSlider { get { return thumbSlider; } set { thumbSlider = value; Invalidate(); } }

        /// <summary>
        /// How far the thumb reaches past the bar on each side; -1 takes the default.
        /// </summary>
        public int ThumpSliderOverlap { get { return thumpSliderOverlap; } set { thumpSliderOverlap = value; Invalidate(); } }

        public Orientation Orientation { get { return orientation; } set { orientation = value; Invalidate(); } }

        /// <summary>
        /// Re-applies the current value so it is clamped to the new range without raising
        /// ValueChanged; e.g. value 80 with Maximum set to 50 gives 50 silently. While Minimum
        /// exceeds Maximum nothing is clamped, so set the bounds in an order that keeps them
        /// ordered.
        /// </summary>
        public double Minimum { get { return minimum; } set { minimum = value; ValueNoEvent = this.value; } }
        public double Maximum { get { return maximum; } set { maximum = value; ValueNoEvent = this.value; } }

        /// <summary>
        /// Value is rounded to this many decimals.
        /// </summary>
        public int Decimals { get { return decimals; } set { decimals = value; } }

        public uint SmallChange { get { return smallChange; } set { smallChange = value; } }
        public uint LargeChange { get { return largeChange; } set { largeChange = value; } }

        public double Value
        {
            get { return value; }
            set
            {
                // ValueChanged fires only when rounding and clamping leave a value different from
                // before.
                if (SetValue(value))
                {
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Sets the value like Value, without raising ValueChanged.
        /// </summary>
        [Browsable(false)]
        public double ValueNoEvent
        {
            get { return value; }
            set { SetValue(value); }
        }

        #endregion

        private bool SetValue(double parValue)
        {
            // Math.Round accepts only 0 to 15 digits, so decimals is clamped into that range
            // first; with decimals 1, 12.345 becomes 12.3.
            double newValue = Math.Round(parValue, Math.Max(0, Math.Min(15, decimals)));

            // With Minimum above Maximum the range is treated as unset and the rounded value is
            // kept unclamped.
            if (minimum <= maximum)
            {
                newValue = Math.Max(minimum, Math.Min(maximum, newValue));
            }

            bool changed = (newValue != value);
            value = newValue;
            if (changed)
            {
                Invalidate();
            }
            return changed;
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }

        #region geometry

        private int Overlap
        {
            get { return (thumpSliderOverlap < 0) ? defaultOverlap : thumpSliderOverlap; }
        }

        private bool IsVertical
        {
            get { return orientation == Orientation.Vertical; }
        }

        // the bar across its full length, inset by the overlap across its thickness
        private Rectangle BarRectangle
        {
            get
            {
                int overlap = Overlap;
                int half = thumbLength / 2;

                if (IsVertical)
                {
                    return new Rectangle(overlap, half, Math.Max(1, this.Width - (2 * overlap) - 1), Math.Max(1, this.Height - thumbLength - 1));
                }
                // The -1 keeps the right and bottom edges inside the client area for the outline,
                // and Math.Max keeps each side at least 1 so Ratio and ValueFromPoint never scale
                // by zero. Example: a 110 by 20 horizontal slider with overlap 3 gives the bar (5,
                // 3, 99, 13).
                return new Rectangle(half, overlap, Math.Max(1, this.Width - thumbLength - 1), Math.Max(1, this.Height - (2 * overlap) - 1));
            }
        }

        // 0..1 of the value within the range
        private double Ratio
        {
            get
            {
                double range = maximum - minimum;

                // An empty, reversed or non-finite range puts the thumb at the minimum end; a
                // value outside the range is pinned to 0 or 1.
                if ((range <= 0) || double.IsInfinity(range) || double.IsNaN(range))
                {
                    return 0;
                }
                return Math.Max(0, Math.Min(1, (value - minimum) / range));
            }
        }

        private Rectangle ThumbRectangle
        {
            get
            {
                Rectangle bar = BarRectangle;

                if (IsVertical)
                {
                    // Measured up from the bar's bottom, so ratio 0 puts the thumb's centre on the
                    // bottom end.
                    int y = bar.Bottom - (int)Math.Round(Ratio * bar.Height) - (thumbLength / 2);
                    return new Rectangle(0, y, this.Width - 1, thumbLength);
                }
                // Centred on the value's point: with the bar above and value 25 of 0..100, x = 5 +
                // round(24.75) - 5 = 25.
                int x = bar.Left + (int)Math.Round(Ratio * bar.Width) - (thumbLength / 2);
                return new Rectangle(x, 0, thumbLength, this.Height - 1);
            }
        }

        private double ValueFromPoint(Point parPoint)
        {
            Rectangle bar = BarRectangle;
            // The inverse of the thumb position: on the bar (5, 3, 99, 13), x 54 gives 49/99,
            // about 0.495, and so 49.49 in 0..100, which SetValue rounds to 49 at zero decimals.
            double ratio = IsVertical ? (double)(bar.Bottom - parPoint.Y) / bar.Height : (double)(parPoint.X - bar.Left) / bar.Width;

            // Points past either end give the minimum or maximum, so dragging beyond the bar holds
            // the end value.
            ratio = Math.Max(0, Math.Min(1, ratio));
            return minimum + (ratio * (maximum - minimum));
        }

        private static GraphicsPath RoundRect(Rectangle parRect, Size parRound)
        {
            GraphicsPath gp = new GraphicsPath();
            int w = Math.Min(parRound.Width, parRect.Width);
            int h = Math.Min(parRound.Height, parRect.Height);

            if ((w <= 0) || (h <= 0))
            {
                gp.AddRectangle(parRect);
            }
            else
            {
                // Four arcs clockwise from the top-left corner; each arc's box is w by h, so the
                // corner radius is half the configured size.
                gp.AddArc(parRect.Left, parRect.Top, w, h, 180, 90);
                gp.AddArc(parRect.Right - w, parRect.Top, w, h, 270, 90);
                gp.AddArc(parRect.Right - w, parRect.Bottom - h, w, h, 0, 90);
                gp.AddArc(parRect.Left, parRect.Bottom - h, w, h, 90, 90);
                gp.CloseFigure();
            }
            return gp;
        }

        #endregion

        #region paint

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle bar = BarRectangle;
            Rectangle thumb = ThumbRectangle;
            // A disabled slider uses fixed greys and, below, skips the colour blend.
            Color colMin = Enabled ? barStartColor : Color.Gainsboro;
            Color colMax = Enabled ? barEndColor : Color.DarkGray;

            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The bar path is both filled and outlined; its brush rectangle is one pixel larger
            // than the bar so the gradient does not wrap round at the edge pixels.
            using (GraphicsPath gpBar = RoundRect(bar, borderRoundRectSize))
            {
                // the minimum end is left, or at the bottom of a vertical slider
                using (LinearGradientBrush brush = IsVertical ? new LinearGradientBrush(Rectangle.Inflate(bar, 1, 1), colMax, colMin, LinearGradientMode.Vertical)
                    : new LinearGradientBrush(Rectangle.Inflate(bar, 1, 1), colMin, colMax, LinearGradientMode.Horizontal))
                {
                    if ((barColorMode == ColorMode.LinearColorBlend) && Enabled && (colors != null) && (positions != null) && (colors.Length > 1) && (colors.Length == positions.Length))
                    {
                        // GDI+ refuses a blend whose positions do not run ascending from 0 to 1;
                        // the exception is swallowed and the plain two-colour gradient is painted.
                        try
                        {
                            ColorBlend blend = new ColorBlend(colors.Length);
                            Color[] blendColors = (Color[])colors.Clone();
                            float[] blendPositions = (float[])positions.Clone();
                            // Positions count from the maximum end; the vertical brush runs from
                            // the top (maximum) down and takes them as given, while the horizontal
                            // brush runs from the minimum end, so both arrays are reversed and
                            // each position mirrored: {0, 0.4, 1} becomes {0, 0.6, 1}.
                            if (!IsVertical)
                            {
                                Array.Reverse(blendColors);
                                Array.Reverse(blendPositions);
                                for (int i = 0; i < blendPositions.Length; i++)
                                {
                                    blendPositions[i] = 1f - blendPositions[i];
                                }
                            }
                            blend.Colors = blendColors;
                            blend.Positions = blendPositions;
                            brush.InterpolationColors = blend;
                        }
                        catch { }
                    }
                    e.Graphics.FillPath(brush, gpBar);
                }
                using (Pen pen = new Pen(Color.DimGray))
                {
                    e.Graphics.DrawPath(pen, gpBar);
                }
            }

            using (GraphicsPath gpThumb = RoundRect(thumb, thumbRoundRectSize))
            {
                // The thumb's gradient runs along its long side: across a vertical slider at 0
                // degrees, down a horizontal one at 90.
                using (LinearGradientBrush brush = new LinearGradientBrush(Rectangle.Inflate(thumb, 1, 1), Color.White, Enabled ? Color.Silver : Color.Gainsboro, IsVertical ? 0f : 90f))
                {
                    e.Graphics.FillPath(brush, gpThumb);
                }
                // A black outline marks focus, which is why the focus handlers repaint.
                using (Pen pen = new Pen(Focused ? Color.Black : Color.Gray))
                {
                    e.Graphics.DrawPath(pen, gpThumb);
                }
            }
        }

        #endregion

        #region mouse and keys

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // Taking focus on click makes the keys act on this slider next; the value jumps to
                // the clicked point.
                Focus();
                Value = ValueFromPoint(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                Value = ValueFromPoint(e.Location);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Each wheel event moves one SmallChange whatever the size of Delta.
            Value = value + ((e.Delta > 0) ? (double)smallChange : -(double)smallChange);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Arrow keys are otherwise taken for focus navigation; declaring them input keys
            // delivers them to OnKeyDown.
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                // Up and Right both increase whatever the orientation; every step goes through
                // Value, so it is clamped and raises ValueChanged when it changes.
                case Keys.Up:
                case Keys.Right:
                    Value = value + smallChange;
                    break;
                case Keys.Down:
                case Keys.Left:
                    Value = value - smallChange;
                    break;
                case Keys.PageUp:
                    Value = value + largeChange;
                    break;
                case Keys.PageDown:
                    Value = value - largeChange;
                    break;
                case Keys.Home:
                    Value = minimum;
                    break;
                case Keys.End:
                    Value = maximum;
                    break;
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        #endregion
    }
}
