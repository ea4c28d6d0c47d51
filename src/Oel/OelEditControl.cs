/*
 * Provides a text-editing user control for OEL source, built from an Edit control and a read-only
 * line-number TextBox in a split container with a fixed splitter. File loading and saving use
 * plain text, either directly or through file dialogs, and compiling is passed straight on to the
 * Edit control. The line numbers are rebuilt from the visible character range on text change,
 * scroll, resize and font change. A static flag suppresses that rebuild while ProcessAllLines
 * runs, and the rebuild then happens once at the end.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Oel
{
	public class OelEditControl : System.Windows.Forms.UserControl
	{
		public Edit	syntaxEdit;
		private System.Windows.Forms.TextBox lineNumber;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Being static, this flag is shared by every instance, so one control's ProcessAllLines
		/// pauses line-number updates in all of them.
		/// </summary>
		static bool m_ProcressAllLines = false;

		public OelEditControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		public string[] OelSourceText
		{
			get { return syntaxEdit.OelSourceText; }
			set { syntaxEdit.OelSourceText = value; }
		}

		public void LoadFile( string parPath)
		{
			// After loading, ProcessAllLines reprocesses the whole text and then refreshes the
			// line numbers.
			syntaxEdit.LoadFile( parPath, RichTextBoxStreamType.PlainText );
			ProcessAllLines();
		}

		public string SaveFileDlg( string parPath)
		{
			SaveFileDialog sd = new SaveFileDialog();

			sd.DefaultExt = "*.txt";
			sd.Filter = "TXT Files|*.txt";
			sd.FileName = parPath;
			if (sd.ShowDialog() == DialogResult.OK && sd.FileName.Length > 0)
			{
				SaveFile(sd.FileName);
			}
			// The dialog's FileName is returned whether or not a save happened.
			return sd.FileName;
		}

		public string LoadFileDlg( string parPath)
		{
			OpenFileDialog ld = new OpenFileDialog();
			ld.DefaultExt = "*.txt";
			ld.Filter = "TXT Files|*.txt";
			ld.FileName = parPath;
			if (ld.ShowDialog() == DialogResult.OK && ld.FileName.Length > 0)
			{
				LoadFile(ld.FileName);
			}
			return ld.FileName;
		}

		public bool Mofified()
		{
			return syntaxEdit.Modified;
		}

		public void SaveFile( string parPath)
		{
			syntaxEdit.SaveFile( parPath, RichTextBoxStreamType.PlainText );
		}

		public bool Compile( OelData parOelData, ref string eventLst, ref string output, ref string dump, OEL_Mode parMode, int parMaxVolatileVariableCount, int parPersitentVariableCount, int parEventListCount, int parMaxStepCount )
		{
			// The ref strings eventLst, output and dump are filled by Edit.Compile.
			return syntaxEdit.Compile( parOelData, ref eventLst, ref output, ref dump, parMode, parMaxVolatileVariableCount, parPersitentVariableCount, parEventListCount, parMaxStepCount);
		}

		public void ProcessAllLines()
		{
			try
			{
				// While this flag is set, updateLineNumber does nothing, so TextChanged events
				// raised during processing skip the rebuild. The finally block clears the flag and
				// refreshes once, even if processing throws; the exception itself is swallowed.
				m_ProcressAllLines = true;
				syntaxEdit.ProcessAllLines();
			}
			catch
			{
				// catches all exceptions
			}
			finally
			{
				m_ProcressAllLines = false;
				updateLineNumber();
			}
		}

		/// <summary>
		/// Updates the line numbers for the currently visible text.
		/// </summary>
		private void updateLineNumber()
		{
			try
			{
				if (m_ProcressAllLines == false)
				{
					// The top-left point gives the first visible line and the client area's
					// bottom-right corner gives the last. Lines are zero-based, so the text shows
					// i+1.
					Point pos = new Point(0,0);
					int firstIndex = syntaxEdit.GetCharIndexFromPosition(pos);
					int firstLine = syntaxEdit.GetLineFromCharIndex(firstIndex);

					pos.X = ClientRectangle.Width;
					pos.Y = ClientRectangle.Height;
					int lastIndex = syntaxEdit.GetCharIndexFromPosition(pos);
					int lastLine = syntaxEdit.GetLineFromCharIndex(lastIndex);

					pos = syntaxEdit.GetPositionFromCharIndex(lastIndex);

					lineNumber.Text = "";

					// The loop runs one line past lastLine to cover a partly visible row; for
					// example, firstLine 10 and lastLine 29 produce the numbers 11 to 31.
					for (int i=firstLine; i<=lastLine+1; i++)
					{
						lineNumber.Text += (i+1) + System.Environment.NewLine;
					}
				}
			}
			catch
			{
				// catches all exceptions
			}
		}
		/// <summary>
		/// Handles the TextChanged event of the syntaxEdit control.
		/// It updates the line numbers.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void syntaxEdit_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// update the line numbers
				updateLineNumber();
			}
			catch
			{
				// do nothing
			}
		}



		/// <summary>
		/// Makes the line numbers scroll along. Also updates the line numbers.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void syntaxEdit_VScroll(object sender, System.EventArgs e)
		{
			// Workaround to fix a bug in the RichTextBox - Just move the text a bit and the bug is corrected
			// The result of this is that the current line is always in the middle though
			int firstCharPosInLine = syntaxEdit.GetPositionFromCharIndex(0).Y % (syntaxEdit.Font.Height + 1);
			// The offset is the Y of character 0 modulo the line height plus one, and it shifts
			// the number column to match partial lines. For example, a Font.Height of 15 with Y at
			// -40 gives -40 % 16 = -8, which moves the column up 8 px.
			lineNumber.Location = new Point(0, firstCharPosInLine);

			// update the line numbers
			updateLineNumber();
		}

		//--------------------------------------------------------------
		private void syntaxEdit_Resize(object sender, EventArgs e)
		{	// from syntaxEdit
			// The VScroll handler ignores its arguments, so it is reused here with nulls to
			// realign the column and refresh the numbers.
			syntaxEdit_VScroll(null, null);
		}

		//--------------------------------------------------------------
		private void syntaxEdit_FontChanged(object sender, EventArgs e)
		{	// make sure we update lines when we change the font
			// A font change alters line height, so the numbers are rebuilt first and the column is
			// then realigned through the VScroll handler.
			updateLineNumber();

			// and move it if necessary
			syntaxEdit_VScroll(null, null);
		}


		//--------------------------------------------------------------
		private void syntaxEdit_Enter(object sender, EventArgs e)
		{
		}
		//--------------------------------------------------------------

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		//--------------------------------------------------------------
		/// <summary>
		/// Required method for Designer support - do not modify
		/// </summary>
		private void InitializeComponent()
		{
			this.lineNumber = new System.Windows.Forms.TextBox();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.syntaxEdit = new Oel.Edit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();
			//
			// lineNumber
			//
			this.lineNumber.BackColor = System.Drawing.SystemColors.Control;
			this.lineNumber.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lineNumber.Dock = System.Windows.Forms.DockStyle.Left;
			this.lineNumber.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
			this.lineNumber.ForeColor = System.Drawing.Color.Gray;
			this.lineNumber.Location = new System.Drawing.Point(0, 0);
			this.lineNumber.Multiline = true;
			this.lineNumber.Name = "lineNumber";
			this.lineNumber.ReadOnly = true;
			this.lineNumber.Size = new System.Drawing.Size(37, 267);
			this.lineNumber.TabIndex = 1;
			this.lineNumber.Text = "1";
			this.lineNumber.WordWrap = false;
			//
			// splitContainer
			//
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer.IsSplitterFixed = true;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			//
			// splitContainer.Panel1
			//
			this.splitContainer.Panel1.Controls.Add(this.lineNumber);
			//
			// splitContainer.Panel2
			//
			this.splitContainer.Panel2.Controls.Add(this.syntaxEdit);
			this.splitContainer.Size = new System.Drawing.Size(403, 267);
			this.splitContainer.SplitterDistance = 41;
			this.splitContainer.SplitterWidth = 1;
			this.splitContainer.TabIndex = 2;
			this.splitContainer.Text = "splitContainer";
			//
			// syntaxEdit
			//
			this.syntaxEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.syntaxEdit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.syntaxEdit.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (238)));
			this.syntaxEdit.Location = new System.Drawing.Point(0, 0);
			this.syntaxEdit.Name = "syntaxEdit";
			this.syntaxEdit.Size = new System.Drawing.Size(361, 267);
			this.syntaxEdit.TabIndex = 0;
			this.syntaxEdit.Text = "";
			this.syntaxEdit.WordWrap = false;
			this.syntaxEdit.VScroll += new System.EventHandler(this.syntaxEdit_VScroll);
			this.syntaxEdit.Resize += new System.EventHandler(this.syntaxEdit_Resize);
			this.syntaxEdit.FontChanged += new System.EventHandler(this.syntaxEdit_FontChanged);
			this.syntaxEdit.Enter += new System.EventHandler(this.syntaxEdit_Enter);
			this.syntaxEdit.TextChanged += new System.EventHandler(this.syntaxEdit_TextChanged);
			//
			// OelEditControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Name = "OelEditControl";
			this.Size = new System.Drawing.Size(403, 267);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel1.PerformLayout();
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
