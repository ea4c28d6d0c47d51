/*
 * A Windows Forms control that lets the user pick target ports, an addressing mode and a priority,
 * then encodes the addressing choice into one byte. For a single address the byte is the address
 * shifted left by one. For a group it is the group shifted left with bit 7 set, and broadcast is
 * 0xFE. The HighByte getter reads the radio buttons and combo boxes. Its setter decodes a byte
 * back into them and calls UpdateComboVisible so only the active combo stays visible.
 * SendDaliSequence sends one sequence to each checked port and applies the chosen priority when
 * the priority box is shown. PortSize should be set before PortMask or SetPort, because every port
 * loop and check stops at portSize.
 */
using System;
using System.Windows.Forms;
using Common.Controls;
using Common;

namespace DaliCommunication.Controls
{
	/// <summary>
	/// Zusammenfassung für HighByteControl.
	/// Control zur Auswahl der Empfängeradressierung.
	/// </summary>
	public class HighByteControl2 : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.GroupBox groupBox_Port;
        private System.Windows.Forms.Label label1;
        private Common.Controls.CheckBoxField checkBox_3;
        private Common.Controls.CheckBoxField checkBox_2;
        private Common.Controls.CheckBoxField checkBox_1;
        private Common.Controls.CheckBoxField checkBox_0;
        private System.Windows.Forms.RadioButton radio_All;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radio_Adresse;
        private System.Windows.Forms.RadioButton radio_Group;
        private System.Windows.Forms.ComboBox combo_Address;
        private System.Windows.Forms.ComboBox combo_Group;
        private System.Windows.Forms.GroupBox groupBox_property;
        private System.Windows.Forms.ComboBox comboBox_Property;
        private System.Windows.Forms.Label label2;

        #region public Properties

        /// <summary>
        /// Returns 0 in every case; the checked ports are read through PortMask or GetPort instead.
        /// </summary>
        public byte Port
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Only 1 to 4 is accepted; other values are ignored without error. For example, 3 shows
        /// check boxes B and C and hides D, while A is always shown. Hidden boxes keep their
        /// Checked state, but GetPort and SetPort ignore them.
        /// </summary>
        public byte PortSize
        {
            get
            {
                return portSize;
            }
            set
            {
                if ((value >= 1) && (value <= 4))
                {
                    if (portSize != value)
                    {
                        if (value >= 2)
                            checkBox_1.Visible = true; 
                        else 
                            checkBox_1.Visible = false;
                        if (value >= 3)
                            checkBox_2.Visible = true; 
                        else 
                            checkBox_2.Visible = false;
                        if (value >= 4)
                            checkBox_3.Visible = true; 
                        else 
                            checkBox_3.Visible = false;
                    }
                    portSize = value;
                }
            }
        }

        /// <summary>
        /// Bit i stands for port i, for i below portSize. With portSize 4 and ports A and C
        /// checked, the getter returns binary 0101, which is 5. The setter ignores bits at or above
        /// portSize: with portSize 2 and value 5, A is checked, B is cleared and C is left as it
        /// was.
        /// </summary>
        public uint PortMask
        {
            get
            {
                uint returnValue = 0;
                for (byte i = 0; i < portSize; i++)
                {
                    if (GetPort(i) == true)
                    {
                        returnValue |= (((uint)1) << i);
                    }
                }

                return returnValue;
            }
            set
            {
                for (byte i = 0; i < portSize; i++)
                {
                    if ((value & (((uint)1) << i)) != 0)
                        SetPort(i, true);
                    else
                        SetPort(i, false);
                }
            }
        }

        public bool PortEnabled
        {
            get
            {
                return groupBox_Port.Visible;
            }
            set
            {
                groupBox_Port.Visible = value;
            }
        }

        /// <summary>
        /// Hiding the group choice also resets HighByte to broadcast, so a group selection that can
        /// no longer be seen does not stay active.
        /// </summary>
        public bool GroupEnabled
        {
            get
            {
                return radio_Group.Visible;
            }
            set
            {
                combo_Group.Visible = value;
                radio_Group.Visible = value;
                if (value == false)
                    HighByte = 0xFE;
            }
        }

