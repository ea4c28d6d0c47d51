/*
 * Shows one, two or three password fields chosen by PwdMode and lets the caller read Password and
 * PasswordNew after the dialog returns OK. PwdMode must be set before the form loads, because Load
 * uses it to set the titles, the caption and which fields are hidden. The OK click uses the same
 * mode to decide whether the new entries are compared. Cancel closes through its own DialogResult,
 * with no checks.
 */
using System;
using System.Windows.Forms;

namespace Common.Forms
{
    /// <summary>
    /// Controller password entry. Enter: one password. New: new password twice. Change: the
    /// current password and the new one twice. OK is taken only when both new entries are equal.
    /// </summary>
    public partial class PasswordForm : Form
    {
        public enum pwMode
        {
            Enter,
            New,
            Change
        }

        /// <summary>
        /// The controller keeps at most 15 characters (old and new code share one package).
        /// </summary>
        private const int PasswordLengthMax = 15;

        /// <summary>
        /// Defaults to Enter. Changing the mode after Load affects only the check in the OK click,
        /// not the titles or the hidden fields.
        /// </summary>
        private pwMode pwdMode = pwMode.Enter;

        public pwMode PwdMode
        {
            get { return pwdMode; }
            set { pwdMode = value; }
        }

        /// <summary>
        /// The entered password (Enter) or the current one (Change).
        /// </summary>
        public string Password
        {
            get { return passwordControl_Current.Password.Text; }
        }

        /// <summary>
        /// The new password (New, Change).
        /// </summary>
        public string PasswordNew
        {
            get { return passwordControl_New.Password.Text; }
        }

        public PasswordForm()
        {
            InitializeComponent();
            // MaxLength stops typing beyond the limit in every field, so the new and repeated
            // entries can never be longer than the controller keeps.
            passwordControl_Current.Password.MaxLength = PasswordLengthMax;
            passwordControl_New.Password.MaxLength = PasswordLengthMax;
            passwordControl_Repeat.Password.MaxLength = PasswordLengthMax;
        }

        private void PasswordForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Only Enter mode titles the first field as a plain password; New and Change title
                // it as the current one.
                passwordControl_Current.Title.Text = Resource.GetString(pwdMode == pwMode.Enter ? "IDS_Password" : "IDS_PasswordCurrent");
                passwordControl_New.Title.Text = Resource.GetString("IDS_PasswordNew");
                passwordControl_Repeat.Title.Text = Resource.GetString("IDS_PasswordNewRepeat");
                button_Ok.Text = Resource.GetString("IDS_OK");
                button_Cancel.Text = Resource.GetString("IDS_Cancel");
                label_Error.Text = string.Empty;

                switch (pwdMode)
                {
                    case pwMode.Enter:
                        Text = Resource.GetString("IDS_PasswordControllerEnter");
                        // Hidden fields docked at the top take no space, so the visible fields
                        // move up.
                        passwordControl_New.Visible = false;
                        passwordControl_Repeat.Visible = false;
                        break;
                    case pwMode.New:
                        Text = Resource.GetString("IDS_PasswordControllerNewEnter");
                        passwordControl_Current.Visible = false;
                        break;
                    case pwMode.Change:
                        Text = Resource.GetString("IDS_PasswordControllerChange");
                        break;
                }
            }
            catch { }
        }

        private void PasswordForm_Shown(object sender, EventArgs e)
        {
            // Focus is set in Shown because a control can only take focus once it is visible. This
            // puts the cursor in the current field for Enter and Change, and in the new field for
            // New.
            if (passwordControl_Current.Visible)
            {
                passwordControl_Current.Password.Focus();
            }
            else
            {
                passwordControl_New.Password.Focus();
            }
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // The comparison is exact string equality, so two empty entries pass. For example,
            // "abc" against "abd" shows the error and clears only the repeat field.
            if (pwdMode != pwMode.Enter && passwordControl_New.Password.Text != passwordControl_Repeat.Password.Text)
            {
                label_Error.Text = Resource.GetString("IDS_PasswordNotEqual");
                passwordControl_Repeat.Password.Clear();
                passwordControl_Repeat.Password.Focus();
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
