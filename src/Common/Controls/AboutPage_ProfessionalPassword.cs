using System;
using System.Windows.Forms;

using DaliCommunication;
using Common.Forms;

namespace Common.Controls
{
	/// <summary>
	/// About page for the controller password. It shows whether the controller is protected; the
	/// request section checks an entered password on the controller (and keeps it for the session),
	/// the admin section sets or changes the password. Both go through the controller's own code
	/// commands, so the controller decides.
	/// </summary>
	public class AboutPage_ProfessionalPassword : AboutPage_Base
	{
		/// <summary>
		/// Write-only settings read in Load, so they must be set before the page loads.
		/// </summary>
		public bool ShowControllerPasswordAdmin
		{
			set { showControllerPasswordAdmin = value; }
		}

		public bool ShowControllerPasswordRequest
		{
			set { showControllerPasswordRequest = value; }
		}

		/// <summary>
		/// Without OelData or an online unit, CanSend is false and the dialogs' input is dropped.
		/// </summary>
		public Oel.OelData OelData
		{
			set { oelData = value; }
		}

		public string AppDataFolder
		{
			set { appDataFolder = value; }
		}

		public AccessRight CurrentAccessLevelProfessionalPassword
		{
			set { currentAccessLevelProfessionalPassword = value; }
		}

		public DaliUnit_Base ProfessionalPasswordDaliUnit
		{
			set { professionalPasswordDaliUnit = value; }
		}

		public AboutPage_ProfessionalPassword()
		{
			try
			{
				this.InitializeComponent();
			}
			catch
			{
			}
		}

		public override string GetTabText()
		{
			return Resource.GetString("IDS_PasswordController");
		}

		private void AboutPage_ProfessionalPassword_Load(object sender, EventArgs e)
		{
			try
			{
				this.groupBox_Request.Text = Resource.GetString("IDS_PasswordControllerEnter");
				this.button_Request.Text = Resource.GetString("IDS_Password");
				this.groupBox_Admin.Text = Resource.GetString("IDS_PasswordController");
				this.button_Admin.Text = Resource.GetString("IDS_PasswordControllerChange");
				this.groupBox_Request.Visible = this.showControllerPasswordRequest;
				this.groupBox_Admin.Visible = this.showControllerPasswordAdmin;
				this.RefreshState(string.Empty);
			}
			catch
			{
			}
		}

		private void button_Request_Click(object sender, EventArgs e)
		{
			try
			{
				PasswordForm frm = new PasswordForm();
				frm.PwdMode = PasswordForm.pwMode.Enter;
				// The dialog is shown before CanSend is checked, so with an offline unit the
				// entered password is discarded without a message.
				if (frm.ShowDialog(this) == DialogResult.OK && this.CanSend())
				{
					// Kept until the callback, which receives only a state and not the password.
					this.passwordPending = frm.Password;
					this.oelData.ConfigurationBinary.CheckCode(this.professionalPasswordDaliUnit.adapter, frm.Password, this.DlgCheckCode);
				}
			}
			catch
			{
			}
		}

		private void button_Admin_Click(object sender, EventArgs e)
		{
			try
			{
				PasswordForm frm = new PasswordForm();
				// Change mode is used when the unit is flagged as protected, New otherwise.
				frm.PwdMode = Global.data.unitIsPasswordProtected ? PasswordForm.pwMode.Change : PasswordForm.pwMode.New;
				if (frm.ShowDialog(this) == DialogResult.OK && this.CanSend())
				{
					this.passwordPending = frm.PasswordNew;
					// In New mode the old code is sent as an empty string.
					this.oelData.ConfigurationBinary.SetCode(this.professionalPasswordDaliUnit.adapter, frm.PwdMode == PasswordForm.pwMode.Change ? frm.Password : "", frm.PasswordNew, this.DlgSetCode);
				}
			}
			catch
			{
			}
		}

		private bool CanSend()
		{
			return (this.oelData != null) && (this.oelData.ConfigurationBinary != null) && (this.professionalPasswordDaliUnit != null) && this.professionalPasswordDaliUnit.IsOnline();
		}

		/// <summary>
		/// Code means the entered password is the controller's; it is kept for this session.
		/// </summary>
		private void DlgCheckCode(bool ok, TypeCodeState codeState, TypeConfigurationError error)
		{
			string msg;
			// ok false means no answer, which gives the timeout message; ok with any other state
			// means a wrong password.
			if (ok && codeState == TypeCodeState.Code)
			{
				Global.data.unitPassword = this.passwordPending;
				msg = Resource.GetString("IDS_OK");
			}
			else
			{
				Global.data.unitPassword = string.Empty;
				msg = Resource.GetString(ok ? "IDS_PasswordControllerInvalid" : "IDS_E_Timeout");
			}
			// Cleared on both paths so that no password outlives its request.
			this.passwordPending = string.Empty;
			this.RefreshState(msg);
		}

