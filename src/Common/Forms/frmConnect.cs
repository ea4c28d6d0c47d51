/*
 * Device picker that resolves to an index into either the shared unit container or the caller's
 * listOfDevices, chosen by useUnitCenter; the caller sets these before showing the form and reads
 * indexList afterwards. On load it closes at once with Cancel when there are no devices, and with
 * OK and index 0 when there is exactly one. Otherwise it lists the devices in source order, so a
 * list box index is also an index into the source.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using DaliCommunication;
using DaliCommunication.Adapter;

namespace Common.Forms
{
    public partial class frmConnect : Form
    {
        public const int InvalidIndex = -1;

        /// <summary>
        /// Must be set before the form loads unless useUnitCenter is true, because loading reads
        /// its Count.
        /// </summary>
        public List<Adapter_BaseScan> listOfDevices = null;
        public int indexList = InvalidIndex;
        public bool useUnitCenter = false;

        public frmConnect()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        private void frmProgress_Load(object sender, EventArgs e)
        {
            int number = 0;
            listBox_Devices.Items.Clear();

            Text = Resource.GetString("IDS_SelectDevice");
            button_Cancel.Text = Resource.GetString("IDS_Cancel");
            button_Ok.Text = Resource.GetString("IDS_OK");
            label_Devices.Text = Resource.GetString("IDS_Devices");
            StartPosition = FormStartPosition.CenterScreen;
            // Reset on each load so a reused instance never keeps an earlier choice.
            indexList = InvalidIndex;


            if (useUnitCenter)  //Hier wird die DaliUnitCenter-Liste benutzt!!!
                number = DaliUnitCenter.daliUnitContainer.Count;
            else
                number = listOfDevices.Count;


            switch (number)
            {
                case 0:
                    // DialogResult is set before Close so ShowDialog returns Cancel here without
                    // any user input.
                    DialogResult = DialogResult.Cancel;
                    indexList = InvalidIndex;
                    Close();
                    break;

                case 1:
                    DialogResult = DialogResult.OK;
                    indexList = 0;
                    Close();
                    break;

                default:    // Anzeigen vorhandener Geräte in der gesichteten Liste und auswählen
                    if (useUnitCenter)  //Hier wird die DaliUnitCenter-Liste benutzt!!!
                    {
                        foreach (DaliUnit_Base du in DaliUnitCenter.daliUnitContainer)
                        {
                            string newItem = du.ToString();
                            listBox_Devices.Items.Add(newItem);
                        }

                        // Preselecting the first entry means OK without a click yields 0, not -1.
                        listBox_Devices.SelectedIndex = 0;
                    }
                    else
                    {
                        foreach (Adapter_BaseScan port in listOfDevices)
                        {

                            listBox_Devices.Items.Add(port.name + " - " + port.connectionType + " - " + Resource.GetString("IDS_Serial") + "(" + port.serial + ")");
                        }

                        listBox_Devices.SelectedIndex = 0;
                    }
                    break;
            }

        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult.OK, so the form closes after this
            // handler with indexList holding the chosen row.
            indexList = listBox_Devices.SelectedIndex;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            indexList = InvalidIndex;
        }
    }
}
