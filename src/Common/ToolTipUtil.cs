namespace Common
{
    using System;
    using System.Windows.Forms;
    
    // ------------------------------
    // ToolTipList1Entry
    // ------------------------------
    /// <summary>
    /// Immutable class. TxtIdFormat and Txt are only allowed to be readable.
    /// It holds two fields: string TxtIdFormat and string Txt.
    /// </summary>
    public class ToolTipList1Entry
    {
        /// <summary>
        /// Immutable, only allowed to be readable.
        /// String TxtIdFormat.
        /// </summary>
        public string TxtIdFormat
        {
            // The value comes only from the constructor and may be null if null was passed.
            get
            {
                return this.txtIdFormat;
            }
        }

        /// <summary>
        /// Immutable, only allowed to be readable.
        /// String Txt.
        /// </summary>
        public string Txt
        {
            get
            {
                return this.txt;
            }
        }

        private string txtIdFormat = string.Empty;
        private string txt = string.Empty;

        /// <summary>
        /// Create with given TxtIdFormat and Txt.
        /// </summary>
        /// <param name="parTxtIdFormat">parTxtIdFormat</param>
        /// <param name="parTxt">parTxt</param>
        public ToolTipList1Entry(string parTxtIdFormat, string parTxt)
        {
            // Nothing is validated here, so null or empty strings are stored as given.
            this.txtIdFormat = parTxtIdFormat;
            this.txt = parTxt;
        }
    }

    // ------------------------------
    // ToolTipUtil
    // ------------------------------
    /// <summary>
    /// This Util class simplifies setting up tool tips.
    /// </summary>
    public class ToolTipUtil
    {
        /// <summary>
        /// Set the tooltip of a windows.forms control.
        /// Tool tipp consists of a message, shown if the mouse moves over a control.
        /// A control could be a button, a list, a number input box, etc.
        /// </summary>
        /// <param name="parToolTip">The tooltip.</param>
        /// <param name="parControl">Control that gets the tooltip.</param>
        /// <param name="parDelay">Time the tooltip stays visible.</param>
        /// <param name="parOutput">This message is the tooltip.</param>
        public static void SetToolTip(ToolTip parToolTip, Control parControl, int parDelay, string parOutput)
        {
            // With a null control the call does nothing at all, and the tooltip keeps its previous
            // settings and texts.
            if (parControl != null)
            {
                // Delay values are in milliseconds. For example, 5000 keeps the tip visible for
                // five seconds.
                parToolTip.AutoPopDelay = parDelay;
                // A 20 ms initial and reshow delay makes the tip appear almost immediately.
                parToolTip.InitialDelay = 20;
                parToolTip.ReshowDelay = 20;
                // The tip is shown even when the owning form is not the active window.
                parToolTip.ShowAlways = true;
                // This clears any earlier text of this control only, so other controls sharing
                // this ToolTip keep their tips.
                parToolTip.SetToolTip(parControl, null);
                parToolTip.SetToolTip(parControl, parOutput);

                // This runs after SetToolTip, so it acts on a tooltip that already has its text
                // and delays set.
                Windows.SetTipDelay(parToolTip, parDelay);
            }
        }
    }
}
