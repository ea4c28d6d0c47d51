/*
 * Lets the user name a found unit, either by typing a new name or by picking the name of an
 * existing unit of a matching type. Setting Fu fills the group title with the unit's type, port,
 * address and channel and prefills the name box. Merge decides whether the existing-name option is
 * shown, and SetExistingName fills its combo from the configuration's unit list. Set enables
 * whichever input matches the checked radio button, and GetUnitName reads that same input.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

using Professional;
using Common;
using Common.FindUnits;

namespace Common.Controls
{
	public partial class AssignNameControl : UserControl
	{
		/// <summary>
		/// Setting null only stores it and leaves the title and name box as they were; a non-null
		/// unit replaces the title with Format's text plus a colon.
		/// </summary>
		public FoundUnit Fu
		{
            get { return fu; }
            set 
            {
                fu = value;
                if (fu != null)
                {
                    string s = Format();
    		        s += ": ";
		            GroupBox_AssignName.Text = s;
                    TextBox_Name.Text = fu.name;
                } 
            }
		}

        /// <summary>
        /// Builds the unit type name, then two spaces, the localized Port label, a colon and the
        /// port name, and the same for address and channel; returns an empty string when no unit is
        /// set.
        /// </summary>
        public string Format()
        {
            string s = string.Empty;
            if (fu != null)
            {
                //Unit Type
                s = Unit.UnitTypeName(fu.type);

                //Port Nr.
                s += "  ";
                s += Resource.GetString("IDS_Port");
                s += ": ";
                s += Unit.PortName(fu.port);

                //Address
                s += "  ";
                s += Resource.GetString("IDS_Address");
                s += ": ";
                s += Unit.AddressName(fu.address);

                //Channel
                s += "  ";
                s += Resource.GetString("IDS_Channel");
                s += ": ";
                s += fu.channelIndex.Wert.ToString();
            }

            return s;            
        }
        
		/// <summary>
		/// Write-only; Set runs at once so the existing-name radio button and combo are shown or
		/// hidden to match the new value.
		/// </summary>
		public bool Merge
		{
			set 
            {
                merge = value; 
                Set();
            }
		}


		/// <summary>
		/// Backing list for the combo; it is cleared and refilled on each SetExistingName call and
		/// bound as the combo's DataSource.
		/// </summary>
		BoxDataList comboData = new BoxDataList();
		bool merge = false;
        FoundUnit fu = null;

		public AssignNameControl()
		{
            this.SetStyle(
                ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer,
                true);
            
            InitializeComponent();

			RadioButton_NameNew.Text = Resource.GetString("IDS_EnterNewName");
			RadioButton_NameExisting.Text = Resource.GetString("IDS_UseExistingName");
			RadioButton_NameExisting.Text = Resource.GetString("IDS_UseExistingName");
			GroupBox_AssignName.Text =Resource.GetString("IDS_Type");
			// Checking the new-name option before Set leaves the text box enabled and the combo
			// disabled; merge is still false, so the existing-name controls start hidden.
			RadioButton_NameNew.Select();
			Set();
		}

		/// <summary>
		/// Both outputs are reset first. The result is None when the existing option has no
		/// selection or the typed name fails NameCheck, and in that case the error text is
		/// returned. NameCheck takes the name by ref, so the returned name may differ from what was
		/// typed.
		/// </summary>
		public DialogResult GetUnitName(ref string parUnitName, ref string parErrorMessage)
		{
			DialogResult dr = DialogResult.None;
			parUnitName = string.Empty;
			parErrorMessage = string.Empty;

			if(RadioButton_NameExisting.Checked)
			{
				BoxData bd = (BoxData)ComboBox_Name.SelectedItem;
				if(bd != null)
				{
					parUnitName = (string)bd.Data;
					dr = DialogResult.OK;
				}
			}
			
			if(RadioButton_NameNew.Checked)
			{
				parUnitName = TextBox_Name.Text;
				parErrorMessage = Global.data.Cfg.NameCheck(ref parUnitName, Professional.DataType.Units);
				if(parErrorMessage.Length == 0)
				{
					dr = DialogResult.OK;
				}
			}
			
			return dr;
		}
		
		public TextBox TextBox_Name
		{
			get { return textBox_Name; }
		}
		
		public ComboBox ComboBox_Name
		{
			get { return comboBox_Name; }
		}
		
		public RadioButton RadioButton_NameExisting
		{
			get { return radioButton_NameExisting; }
		}
		
		public RadioButton RadioButton_NameNew
		{
			get { return radioButton_NameNew; }
		}

		public GroupBox GroupBox_AssignName
		{
			get { return groupBox_AssignName; }
		}
	
		public void Set()
		{
			RadioButton_NameExisting.Visible = merge;
			ComboBox_Name.Visible = merge;
			
			if(RadioButton_NameExisting.Checked)
			{
				TextBox_Name.Enabled = false;
				ComboBox_Name.Enabled = true;
			}
			
			if(RadioButton_NameNew.Checked)
			{
				TextBox_Name.Enabled = true;
				ComboBox_Name.Enabled = false;
			}
		}
		
		public void SetExistingName() 
		{
			comboData.Clear();
			foreach (Unit unit in Global.data.Cfg.UnitList.Units)
			{
                // With no found unit set, nothing matches and the combo ends up empty.
                if (fu != null)
                {
                    // Buttons of any kind match each other, while other units need exactly the
                    // same type. An assigned unit is listed only when it is this found unit's own
                    // assigned unit.
                    if (unit.type == fu.type || (unit.IsButton() && Unit.IsButton(fu.type)))
                    {
                        if (!unit.assigned || (fu.assignedUnit != null && fu.assignedUnit.Name == unit.Name))
                        {
                            comboData.Add(unit.Name, unit.Name);
                        }
                    }
                }
			}
			ComboBox_Name.DataSource = comboData.lst;
			ComboBox_Name.ValueMember = BoxData.ValueMember;
			ComboBox_Name.DisplayMember = BoxData.DisplayMember;
			
			// With no candidates the existing option is disabled, but its checked state is left
			// unchanged.
			if(comboData.lst.Count > 0)
			{
				RadioButton_NameExisting.Enabled = true;
				ComboBox_Name.SelectedIndex = 0;
			}
			else
			{
				RadioButton_NameExisting.Enabled = false;
			}
		}

		void radioButton_NameNew_Click(object sender, EventArgs e)
		{
			Set();
		}
		
		void radioButton_NameExisting_Click(object sender, EventArgs e)
		{
			Set();
		}
		
	}
}
