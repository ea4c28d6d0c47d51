using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// Text box of the service mode page (the password entry).
    /// </summary>
    public class TextBoxControl : TextBox
    {
        private bool enabledSave = false;

        public bool EnabledSave
        {
            get { return enabledSave; }
            set { enabledSave = value; }
        }
    }
}
