/*
 * Wraps an owner-drawn drop-down list so a user can pick or type a byte that maps through a
 * byte-to-double dictionary, shown either as the raw byte (Decimal mode) or as the mapped number
 * plus a unit suffix (Dictionary mode). Setters, SetValueRange and Clear change the value and
 * state, then call UpdateText, which redraws the combo box and label1 on the UI thread and records
 * the shown text in lastText. Keyboard, mouse, focus-loss, selection and context-menu events call
 * ParseText, which turns the edited text back into a byte clamped to MinWert..MaxWert, or
 * DefaultWert when nothing matches. UpdateMenu must run after the dictionary is filled or the mode
 * changes, because the list items are strings in the current mode's format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Common.Controls {
	[Serializable()]
	public class ComboBoxByteDictionaryControl : UserControl {
		public delegate void ValueSelected(string value);
		public event ValueSelected OnValueSelected;
		/// <summary>
		/// Selected by the two context-menu items; it decides how ParseText reads text and how
		/// DlgUpdateText and UpdateMenu format it.
		/// </summary>
		public enum TypeInputMode : uint {
			Decimal = 1,
			Dictonary,
		}
		/// <summary>
		/// Each state has its own case in DlgUpdateText; Range shows valueRange's bounds, while
		/// Clear, Invalid and MultiPort show no number.
		/// </summary>
		public enum TypeState {
			Clear,
			Invalid,
			MultiPort,
			Range,
			Value,
		}

		/// <summary>
		/// Set in KeyDown and read in KeyPress, so a key rejected in KeyDown has its character
		/// discarded.
		/// </summary>
		bool invalidKey = false;
		/// <summary>
		/// Marks that typing happened, so the next mouse press commits the text through ParseText.
		/// </summary>
		bool keyHit = false;
		/// <summary>
		/// Only checked in the Clear and Invalid states: true keeps the box enabled with the normal
		/// colour, false greys it out with ClearTextBackColor and disables it.
		/// </summary>
		public bool inputValid = false;
		/// <summary>
		/// Key is the stored byte and value is the number shown for it; ParseText looks up keys in
		/// Decimal mode and values in Dictionary mode.
		/// </summary>
		public Dictionary<byte, double> dictionary = new Dictionary<byte, double>();
		ValueRange valueRange = null;
		TypeState state = TypeState.Clear;
		/// <summary>
		/// Text last written by DlgUpdateText; ParseText skips its work while the box still shows
		/// exactly this text.
		/// </summary>
		String lastText = string.Empty;

		#region Getter/Setter
		public StringAlignment TextAlignment{
			get{return textAlignment;}
			// Only label1 follows the alignment here; drawn list items read textAlignment in
			// comboBox_DrawItem.
			set{
				textAlignment = value;
				switch(textAlignment){
				case StringAlignment.Center:
					label1.TextAlign=ContentAlignment.MiddleCenter;break;
				case StringAlignment.Near:
					label1.TextAlign=ContentAlignment.MiddleLeft;break;
				case StringAlignment.Far:
					label1.TextAlign=ContentAlignment.MiddleRight;break;
				}
			}
		}

		StringAlignment textAlignment = StringAlignment.Center;
		[Browsable(false)]
		public Color TextBackColor{
			get{return textBackColor;}
			set{
				textBackColor = value;
				// A ComboBox throws when given a transparent BackColor, so the catch walks up the
				// parents to the first non-transparent ancestor and uses its colour. If every
				// ancestor is transparent, the combo box keeps its old colour.
				try{
					comboBox.BackColor = value;
				}catch{
					Control c = this;
					while(c!=null && c.BackColor==Color.Transparent){
						c = c.Parent;
					}
					if(null!=c){
						comboBox.BackColor = c.BackColor;
					}
				}
				label1.BackColor = value;
				label2.BackColor = value;
			}
		}
		Color textBackColor = Color.White;

		[Browsable(false)]
		public Color ClearTextBackColor{
			get{return clearTextBackColor;}
			set{clearTextBackColor = value;}
		}
		Color clearTextBackColor = Color.DarkGray;

		[Browsable(false)]
		public Color InvalidTextBackColor{
			get{return invalidTextBackColor;}
			set{invalidTextBackColor = value;}
		}
		Color invalidTextBackColor = Color.LightBlue;

		[Browsable(false)]
		public Boolean ReadOnly{
			get{return readOnly;}
			set{readOnly=value;}
		}
		Boolean readOnly = false;

		[Browsable(false)]
		public String MenueItemDictonaryText{
			get{return menuItemDictionary.Text;}
			set{menuItemDictionary.Text=value;}
		}
		
		String unitText = string.Empty;
		[Browsable(false)]
		public String UnitText{
			get{return unitText;}
			set{unitText=value;}
		}
		Byte wert = 0;
		Byte defaultWert = 0;
		Byte minWert = 0;
		Byte maxWert = 255;

		[Browsable(false)]
		public Byte Wert{
			// Reading has a side effect: in Clear, Invalid or MultiPort the control switches to
			// Value with DefaultWert and redraws, so even a getter call makes the box show a
			// number.
			get{
				if(state==TypeState.Clear || state==TypeState.Invalid || state==TypeState.MultiPort){
					state=TypeState.Value;
					wert=defaultWert;
					UpdateText();
				}
				return wert;
			}
			set{
				state=TypeState.Value;
				wert=value;
				if(wert>maxWert)wert=maxWert;
				if(wert<minWert)wert=minWert;
				UpdateText();
			}
		}
		[Browsable(false)]
		public Byte DefaultWert{
			get{return defaultWert;}
			// Clamped only against the bounds in force now; a later MinWert or MaxWert change does
			// not re-clamp it. With bounds 10..50, setting 60 stores 50.
			set{defaultWert=value<minWert?minWert:value>maxWert?maxWert:value;}
		}
		[Browsable(false)]
		public Byte MinWert{
			get{return minWert;}
			// Raising the minimum above the maximum drags the maximum up. For example, with 0..10
			// and a value of 5, setting 20 gives 20..20, and the Wert setter moves the value to 20
			// and switches the state to Value.
			set{
				minWert=value;
				if(maxWert<minWert){
					maxWert=minWert;
				}
				if(wert<minWert){
					Wert = minWert;
				}
			}
		}
		[Browsable(false)]
		public Byte MaxWert{
			get{return maxWert;}
			// Mirror of MinWert: lowering the maximum below the minimum drags the minimum down,
			// and a value above it is pulled down through the Wert setter.
			set{
				maxWert=value;
				if(minWert>maxWert){
					minWert=maxWert;
				}
				if(wert>maxWert){
					Wert = maxWert;
				}
			}
		}
		public bool IsClear {
			get {
				return state == TypeState.Clear;
			}
		}

		TypeInputMode inputMode = TypeInputMode.Dictonary;
		[Browsable(false)]
		public TypeInputMode InputMode{
			get{return inputMode;}
			// Updates the menu check marks and the text, but not the list items; call UpdateMenu
			// to refill them.
			set{
				inputMode = value;
				switch(inputMode){
				case TypeInputMode.Decimal:
					menuItemDecimal.Checked=true;
					menuItemDictionary.Checked=false;
					break;
				case TypeInputMode.Dictonary:
					menuItemDecimal.Checked=false;
					menuItemDictionary.Checked=true;
					break;
				}
				UpdateText();
			}
		}
		#endregion
		#region Construcion
		public ComboBoxByteDictionaryControl(){
			InitializeComponent();
			label1.ForeColor = ForeColor;
			label1.Font = Font;
			comboBox.DropDownWidth = Size.Width;
		}
		#endregion
		#region Set
		public void Clear(){
			// Resets the stored byte to the minimum but shows empty text, so Wert returns
			// DefaultWert until a new value is set.
			wert = minWert;
			state = TypeState.Clear;
			UpdateText();
		}
		/// <summary>
		/// Value state goes through the Wert setter, so it is clamped. Range stores a copy of the
		/// range and takes its minimum as the byte, without clamping.
		/// </summary>
		public void SetValueRange(ValueRange setValueRange){
			valueRange = null;
			switch(setValueRange.State){
			case ValueRange.TypeValueRangeState.Clear:
				state = TypeState.Clear;
				wert = minWert;
				UpdateText();
				break;
			case ValueRange.TypeValueRangeState.Invalid:
				state = TypeState.Invalid;
				wert = minWert;
				UpdateText();
				break;
			case ValueRange.TypeValueRangeState.Value:
				Wert = (Byte)setValueRange.wertMin;
				break;
			case ValueRange.TypeValueRangeState.Range:
				state = TypeState.Range;
				valueRange = new ValueRange(setValueRange);
				wert = (Byte)setValueRange.wertMin;
				UpdateText();
				break;
			}
		}
		#endregion
		#region Events
		private void text_KeyDown(object sender, KeyEventArgs e) {
			if (readOnly) {
				invalidKey = true;
			} else {
				keyHit = true;
				invalidKey = false;

				// Return commits the text at once. Afterwards it is not a digit, so it still falls
				// through to mark the key as invalid.
				if (e.KeyCode == Keys.Return) {
					ParseText();
				}

				// Only digits on both rows and Backspace may reach KeyPress; every other key,
				// Delete and arrows included, has its character suppressed.
				if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
					(e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) ||
					e.KeyCode == Keys.Back) {
					return;
				}

				invalidKey = true;
			}
		}

		private void text_KeyPress(object sender, KeyPressEventArgs e) {
			if (invalidKey) {
				e.Handled = true;
			}
		}
		private void text_Leave(object sender,EventArgs e){
			ParseText();
		}
		private void text_MouseDown(object sender, MouseEventArgs e) {
			if(keyHit){
				ParseText();
				keyHit=false;
			}
		}
		#endregion
		#region GUI-Methods
		void ParseText(){
			if(readOnly){
				return;
			}

			// Empty or placeholder text in Clear or Invalid is left alone, so leaving an untouched
			// box does not turn it into DefaultWert.
			if ((state == TypeState.Clear || state == TypeState.Invalid) && (comboBox.Text.Length==0 || comboBox.Text == Resource.GetString("IDS_Invalid"))) {
				return;
			}

			if(lastText == comboBox.Text) {
				return;
			}

			Boolean found = false;
			switch(inputMode){
			case TypeInputMode.Decimal:
				try{
					// A non-number or a value above 255 throws and is swallowed, leaving found
					// false; a byte that parses but is not a dictionary key is not found either.
					wert=Byte.Parse(comboBox.Text);
					if(dictionary.ContainsKey(wert)){
						found = true;
					}
				}catch{
				}
				break;
			case TypeInputMode.Dictonary:
				double d=StringUtil.StringToDouble(comboBox.Text);
				// Rounding to 5 places lets typed text match stored values exactly, but only if
				// the stored doubles are already rounded that way. When several keys share a
				// value, the last one enumerated wins.
				d=Math.Round(d, 5);
				if(dictionary.ContainsValue(d)){
					foreach(KeyValuePair<byte, double> de in dictionary){
						if(de.Value==d){
							wert=de.Key;
							found=true;
						}
					}
				}
				break;
			}
			// Any unmatched text falls back to DefaultWert, for example "300" in Decimal mode;
			// matched bytes are clamped to MinWert..MaxWert.
			if (!found) {
				wert = defaultWert;
			} else {
				wert=wert<minWert?minWert:wert>maxWert?maxWert:wert;
			}

			state=TypeState.Value;
			UpdateText();
		}
		string GetWertString(Byte b){
			if(dictionary.ContainsKey(b)){
				return dictionary[b].ToString()+unitText;
			}else{
				return "Error";
			}
		}
		/// <summary>
		/// Puts the two mapped values in ascending order whatever the byte order: with {2:5, 7:1},
		/// (2,7) gives "1...5" followed by the unit.
		/// </summary>
		string GetWertString(Byte min,Byte max){
			if(!dictionary.ContainsKey(min)){
				return "Error";
			}else if(!dictionary.ContainsKey(max)){
				return "Error";
			}else{
				Double d0=dictionary[min];
				Double d1=dictionary[max];
				if(d0<d1){
					return d0.ToString()+"..."+d1.ToString()+unitText;
				}else{
					return d1.ToString()+"..."+d0.ToString()+unitText;
				}
			}
		}

		delegate void TypeDlgUpdateText();
		/// <summary>
		/// Invoke waits for the UI thread, so callers on other threads see the updated text when
		/// this returns.
		/// </summary>
		void UpdateText(){
			if (comboBox.InvokeRequired) {
				TypeDlgUpdateText dlg = new TypeDlgUpdateText(DlgUpdateText);
				Invoke(dlg);
			} else {
				DlgUpdateText();
			}
		}

		void DlgUpdateText() {
			switch(state){
			case TypeState.Clear:
				comboBox.Text=string.Empty;
				label1.Text = comboBox.Text;
				if (inputValid) {
					// Assigning through the TextBackColor property, not the field, reruns the
					// transparent-colour fallback.
					TextBackColor = textBackColor;
					label1.BackColor = textBackColor;
					label2.BackColor = textBackColor;
					comboBox.Enabled = true;
				} else {
					// The colour comparisons avoid reassigning colours on every refresh; in the
					// MultiPort, Value and Range cases, enabling the box also happens only when
					// the colour changes.
					if(comboBox.BackColor!=clearTextBackColor){
						comboBox.BackColor = clearTextBackColor;
						label1.BackColor = clearTextBackColor;
						label2.BackColor = clearTextBackColor;
					}
					comboBox.Enabled = false;
				}
				break;
			case TypeState.Invalid:
				comboBox.Text=Resource.GetString("IDS_Invalid");
				label1.Text = comboBox.Text;
				if (inputValid) {
					TextBackColor = textBackColor;
					label1.BackColor = textBackColor;
					label2.BackColor = textBackColor;
					comboBox.Enabled = true;
				} else {
					if(comboBox.BackColor!=clearTextBackColor){
						comboBox.BackColor = clearTextBackColor;
						label1.BackColor = clearTextBackColor;
						label2.BackColor = clearTextBackColor;
					}
					comboBox.Enabled = false;
				}
				break;
			case TypeState.MultiPort:
				comboBox.Text=Resource.GetString("IDS_Ports");
				if(comboBox.BackColor!=invalidTextBackColor){
					comboBox.BackColor = invalidTextBackColor;
					label1.BackColor = invalidTextBackColor;
					label2.BackColor = invalidTextBackColor;
					comboBox.Enabled = true;
				}
				break;
			case TypeState.Value:
				if(comboBox.BackColor!=textBackColor){
					TextBackColor = textBackColor;
					label1.BackColor = textBackColor;
					label2.BackColor = textBackColor;
					comboBox.Enabled = true;
				}
				switch(inputMode){
				case TypeInputMode.Decimal:
					comboBox.Text=wert.ToString();
					label1.Text = comboBox.Text;
					break;
				case TypeInputMode.Dictonary:
					comboBox.Text=GetWertString(wert);
					label1.Text = comboBox.Text;
					break;
				default:
					throw new NotSupportedException(inputMode.ToString());
				}
				break;
			case TypeState.Range:
				if(comboBox.BackColor!=textBackColor){
					TextBackColor = textBackColor;
					label1.BackColor = textBackColor;
					label2.BackColor = textBackColor;
					comboBox.Enabled = true;
				}
				switch(inputMode){
				case TypeInputMode.Decimal:
					comboBox.Text=valueRange.wertMin.ToString()+"..."+valueRange.wertMax.ToString();
					label1.Text = comboBox.Text;
					break;
				case TypeInputMode.Dictonary:
					comboBox.Text=GetWertString((Byte)valueRange.wertMin,(Byte)valueRange.wertMax);
					label1.Text = comboBox.Text;
					break;
				default:
					throw new NotSupportedException(inputMode.ToString());
				}
				break;
			default:
				throw new NotSupportedException(state.ToString());
			}
			// Recorded after every refresh so ParseText can tell user edits from text the control
			// wrote itself.
			lastText = comboBox.Text;
		}
		
		private void menuItemDictionary_Click(object sender, EventArgs e) {
			// CheckOnClick has already toggled the item's check before Click fires. The pending
			// text is parsed under the old mode before the mode changes, and unchecking an item
			// falls back to the other mode.
			ParseText();
			if(menuItemDictionary.Checked){
				menuItemDecimal.Checked=false;
				inputMode=TypeInputMode.Dictonary;
			}else{
				inputMode=TypeInputMode.Decimal;
			}
			UpdateText();
			UpdateMenu();
		}

		private void menuItemDecimal_Click(object sender, EventArgs e) {
			ParseText();
			if(menuItemDecimal.Checked){
				menuItemDictionary.Checked=false;
				inputMode=TypeInputMode.Decimal;
			}else{
				inputMode=TypeInputMode.Dictonary;
			}
			UpdateText();
			UpdateMenu();
		}
		public void UpdateMenu() {
			// Rebuilt in dictionary enumeration order, formatted the same way DlgUpdateText
			// formats a Value in the current mode.
			comboBox.Items.Clear();
			foreach (KeyValuePair<byte, double> de in dictionary) {
				switch(InputMode){
				case TypeInputMode.Decimal:
					comboBox.Items.Add(de.Key.ToString());break;
				case TypeInputMode.Dictonary:
					comboBox.Items.Add(de.Value.ToString()+unitText);break;
				}
			}
		}

		#endregion
		#region Renderer
		
		private void comboBox_DrawItem(object sender, DrawItemEventArgs e) {
			// An index of -1 arrives when there is no item to draw, for example for an empty list.
			if (e.Index < 0) {
				return;
			}
			StringFormat sf = new StringFormat();
			sf.Alignment = textAlignment;
			e.Graphics.DrawString(comboBox.Items[e.Index] as String, comboBox.Font, new SolidBrush(comboBox.ForeColor), e.Bounds, sf);
		}

		private void ComboBoxByteDictionaryControl_Resize(object sender, EventArgs e) {
			comboBox.DropDownWidth = Size.Width;
		}

		/// <summary>
		/// Commits the selection first, then passes listeners the selected item's position as a
		/// string, not the byte or the mapped value.
		/// </summary>
		private void comboBox_SelectedIndexChanged(object sender, EventArgs e) {
			ParseText();
			ValueSelected handler = OnValueSelected;
			if (handler != null) {
				if (comboBox.SelectedItem != null) {

					handler(comboBox.SelectedIndex.ToString());
				}
			}
		}
		#endregion
		#region Designer
		private ComboBox comboBox;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem menuItemDictionary;
		private ToolStripMenuItem menuItemDecimal;
		private Label label1;
		private Label label2;
		private IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the docked owner-drawn list with its two-item context menu and wires every event
		/// handler used above. Both labels are added before the combo box, so they sit above it in
		/// z-order.
		/// </summary>
		private void InitializeComponent() {
			components = new Container();
			comboBox = new ComboBox();
			contextMenuStrip = new ContextMenuStrip(components);
			menuItemDictionary = new ToolStripMenuItem();
			menuItemDecimal = new ToolStripMenuItem();
			label1 = new Label();
			label2 = new Label();
			contextMenuStrip.SuspendLayout();
			SuspendLayout();
			// comboBox
			comboBox.ContextMenuStrip = contextMenuStrip;
			comboBox.Dock = DockStyle.Fill;
			comboBox.DrawMode = DrawMode.OwnerDrawFixed;
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.DropDownWidth = 200;
			comboBox.ForeColor = SystemColors.WindowText;
			comboBox.Location = new Point(0, 0);
			comboBox.Name = "comboBox";
			comboBox.Size = new Size(200, 21);
			comboBox.TabIndex = 0;
			comboBox.DrawItem += new DrawItemEventHandler(comboBox_DrawItem);
			comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
			comboBox.KeyDown += new KeyEventHandler(text_KeyDown);
			comboBox.KeyPress += new KeyPressEventHandler(text_KeyPress);
			comboBox.Leave += new EventHandler(text_Leave);
			comboBox.MouseDown += new MouseEventHandler(text_MouseDown);
			// contextMenuStrip
			contextMenuStrip.Items.AddRange(new ToolStripItem[] {
				menuItemDictionary,
				menuItemDecimal});
			contextMenuStrip.Name = "contextMenuStrip";
			contextMenuStrip.Size = new Size(134, 48);
			// menuItemDictionary
			menuItemDictionary.CheckOnClick = true;
			menuItemDictionary.Name = "menuItemDictionary";
			menuItemDictionary.Size = new Size(133, 22);
			menuItemDictionary.Text = "Dictionary";
			menuItemDictionary.Click += new EventHandler(menuItemDictionary_Click);
			// menuItemDecimal
			menuItemDecimal.CheckOnClick = true;
			menuItemDecimal.Name = "menuItemDecimal";
			menuItemDecimal.Size = new Size(133, 22);
			menuItemDecimal.Text = "Decimal";
			menuItemDecimal.Click += new EventHandler(menuItemDecimal_Click);
			// label1
			label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			label1.ImageAlign = ContentAlignment.MiddleLeft;
			label1.Location = new Point(21, 1);
			label1.Name = "label1";
			label1.Size = new Size(161, 19);
			label1.TabIndex = 1;
			label1.TextAlign = ContentAlignment.MiddleRight;
			// label2
			label2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			label2.Location = new Point(1, 1);
			label2.Name = "label2";
			label2.Size = new Size(180, 19);
			label2.TabIndex = 2;
			// ComboBoxByteDictionaryControl
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			Controls.Add(label1);
			Controls.Add(label2);
			Controls.Add(comboBox);
			MinimumSize = new Size(40, 20);
			Name = "ComboBoxByteDictionaryControl";
			Size = new Size(200, 21);
			Resize += new EventHandler(ComboBoxByteDictionaryControl_Resize);
			contextMenuStrip.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion
	}
}
