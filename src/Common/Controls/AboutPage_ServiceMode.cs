/*
 * Shows a service-mode page in the About dialog, where a password can be typed and the current
 * access level is displayed. On load it fills its labels, hooks Alt+S on the parent tab control if
 * there is one, and then removes itself, so the page starts hidden. Alt+S adds the page if it is
 * absent and removes it if present, logging each change. Typed text is copied into
 * PasswordServiceMode, while the access level is set from outside.
 */
using System;
using System.Windows.Forms;

namespace Common.Controls
{
	public class AboutPage_ServiceMode : AboutPage_Base
	{
		public string PasswordServiceMode
		{
			get
			{
				return this.passwordServiceMode;
			}
		}

		/// <summary>
		/// Write-only; the labels show a new value only after RefreshServiceModeData runs, for
		/// example when Alt+S opens the page.
		/// </summary>
		public AccessRight CurrentAccessLevelServiceMode
		{
			set
			{
				this.currentAccessLevelServiceMode = value;
			}
		}

		public AboutPage_ServiceMode()
		{
			try
			{
				this.InitializeComponent();
			}
			catch
			{
			}
		}

		private void AboutPage_ServiceMode_Load(object sender, EventArgs e)
		{
			try
			{
				this.RefreshServiceModeData();
				if (base.TabCtrl != null)
				{
					base.TabCtrl.KeyDown += this.tabControl_Info_KeyDown;
				}
				base.RemovePage();
			}
			catch
			{
			}
		}

		private void textBox_Password_TextChanged(object sender, EventArgs e)
		{
			try
			{
				this.passwordServiceMode = this.textBox_Password.Text;
			}
			catch
			{
			}
		}

		private void tabControl_Info_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// Modifiers must be exactly Alt, so Ctrl+Alt+S does not toggle the page.
				if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.S)
				{
					if (!base.ContainsPage())
					{
						base.AddPage();
						this.Text = this.GetTabText();
						base.SelectPage();
						this.RefreshServiceModeData();
						try
						{
							ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Open service page", "");
						}
						catch
						{
						}
					}
					else
					{
						base.RemovePage();
						try
						{
							ProtocolCenter.Add(Common.Interfaces.LogbookTypes.RaiseCategory.INFO, Common.Interfaces.LogbookTypes.Logging.FILE, "Close service page", "");
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
		}

		private void tabPageService_Enter(object sender, EventArgs e)
		{
			try
			{
				// set only once: on Mono setting it raises Enter again
				if (this.ActiveControl != this.textBox_Password)
				{
					this.ActiveControl = this.textBox_Password;
				}
			}
			catch
			{
			}
		}

		public override string GetTabText()
		{
			return Resource.GetString("IDS_ServiceMode");
		}

		public void RefreshServiceModeData()
		{
			if (base.InvokeRequired)
			{
				try
				{
					// Invoke blocks until the UI thread has run the update; any failure, such as a
					// missing window handle, is swallowed and the refresh is skipped.
					this.Invoke(new AboutPage_ServiceMode.TypeDlgServiceModeData(this.DlgServiceModeData), null);
				}
				catch
				{
				}
			}
			else
			{
				this.DlgServiceModeData();
			}
		}

		private void DlgServiceModeData()
		{
			try
			{
				string text = string.Empty;
				// With None the text stays empty and both access-level labels are hidden; any
				// other value shows its enum name.
				if (this.currentAccessLevelServiceMode != AccessRight.None)
				{
					text = this.currentAccessLevelServiceMode.ToString();
				}
				this.label_Password.Text = Resource.GetString("IDS_Password");
				this.label_Password.Visible = true;
				this.label_AccessLevel.Text = text;
				this.label_AccessLevel.Visible = (text.Length != 0);
				this.label_AccessLevelTitle.Text = Resource.GetString("IDS_ActualAccessLevel");
				this.label_AccessLevelTitle.Visible = (text.Length != 0);
			}
			catch
			{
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
			this.label_AccessLevel = new Label();
			this.label_AccessLevelTitle = new Label();
			this.label_Password = new Label();
			this.textBox_Password = new TextBoxControl();
			base.SuspendLayout();
			this.label_AccessLevel.AutoSize = true;
			this.label_AccessLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label_AccessLevel.ForeColor = System.Drawing.Color.Black;
			this.label_AccessLevel.Location = new System.Drawing.Point(201, 68);
			this.label_AccessLevel.Name = "label_AccessLevel";
			this.label_AccessLevel.Size = new System.Drawing.Size(17, 13);
			this.label_AccessLevel.TabIndex = 8;
			this.label_AccessLevel.Text = "xx";
			this.label_AccessLevelTitle.AutoSize = true;
			this.label_AccessLevelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label_AccessLevelTitle.ForeColor = System.Drawing.Color.Black;
			this.label_AccessLevelTitle.Location = new System.Drawing.Point(28, 68);
			this.label_AccessLevelTitle.Name = "label_AccessLevelTitle";
			this.label_AccessLevelTitle.Size = new System.Drawing.Size(123, 13);
			this.label_AccessLevelTitle.TabIndex = 7;
			this.label_AccessLevelTitle.Text = "Current access level";
			this.label_Password.AutoSize = true;
			this.label_Password.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label_Password.ForeColor = System.Drawing.Color.Black;
			this.label_Password.Location = new System.Drawing.Point(28, 33);
			this.label_Password.Name = "label_Password";
			this.label_Password.Size = new System.Drawing.Size(61, 13);
			this.label_Password.TabIndex = 6;
			this.label_Password.Text = "Password";
			this.textBox_Password.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.textBox_Password.EnabledSave = true;
			this.textBox_Password.Location = new System.Drawing.Point(204, 30);
			this.textBox_Password.Name = "textBox_Password";
			this.textBox_Password.PasswordChar = '*';
			this.textBox_Password.Size = new System.Drawing.Size(266, 20);
			this.textBox_Password.TabIndex = 5;
			this.textBox_Password.TextChanged += this.textBox_Password_TextChanged;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			base.Controls.Add(this.label_AccessLevel);
			base.Controls.Add(this.label_AccessLevelTitle);
			base.Controls.Add(this.label_Password);
			base.Controls.Add(this.textBox_Password);
			base.Name = "AboutPage_ServiceMode";
			base.Size = new System.Drawing.Size(690, 373);
			base.Load += this.AboutPage_ServiceMode_Load;
			base.Enter += this.tabPageService_Enter;
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Holds the raw typed text unchanged; empty until the first TextChanged.
		/// </summary>
		private string passwordServiceMode = string.Empty;

		private AccessRight currentAccessLevelServiceMode = AccessRight.None;

		private System.ComponentModel.IContainer components = null;

		private Label label_AccessLevel;

		private Label label_AccessLevelTitle;

		private Label label_Password;

		private TextBoxControl textBox_Password;

		private delegate void TypeDlgServiceModeData();
	}
}
