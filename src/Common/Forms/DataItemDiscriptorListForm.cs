/*
 * Dialog that hands two descriptor lists to an embedded list control and reports the user's
 * decision only through DialogResult. OK and Cancel each set that result and then close the form,
 * so the caller checks DialogResult once the dialog returns.
 */
using System;

using System.Windows.Forms;

using Common.Controls;


namespace Common.Forms
{
    public partial class DataItemDiscriptorListForm : Form
    {
    
        /***********************************************************************
         * 
         * CTOR
         * 
        ***********************************************************************/
        public DataItemDiscriptorListForm(DataItemDiscriptorList allItems, DataItemDiscriptorList selectedItems)
        {
            InitializeComponent();

            // The control exists only after InitializeComponent, which also sets both of its lists
            // to null, so the real lists must be handed over afterwards.
            dataItemDescriptorListControl.SetLists(allItems, selectedItems);
        }


        /***********************************************************************
         * 
         * EVENT
         * 
        ***********************************************************************/
        void btn_Ok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }


        /***********************************************************************
         * 
         * EVENT
         * 
        ***********************************************************************/
        void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
