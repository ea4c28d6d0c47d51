/*
 * Declares the ValueChanged event of SliderEdit and its arguments, which carry the stored value
 * and the Don't change check state; CallValueChanged builds them from the control's current
 * fields.
 */
using System;
using System.Windows.Forms;

namespace NewLib.Controls
{
	public class SliderEditValueChangedEventArgs : EventArgs
	{
		public double sliderValue = 0.0;
		public CheckState dontChange = CheckState.Unchecked;

		public SliderEditValueChangedEventArgs(double parValue, CheckState parDontChange)
		{
			this.sliderValue = parValue;
			this.dontChange = parDontChange;
		}
	}

	/// <summary>
	/// Summary description for SliderEdit.
	/// </summary>
	public partial class SliderEdit : UserControl
	{
		public delegate void SliderEditValueChangedEventHandler(Object sender, SliderEditValueChangedEventArgs e);

		public event SliderEditValueChangedEventHandler ValueChanged;

		private void CallValueChanged()
		{
			try
			{
				// Skipped when nothing subscribes; any exception a handler throws is swallowed by
				// the empty catch.
				if (this.ValueChanged != null)
				{
					this.ValueChanged(this,
					new SliderEditValueChangedEventArgs(this.dataDouble, this.checkBox_DontChange.CheckState));
				}
			}
			catch
			{ ;}
		}
	}
}
