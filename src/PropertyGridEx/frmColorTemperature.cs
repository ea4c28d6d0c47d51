using System;
using System.Drawing;

namespace PropertyGridEx
{
    /// <summary>
    /// Drop-down editor of a colour temperature (kelvin): the level editor whose slider shows the colours
    /// of the range, with a number box between MinColorTemperature and MaxColorTemperature.
    /// </summary>
    public class frmColorTemperature : frmLevel
    {
        public frmColorTemperature() : base(2700, 6500)
        {
            this.Name = "frmColorTemperature";
            this.Title = "IDS_ColorTemperature";
            this.slider_Level.BarColorMode = NewLib.Controls.Slider.ColorMode.LinearColorBlend;
            this.slider_Level.BarEndColor = System.Drawing.Color.LightBlue;
            this.slider_Level.BarStartColor = System.Drawing.Color.Orange;
        }

        public double MinColorTemperature
        {
            get { return MinLevel; }
            set { MinLevel = value; }
        }

        public double MaxColorTemperature
        {
            get { return MaxLevel; }
            set { MaxLevel = value; }
        }

        /// <summary>
        /// The colour temperature, kept between MinColorTemperature and MaxColorTemperature and rounded to Decimals.
        /// </summary>
        public double ColorTemperature
        {
            get { return Level; }
            set { Level = value; }
        }

        protected override void ShowBar()
        {
            Color[] colors = null;
            float[] positions = null;
            NewLib.Controls.ColorTemperature2RGB.GetColorBlendArray((int)Math.Round(MinLevel, 0), (int)Math.Round(MaxLevel, 0), ref colors, ref positions);
            slider_Level.Colors = colors;
            slider_Level.Positions = positions;
        }
    }
}