        public bool PropertyEnabled
        {
            get
            {
                return groupBox_property.Visible;
            }
            set
            {
                groupBox_property.Visible = value;
            }
        }

        /// <summary>
        /// When neither the address nor the group radio is checked, the getter returns 0xFE. Text
        /// that cannot be parsed, including values over 255, becomes 0. Address "10" gives 0x14,
        /// and "99" is clamped to 63, giving 0x7E. Group "5" gives (5 &lt;&lt; 1) | 0x80, which is
        /// 0x8A. Bit 0 is always 0 in the result.
        /// </summary>
        public byte HighByte
        {
            get
            {
                byte returnValue = 0xfe;
                if (radio_Adresse.Checked)
                {
                    try
                    {
                        returnValue = Byte.Parse(combo_Address.Text);
                    }
                    catch
                    {
                        returnValue = 0;
                    }
                    if (returnValue > 63)
                        returnValue = 63;
                    returnValue = (byte) (returnValue << 1);
                }
                if (radio_Group.Checked)
                {
                    try
                    {
                        returnValue = Byte.Parse(combo_Group.Text);
                    }
                    catch
                    {
                        returnValue = 0;
                    }
                    if (returnValue > 15)
                        returnValue = 15;
                    returnValue = (byte)((returnValue << 1) | 0x80);
                }
                return returnValue;
            }
            set
            {
                // Bit 0 is dropped, so both 0xFE and 0xFF select broadcast.
                byte hByte = (byte) (value & 0xfe);
                if (hByte == 0xfe)
                    radio_All.Checked = true;
                else
                {
                    // Bits 1 to 6 hold the number: 0x14 decodes to address 10 and 0x8A to group 5.
                    // A byte such as 0xC0 decodes to 32, which the group branch clamps to 15.
                    byte group = (byte) ((hByte &0x7e) >> 1);
                    if ((hByte & 0x80) == 0)
                    {
                        combo_Address.Text = group.ToString();
                        radio_Adresse.Checked = true;
                    }
                    else
                    {
                        if (group > 15)
                            group = 15;
                        combo_Group.Text = group.ToString();
                        radio_Group.Checked = true;
                    }
                }
                // Setting Checked in code does not raise the Click event that triggers
                // radio_Click, so the combo visibility has to be refreshed here.
                UpdateComboVisible();
            }
        }

        /// <summary>
        /// Gives the same address byte with bit 0 set. The setter clears bit 0 before passing the
        /// value on.
        /// </summary>
        public byte HighByteEins
        {
            get
            {
                return (byte) (HighByte| 0x01);
            }
            set
            {
                HighByte = (byte) (value & 0xfe);
            }
        }

        /// <summary>
        /// The handler below turns the selected index back into the enum as index + 1, so this
        /// table must stay consistent with it. A value with no case leaves the combo unchanged but
        /// is still stored.
        /// </summary>
        public TypePriority Priority
        {
            get
            {
                return priority;
            }
            set
            {
                switch (value)
                {
                    case TypePriority.Sequence:
                        comboBox_Property.SelectedIndex = 0;
                        break;
                    case TypePriority.Light:
                        comboBox_Property.SelectedIndex = 1;
                        break;
                    case TypePriority.Signal:
                        comboBox_Property.SelectedIndex = 2;
                        break;
                    case TypePriority.Command:
                        comboBox_Property.SelectedIndex = 3;
                        break;
                    case TypePriority.AutoLight:
                        comboBox_Property.SelectedIndex = 4;
                        break;
                }
                priority = value;
            }
        }
        #endregion

        /// <summary>
        /// Defaults to 1, so only port A can be used until PortSize is raised; this matches the
        /// designer state where only checkBox_0 is visible and checked.
        /// </summary>
        byte portSize = 1;
        TypePriority priority = TypePriority.Command;