		/// <summary>
		/// Applies the result of SetCode. An empty new password counts as deletion: for example,
		/// PasswordNew "" sets unitIsPasswordProtected to false.
		/// </summary>
		private void DlgSetCode(bool ok, TypeCodeState codeState, TypeConfigurationError error)
		{
			string msg;
			if (ok && (codeState == TypeCodeState.Code || codeState == TypeCodeState.CodeChanged || codeState == TypeCodeState.NoCode))
			{
				Global.data.unitPassword = this.passwordPending;
				Global.data.unitIsPasswordProtected = (this.passwordPending.Length != 0);
				msg = Resource.GetString(this.passwordPending.Length != 0 ? "IDS_PasswordControllerSet" : "IDS_PasswordControllerDeleted");
			}
			else
			{
				// A failed set clears the stored password but leaves the protected flag as it was.
				Global.data.unitPassword = string.Empty;
				msg = Resource.GetString(ok ? "IDS_E_PasswordChange" : "IDS_E_Timeout");
			}
			this.passwordPending = string.Empty;
			this.RefreshState(msg);
		}

		/// <summary>
		/// Callbacks may arrive on another thread. BeginInvoke posts to the UI thread without
		/// blocking that thread, and a failure to post is swallowed.
		/// </summary>
		private void RefreshState(string parMessage)
		{
			if (base.InvokeRequired)
			{
				try
				{
					this.BeginInvoke(new Action<string>(this.RefreshState), parMessage);
				}
				catch
				{
				}
			}
			else
			{
				try
				{
					// The state follows the global flag, not the outcome of this page's last
					// request.
					this.label_State.Text = Resource.GetString(Global.data.unitIsPasswordProtected ? "IDS_PasswordStateSet" : "IDS_PasswordStateNotSet");
					this.label_Result.Text = parMessage;
				}
				catch
				{
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label_State = new Label();
			this.label_Result = new Label();
			this.groupBox_Request = new GroupBox();
			this.button_Request = new Button();
			this.groupBox_Admin = new GroupBox();
			this.button_Admin = new Button();
			this.groupBox_Request.SuspendLayout();
			this.groupBox_Admin.SuspendLayout();
			base.SuspendLayout();
			this.label_State.AutoSize = true;
			this.label_State.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label_State.Location = new System.Drawing.Point(28, 20);
			this.label_State.Name = "label_State";
			this.label_State.Size = new System.Drawing.Size(17, 13);
			this.label_State.TabIndex = 0;
			this.groupBox_Request.Controls.Add(this.button_Request);
			this.groupBox_Request.Location = new System.Drawing.Point(28, 50);
			this.groupBox_Request.Name = "groupBox_Request";
			this.groupBox_Request.Size = new System.Drawing.Size(440, 70);
			this.groupBox_Request.TabIndex = 1;
			this.groupBox_Request.TabStop = false;
			this.button_Request.Location = new System.Drawing.Point(15, 25);
			this.button_Request.Name = "button_Request";
			this.button_Request.Size = new System.Drawing.Size(200, 32);
			this.button_Request.TabIndex = 0;
			this.button_Request.UseVisualStyleBackColor = true;
			this.button_Request.Click += this.button_Request_Click;
			this.groupBox_Admin.Controls.Add(this.button_Admin);
			this.groupBox_Admin.Location = new System.Drawing.Point(28, 130);
			this.groupBox_Admin.Name = "groupBox_Admin";
			this.groupBox_Admin.Size = new System.Drawing.Size(440, 70);
			this.groupBox_Admin.TabIndex = 2;
			this.groupBox_Admin.TabStop = false;
			this.button_Admin.Location = new System.Drawing.Point(15, 25);
			this.button_Admin.Name = "button_Admin";
			this.button_Admin.Size = new System.Drawing.Size(200, 32);
			this.button_Admin.TabIndex = 0;
			this.button_Admin.UseVisualStyleBackColor = true;
			this.button_Admin.Click += this.button_Admin_Click;
			this.label_Result.AutoSize = true;
			this.label_Result.Location = new System.Drawing.Point(28, 215);
			this.label_Result.Name = "label_Result";
			this.label_Result.Size = new System.Drawing.Size(17, 13);
			this.label_Result.TabIndex = 3;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			base.Controls.Add(this.label_State);
			base.Controls.Add(this.groupBox_Request);
			base.Controls.Add(this.groupBox_Admin);
			base.Controls.Add(this.label_Result);
			base.Name = "AboutPage_ProfessionalPassword";
			base.Size = new System.Drawing.Size(690, 373);
			base.Load += this.AboutPage_ProfessionalPassword_Load;
			this.groupBox_Request.ResumeLayout(false);
			this.groupBox_Admin.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private bool showControllerPasswordAdmin = false;

		private bool showControllerPasswordRequest = false;

		private Oel.OelData oelData = null;

		private string appDataFolder = string.Empty;

		private AccessRight currentAccessLevelProfessionalPassword = AccessRight.None;

		private DaliUnit_Base professionalPasswordDaliUnit = null;

		/// <summary>
		/// Holds the sent password only between the request and its callback; otherwise it is
		/// empty.
		/// </summary>
		private string passwordPending = string.Empty;

		private System.ComponentModel.IContainer components = null;

		private Label label_State;

		private Label label_Result;

		private GroupBox groupBox_Request;

		private Button button_Request;

		private GroupBox groupBox_Admin;

		private Button button_Admin;
	}
}
