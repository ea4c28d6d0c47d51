/*
 * Edits a color temperature in two linked text boxes, one in kelvin and one in mired, where mired
 * = 1000000 / kelvin (2500 K gives 400). Typing in either box converts to the other on each key
 * release. Leaving a box clamps the value to the min–max range and rewrites both boxes. Clear
 * blanks both boxes and sets a flag, so the next read of Colortemperatur or Mired restores the
 * default clamped to the range. UpdateText marshals the text refresh to the thread that owns the
 * controls.
 */
using System;
using System.Windows.Forms;
using Professional;

namespace Common.Controls
{
	/// <summary>
	/// Description of ColorControl.
	/// </summary>
	public partial class ColorControl : UserControl
	{
        /// <summary>
        /// Set in KeyDown and read in the following KeyPress of the same box, so any key other than
        /// a digit or Backspace is swallowed.
        /// </summary>
        bool nonNumberEntered = false;
		int defaultColortemperatur = 2500;
		int minColortemperatur = 2500;
		int maxColortemperatur = 6000;
		int colortemperatur = 2500;
		bool flagIsClear = false;

		private delegate void TypeDlgUpdate();
		
		public int DefaultColortemperatur
		{
			get { return defaultColortemperatur; }
			set { defaultColortemperatur = value; }
		}

		public int MinColortemperatur
		{
			get { return minColortemperatur; }
			set 
			{
				minColortemperatur = value;
				// Max is raised so it never falls below min, and the current value is pulled into
				// the new range through the setter, which also refreshes the boxes.
				if(maxColortemperatur < minColortemperatur) maxColortemperatur = minColortemperatur;
				if(colortemperatur < minColortemperatur) Colortemperatur = minColortemperatur;
			}
		}

		public int MaxColortemperatur
		{
			get { return maxColortemperatur; }
			set 
			{
				maxColortemperatur = value;
				if(minColortemperatur > maxColortemperatur) minColortemperatur = maxColortemperatur;
				if(colortemperatur > maxColortemperatur) Colortemperatur = maxColortemperatur; 
			}
		}

		/// <summary>
		/// Reading after Clear has side effects: the value is reset to the clamped default and both
		/// boxes are filled again.
		/// </summary>
		public int Colortemperatur
		{
			get
			{
				if(flagIsClear)
				{
					flagIsClear = false;
					colortemperatur = defaultColortemperatur;
					colortemperatur = colortemperatur < minColortemperatur ? minColortemperatur : colortemperatur > maxColortemperatur ? maxColortemperatur : colortemperatur;
					UpdateText();
				}
				
		        return colortemperatur;
			}
			
			set 
			{
				colortemperatur = value < minColortemperatur ? minColortemperatur : value > maxColortemperatur ? maxColortemperatur : value;
				UpdateText();
				flagIsClear = false;
			}
		}
		
		public int Mired
		{
			get
			{
				if(flagIsClear)
				{
					flagIsClear = false;
					colortemperatur = defaultColortemperatur;
					colortemperatur = colortemperatur < minColortemperatur ? minColortemperatur : colortemperatur > maxColortemperatur ? maxColortemperatur : colortemperatur;
					UpdateText();
				}
				
				colortemperatur = colortemperatur < minColortemperatur ? minColortemperatur : colortemperatur > maxColortemperatur ? maxColortemperatur : colortemperatur;
		        // Clamping first keeps the divisor at or above the minimum; with the default
		        // limits the result lies between 166 (6000 K) and 400 (2500 K).
		        return 1000000 / colortemperatur;
			}
			
			set 
			{
				// Mired input is limited to 1..1000000 before it is inverted, so the division
				// cannot be by zero; for example 250 mired gives 4000 K, which is then clamped to
				// the range.
				int val = value < 1 ? 1 : value > 1000000 ? 1000000 : value;
				val = 1000000 / val;
				Colortemperatur = val < minColortemperatur ? minColortemperatur : val > maxColortemperatur ? maxColortemperatur : val;
			}
		}

		public void Clear()
		{
			text_T.Text = string.Empty;
			text_Mired.Text = string.Empty;
			flagIsClear = true;
		}
		
		public ColorControl()
		{
			InitializeComponent();
		}

		void text_T_KeyDown(object sender, KeyEventArgs e)
		{
			nonNumberEntered = false;
			if(e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
				if(e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
					if(e.KeyCode != Keys.Back) 
						nonNumberEntered = true;
		}

		void text_T_KeyPress(object sender, KeyPressEventArgs e)
		{
			if(nonNumberEntered)
			{
				e.Handled = true;
			}
		}
		
		void Text_T_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// Unlike Leave, this stores the typed value without clamping. Parse failures, such
				// as an empty box, are ignored and leave both boxes unchanged.
				int val = int.Parse(text_T.Text);
				colortemperatur = val;
				if(colortemperatur != 0) text_Mired.Text = (1000000 / val).ToString();
				else text_Mired.Text = string.Empty;
			}
			catch
			{}
		}
		
		void text_T_Leave(object sender, EventArgs e)
		{
			try
			{
				int val = int.Parse(text_T.Text);
				colortemperatur = val < minColortemperatur ? minColortemperatur : val > maxColortemperatur ? maxColortemperatur : val;;
			}
			catch
			{
				// Text that does not parse falls back to the default value, which is not clamped
				// here.
				colortemperatur = defaultColortemperatur;
			}
			text_T.Text = colortemperatur.ToString();
			text_Mired.Text = (1000000/colortemperatur).ToString();
		}
		
		void text_Mired_KeyDown(object sender, KeyEventArgs e)
		{
			nonNumberEntered = false;
			if(e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
				if(e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
					if(e.KeyCode != Keys.Back) 
						nonNumberEntered = true;
		}

		void text_Mired_KeyPress(object sender, KeyPressEventArgs e)
		{
			if(nonNumberEntered)
			{
				e.Handled = true;
			}
		}
		
		void Text_Mired_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				int val = int.Parse(text_Mired.Text);
				if(val != 0) 
				{
					// For example, typing 200 mired shows 5000 K at once; a 0 blanks the kelvin
					// box instead of dividing.
					colortemperatur = (1000000 / val);
					text_T.Text = colortemperatur.ToString();
				}
				else text_T.Text = string.Empty;				
			}
			catch
			{}
		}
		
		void text_Mired_Leave(object sender, EventArgs e)
		{
			try
			{
				int val = int.Parse(text_Mired.Text);
				val = val < 1 ? 1 : val > 1000000 ? 1000000 : val;
				val = 1000000 / val;
				colortemperatur = val < minColortemperatur ? minColortemperatur : val > maxColortemperatur ? maxColortemperatur : val;;
			}
			catch
			{
				colortemperatur = defaultColortemperatur;
			}
			text_T.Text = colortemperatur.ToString();
			text_Mired.Text = (1000000/colortemperatur).ToString();
		}

		void UpdateText()
		{				
			// When called off the owning thread, Invoke runs DlgUpdate synchronously on the thread
			// that created the text boxes.
			if (text_T.InvokeRequired) 
			{ 
				TypeDlgUpdate d = new TypeDlgUpdate(DlgUpdate);
				this.Invoke(d, null); 
			} 
			else 
			{ 
				DlgUpdate(); 
			} 
		}
		
		void DlgUpdate()
		{
			text_T.Text = colortemperatur.ToString();
			text_Mired.Text = (1000000 / colortemperatur).ToString();
		}
	}
}