		public HighByteControl2()
		{
			// Benötigt für den Windows Form-Designer.
			InitializeComponent();

            // The list ranges 0 to 15 and 0 to 63 match the clamps applied in the HighByte getter.
            for (byte i = 0; i < 16; i++)
                combo_Group.Items.Add(i.ToString());
            combo_Group.Text = "0";

            for (byte i = 0; i < 64; i++)
                combo_Address.Items.Add( i.ToString());
            combo_Address.Text = "0";

            radio_All.Checked = true;

            comboBox_Property.Items.Add("1 - " + Common.Language.GetString("sequence") );
            comboBox_Property.Items.Add("2 - " + Common.Language.GetString("light"));
            comboBox_Property.Items.Add("3 - " + Common.Language.GetString("signal"));
            comboBox_Property.Items.Add("4 - " + Common.Language.GetString("command"));
            comboBox_Property.Items.Add("5 - " + Common.Language.GetString("autoLight"));
            comboBox_Property.Text = "4 - Command";

            // Goes through the setter so UpdateComboVisible runs and both combos start hidden
            // under broadcast.
            HighByte = 0xFE;
        }

        #region public Functions

        /// <summary>
        /// An index at or above portSize is ignored, so hidden ports cannot be set.
        /// </summary>
        public void SetPort(byte index, bool select)
        {
            if (index < portSize)
            {
                switch (index)
                {
                    case 0:
                        checkBox_0.Checked = select;
                        break;
                    case 1:
                        checkBox_1.Checked = select;
                        break;
                    case 2:
                        checkBox_2.Checked = select;
                        break;
                    case 3:
                        checkBox_3.Checked = select;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns false for any index at or above portSize, and for any index above 3.
        /// </summary>
        public bool GetPort(byte index)
        {
            if (index < portSize)
            {
                switch (index)
                {
                    case 0:
                        return checkBox_0.Checked;
                    case 1:
                        return checkBox_1.Checked;
                    case 2:
                        return checkBox_2.Checked;
                    case 3:
                        return checkBox_3.Checked;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// All three radio buttons share this handler.
        /// </summary>
        private void radio_Click(object sender, System.EventArgs e)
        {
            UpdateComboVisible();
        }

        /// <summary>
        /// Clicking a combo box selects its addressing mode.
        /// </summary>
        private void combo_Address_Click(object sender, System.EventArgs e)
        {
            radio_Adresse.Checked = true;
        }

        private void combo_Group_Click(object sender, System.EventArgs e)
        {
            radio_Group.Checked = true;
        }

        /// <summary>
        /// Broadcast hides both combos; each other mode shows only its own combo.
        /// </summary>
        private void UpdateComboVisible()
        {
            if (radio_Adresse.Checked)
            {
                combo_Address.Visible = true;
            }
            else
            {
                combo_Address.Visible = false;
            }
            if (radio_Group.Checked)
            {
                combo_Group.Visible = true;
            }
            else
            {
                combo_Group.Visible = false;
            }
        }

        private void comboBox_Property_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no selection, SelectedIndex is -1 and the cast receives 0.
            priority = (TypePriority)(((byte)comboBox_Property.SelectedIndex) + 1);
        }


        /// <summary>
        /// Returns without sending when the container is null. The priority is set on the passed
        /// sequence before any copy is made. The first checked port gets the original object and
        /// each later port gets a MakeCopy result, so no two ports share one instance. With A and C
        /// checked, A gets daliSequence and C gets a copy. portCounter also counts ports whose
        /// element is null, so if the first checked port is missing, the original is never sent.
        /// </summary>
        public void SendDaliSequence(DaliPortContainer daliPortContainer, DaliSequence daliSequence)
        {
            byte portCounter = 0;
            if (daliPortContainer == null)
                return;

            if ( groupBox_property.Visible)
                daliSequence.Priority = this.Priority;
            
            DaliSequence sequence = null;
            for ( byte i = 0; i < portSize; i++)
            {
                if ( GetPort( i))
                {
                    if ( portCounter == 0)
                        sequence = daliSequence;
                    else
                        sequence = daliSequence.MakeCopy();

                    // The element index in the container is the same as the check-box index.
                    DaliPort port = (DaliPort) daliPortContainer.GetElement( i);
                    if ( port != null)
                    {
                        port.SendSequence( sequence);
                    }
                    portCounter++;
                }
            }
        }
        #region Vom Komponenten-Designer verwaltete Felder

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#endregion

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Die Befehlsbeschreibung kann nicht mit der Codebearbeitung geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_Port = new System.Windows.Forms.GroupBox();
            this.checkBox_3 = new Common.Controls.CheckBoxField();
            this.checkBox_2 = new Common.Controls.CheckBoxField();
            this.checkBox_1 = new Common.Controls.CheckBoxField();
            this.checkBox_0 = new Common.Controls.CheckBoxField();
            this.label1 = new System.Windows.Forms.Label();
            this.radio_All = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.combo_Group = new System.Windows.Forms.ComboBox();
            this.combo_Address = new System.Windows.Forms.ComboBox();
            this.radio_Group = new System.Windows.Forms.RadioButton();
            this.radio_Adresse = new System.Windows.Forms.RadioButton();
            this.groupBox_property = new System.Windows.Forms.GroupBox();
            this.comboBox_Property = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox_Port.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox_property.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Port
            // 
            this.groupBox_Port.Controls.Add(this.checkBox_3);
            this.groupBox_Port.Controls.Add(this.checkBox_2);
            this.groupBox_Port.Controls.Add(this.checkBox_1);
            this.groupBox_Port.Controls.Add(this.checkBox_0);
            this.groupBox_Port.Controls.Add(this.label1);
            this.groupBox_Port.Location = new System.Drawing.Point(4, 0);
            this.groupBox_Port.Name = "groupBox_Port";
            this.groupBox_Port.Size = new System.Drawing.Size(85, 90);
            this.groupBox_Port.TabIndex = 12;
            this.groupBox_Port.TabStop = false;
            // 
            // checkBox_3
            // 
            this.checkBox_3.AutoSize = true;
            this.checkBox_3.CheckedSave = false;
            this.checkBox_3.Location = new System.Drawing.Point(46, 67);
            this.checkBox_3.Name = "checkBox_3";
            this.checkBox_3.Size = new System.Drawing.Size(34, 17);
            this.checkBox_3.TabIndex = 14;
            this.checkBox_3.Text = "D";
            this.checkBox_3.UseVisualStyleBackColor = true;
            this.checkBox_3.Visible = false;
            // 
            // checkBox_2
            // 
            this.checkBox_2.AutoSize = true;
            this.checkBox_2.CheckedSave = false;
            this.checkBox_2.Location = new System.Drawing.Point(46, 48);
            this.checkBox_2.Name = "checkBox_2";
            this.checkBox_2.Size = new System.Drawing.Size(33, 17);
            this.checkBox_2.TabIndex = 15;
            this.checkBox_2.Text = "C";
            this.checkBox_2.UseVisualStyleBackColor = true;
            this.checkBox_2.Visible = false;
            // 
            // checkBox_1
            // 
            this.checkBox_1.AutoSize = true;
            this.checkBox_1.CheckedSave = false;
            this.checkBox_1.Location = new System.Drawing.Point(46, 29);
            this.checkBox_1.Name = "checkBox_1";
            this.checkBox_1.Size = new System.Drawing.Size(33, 17);
            this.checkBox_1.TabIndex = 14;
            this.checkBox_1.Text = "B";
            this.checkBox_1.UseVisualStyleBackColor = true;
            this.checkBox_1.Visible = false;
            // 
            // checkBox_0
            // 
            this.checkBox_0.AutoSize = true;
            this.checkBox_0.Checked = true;
            this.checkBox_0.CheckedSave = true;
            this.checkBox_0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_0.Location = new System.Drawing.Point(46, 12);
            this.checkBox_0.Name = "checkBox_0";
            this.checkBox_0.Size = new System.Drawing.Size(33, 17);
            this.checkBox_0.TabIndex = 13;
            this.checkBox_0.Text = "A";
            this.checkBox_0.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Ports:";
            // 
            // radio_All
            // 
            this.radio_All.AutoSize = true;
            this.radio_All.Location = new System.Drawing.Point(15, 12);
            this.radio_All.MinimumSize = new System.Drawing.Size(0, 21);
            this.radio_All.Name = "radio_All";
            this.radio_All.Size = new System.Drawing.Size(73, 21);
            this.radio_All.TabIndex = 13;
            this.radio_All.Text = "Broadcast";
            this.radio_All.Click += new System.EventHandler(this.radio_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.combo_Group);
            this.groupBox2.Controls.Add(this.combo_Address);
            this.groupBox2.Controls.Add(this.radio_Group);
            this.groupBox2.Controls.Add(this.radio_Adresse);
            this.groupBox2.Controls.Add(this.radio_All);
            this.groupBox2.Location = new System.Drawing.Point(95, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(156, 90);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            // 
            // combo_Group
            // 
            this.combo_Group.Location = new System.Drawing.Point(87, 55);
            this.combo_Group.Name = "combo_Group";
            this.combo_Group.Size = new System.Drawing.Size(56, 21);
            this.combo_Group.TabIndex = 17;
            this.combo_Group.Click += new System.EventHandler(this.combo_Group_Click);
            // 
            // combo_Address
            // 
            this.combo_Address.Location = new System.Drawing.Point(87, 33);
            this.combo_Address.Name = "combo_Address";
            this.combo_Address.Size = new System.Drawing.Size(56, 21);
            this.combo_Address.TabIndex = 16;
            this.combo_Address.Click += new System.EventHandler(this.combo_Address_Click);
            // 
            // radio_Group
            // 
            this.radio_Group.AutoSize = true;
            this.radio_Group.Location = new System.Drawing.Point(15, 54);
            this.radio_Group.MinimumSize = new System.Drawing.Size(0, 21);
            this.radio_Group.Name = "radio_Group";
            this.radio_Group.Size = new System.Drawing.Size(57, 21);
            this.radio_Group.TabIndex = 15;
            this.radio_Group.Text = "Group:";
            this.radio_Group.Click += new System.EventHandler(this.radio_Click);
            // 
            // radio_Adresse
            // 
            this.radio_Adresse.AutoSize = true;
            this.radio_Adresse.Location = new System.Drawing.Point(15, 33);
            this.radio_Adresse.MinimumSize = new System.Drawing.Size(0, 21);
            this.radio_Adresse.Name = "radio_Adresse";
            this.radio_Adresse.Size = new System.Drawing.Size(66, 21);
            this.radio_Adresse.TabIndex = 14;
            this.radio_Adresse.Text = "Address:";
            this.radio_Adresse.Click += new System.EventHandler(this.radio_Click);
            // 
            // groupBox_property
            // 
            this.groupBox_property.Controls.Add(this.comboBox_Property);
            this.groupBox_property.Controls.Add(this.label2);
            this.groupBox_property.Location = new System.Drawing.Point(257, 0);
            this.groupBox_property.Name = "groupBox_property";
            this.groupBox_property.Size = new System.Drawing.Size(188, 90);
            this.groupBox_property.TabIndex = 15;
            this.groupBox_property.TabStop = false;
            // 
            // comboBox_Property
            // 
            this.comboBox_Property.Location = new System.Drawing.Point(56, 32);
            this.comboBox_Property.Name = "comboBox_Property";
            this.comboBox_Property.Size = new System.Drawing.Size(124, 21);
            this.comboBox_Property.TabIndex = 17;
            this.comboBox_Property.SelectedIndexChanged += new System.EventHandler(this.comboBox_Property_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Priority:";
            // 
            // HighByteControl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_property);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox_Port);
            this.Name = "HighByteControl2";
            this.Size = new System.Drawing.Size(453, 94);
            this.groupBox_Port.ResumeLayout(false);
            this.groupBox_Port.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox_property.ResumeLayout(false);
            this.groupBox_property.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
