using System.Windows.Forms;

namespace Common.Controls {
    /// <summary>
    /// CheckBox mit Behandlung der Mehrfachselektion
    /// </summary>
	public class CheckBoxField : System.Windows.Forms.CheckBox {
		/// <summary>
		/// Created in InitializeComponent and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public CheckBoxField() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Checked

		/// <summary>
		/// Kontrolle der Eigenschaft Checked vom Programmspeicher aus
		/// </summary>
		public bool CheckedSave
		{
			set
			{
				// Setting the property from a thread other than the one that created the handle
				// would raise a cross-thread exception, so the call goes through the UI thread.
				if (InvokeRequired)
				{
					TypeDlgChecked dlgChecked = new TypeDlgChecked(DlgChecked);
					// Invoke blocks the calling thread until the UI thread has run the setter, so
					// the value is in place when the call returns.
					Invoke(dlgChecked, new object[] { value });
				}
				else
					Checked = value;		
			}
			get {return Checked;}
		}

		/// <summary>
		/// Werte im Programmspeicher setzen
		/// </summary>
		/// <param name="flag">True: CheckBox aktiv, False: CheckBox nicht aktiv</param>
		private void DlgChecked(bool flag)
		{
			Checked = flag;
		}
		#endregion

		#region CheckState

		/// <summary>
		/// Kontrolle der Eigenschaft CheckState vom Programmspeicher aus
		/// </summary>
		public System.Windows.Forms.CheckState CheckStateSave
		{
			set
			{
				if (InvokeRequired)
				{
					TypeDlgCheckState dlgCheckState = new TypeDlgCheckState(DlgCheckState);
					Invoke(dlgCheckState, new object[] { value });
				}
				else
					CheckState = value;		
			}
			get {return CheckState;}
		}

		/// <summary>
		/// Werte im Programmspeicher setzen
		/// </summary>
		/// <param name="state">Zustand der CheckBox</param>
		private void DlgCheckState(System.Windows.Forms.CheckState state)
		{
			CheckState = state;
		}
		#endregion

		#region Enabled

		/// <summary>
		/// Kontrolle der Eigenschaft Enabled vom Programmspeicher aus
		/// </summary>
		public bool EnabledSave
		{
			set
			{
				if (InvokeRequired)
				{
					TypeDlgEnabled dlgEnabled = new TypeDlgEnabled(DlgEnabled);
					Invoke(dlgEnabled, new object[] { value });
				}
				else
					Enabled = value;		
			}
			get {return Enabled;}
		}

		/// <summary>
		/// Werte im Programmspeicher setzen
		/// </summary>
		/// <param name="flag">True: CheckBox aktiv, False: CheckBox nicht aktiv</param>
		private void DlgEnabled(bool flag)
		{
			Enabled = flag;
		}


		#endregion


		/// <summary>
		/// Die Checkbox auslesen
		/// </summary>
		/// <param name="value">Karteninhalt (R0..R2)</param>
		/// <param name="bit">Bit der Checkbox</param>
		public void SetEnabled(uint value, byte bit)
		{
			// 1 << bit is an int shift, so only the low five bits of bit count: bit 32 tests bit 0
			// again. Example: value 0x5, bit 2 gives 4, so the box is enabled.
			if ((value & (1 << bit)) == 0)
			{
				EnabledSave = false;
			}
			else
			{
				EnabledSave = true;
			}
		}

		/// <summary>
		/// Die Checkbox speichern
		/// </summary>
		/// <param name="value">Karteninhalt (R0..R2)</param>
		/// <param name="bit">Bit im Karteninhalt</param>
		public void GetEnabled(ref uint value, byte bit)
		{
			if (Enabled)
			{
				// Only the bit at position bit is changed, all other bits of value stay as they
				// were. Example: value 0x1, bit 3 gives 0x9.
				value = (value | (uint)(1<<bit));
			}
			else
			{
				// Clears just this bit. Example: value 0x9, bit 3 gives 0x1.
				value = (value & ~(uint)(1<<bit));
			}
		}

		/// <summary>
		/// the checkbox to read
		/// </summary>
    /// <param name="value">MEM-card (R0..R2)</param>
		/// <param name="bit">bit-checkbox</param>
		public void SetField(uint value, byte bit)
		{
			if ((value & (1 << bit)) == 0)
			{
				CheckedSave = false;
			}
			else
			{
				CheckedSave = true;
			}
		}

		/// <summary>
		/// the checkbox to save
		/// </summary>
    /// <param name="value">MEM-card (D0..D3)</param>
		/// <param name="bit">bit of card</param>
    public void GetField(ref uint value, byte bit) {
			if (Checked)
			{
				value = (value | (uint)(1<<bit));
			}
			else
			{
				value = (value & ~(uint)(1<<bit));
			}
		}

  /// <summary>
  /// The checkbox to read from a value range of several selected cards
  /// </summary>
  /// <param name="valueRange">MEM-card (D0..D3)</param>
  /// <param name="bit">bit-checkbox</param>
		public void SetField(ValueRange valueRange, byte bit)
		{
			// wertMax clear means the bit is clear on every selected card, so Unchecked. Set in
			// wertMax but clear in wertMin means the cards differ, shown as Indeterminate. Set in
			// both means every card has it, so Checked.
			if ((valueRange.wertMax & (1 << bit)) == 0)
			{
				CheckStateSave = CheckState.Unchecked;
			}
			else
			{
				if ((valueRange.wertMin & (1 << bit)) == 0)
				{
					CheckStateSave = CheckState.Indeterminate;
				}
				else
				{
					CheckStateSave = CheckState.Checked;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{	if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs also when disposing is false, so the base control always gets its cleanup.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		private delegate void TypeDlgChecked(bool flag);
		private delegate void TypeDlgCheckState(System.Windows.Forms.CheckState state);
		private delegate void TypeDlgEnabled(bool flag);

	}
}
