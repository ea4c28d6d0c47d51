using System;
using System.Windows.Forms;

namespace Common.Controls
{
    /// <summary>
    /// A text box that reports a committed edit: on Enter or when the box is left with a changed
    /// text, ValueChanged is raised with the new text (a string) as sender.
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private string textAtEnter = string.Empty;

        public event EventHandler ValueChanged;

        protected override void OnEnter(EventArgs e)
        {
            textAtEnter = this.Text;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Commit();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                Commit();
            }
        }

        private void Commit()
        {
            if (this.Text != textAtEnter)
            {
                textAtEnter = this.Text;
                if (ValueChanged != null)
                {
                    ValueChanged(this.Text, EventArgs.Empty);
                }
            }
        }
    }
}
