/*
 * Extends ComboBox with a TextValueChanged event raised when the user commits the text, either by
 * leaving the control or by pressing Enter. The event's sender argument is the current Text string
 * rather than the control, and any exception from a handler is swallowed.
 */
using System;
using System.Windows.Forms;

namespace NewLib.Controls
{
    // -----------------------------------------------------------------------------------------------------------------
    // enhanced combobox
    // - event on content changed
    //
    public class ComboBoxEx : ComboBox
    {
        //------------------------------------------------------------------------------------------------------------------
        // events
        //
        public event EventHandler TextValueChanged;
        protected override void OnLeave(EventArgs e)
        {
            try
            {
                // Raised before base.OnLeave, so these handlers run ahead of the control's own
                // Leave subscribers.
                CallTextValueChanged();
            }
            catch { }
            base.OnLeave(e);
        }

        protected override bool ProcessCmdKey(ref Message m, Keys k)
        {
            // 0x0100 is the Windows key-down message; returning true consumes Enter without
            // passing it to the base class.
            if (m.Msg == 0x0100 && k == Keys.Return)
            {
                // Handle the Enter key here,.
                CallTextValueChanged();
                return true;
            }
            return base.ProcessCmdKey(ref m, k);
        }

        private void CallTextValueChanged()
        {
            try
            {
                if (TextValueChanged != null)
                {
                    // This runs the event handling method on the 
                    // same thread that created the event
                    TextValueChanged(this.Text, new EventArgs());
                }
            }
            catch { }
        }

        
    }
}
