using System.Windows.Forms;

namespace Common.Controls
{
    public static class MessageBoxOnTop
    {
        public static DialogResult Show(string parText)
        {
            return Show(parText, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string parText, string parCaption)
        {
            return Show(parText, parCaption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string parText, string parCaption, MessageBoxButtons parButtons)
        {
            return Show(parText, parCaption, parButtons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string parText, string parCaption, MessageBoxButtons parButtons, MessageBoxIcon parIcon)
        {
            return Show(parText, parCaption, parButtons, parIcon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string parText, string parCaption, MessageBoxButtons parButtons, MessageBoxIcon parIcon, MessageBoxDefaultButton parDefaultButton)
        {
            // Create a host form that is a TopMost window which will be the 
            // parent of the MessageBox.
            Form topmostForm = new Form();

            // A 1×1 host window placed past the virtual screen's extent to serve as the owner of
            // the dialog.
            topmostForm.Size = new System.Drawing.Size(1, 1);
            topmostForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            System.Drawing.Rectangle rect = System.Windows.Forms.SystemInformation.VirtualScreen;
            topmostForm.Location = new System.Drawing.Point(rect.Bottom + 10, rect.Right + 10);
            // We do not want anyone to see our host form so we will set it to 
            // be virtually invisible
            topmostForm.Show();

            // Activate the form.
            topmostForm.Focus();
            topmostForm.BringToFront();
            // TopMost on the owner lets the owned message box appear above other windows.
            topmostForm.TopMost = true;

            DialogResult result = MessageBox.Show(topmostForm, parText, parCaption, parButtons, parIcon, parDefaultButton);

            // Runs after the modal dialog returns; the host form exists only for this one call.
            topmostForm.Dispose(); // Clean it up.

            return result;
        }
    }
}
