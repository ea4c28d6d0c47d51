/*
 * Shows a modal form of data item descriptors, built from the full list and the selected list, and
 * reports only whether the user confirmed it.
 */
namespace Common
{
    using System.Windows.Forms;
    using Common.Forms;
    using System.IO.Compression;
    using System.Management;

    // -------------------------------------
    // DialogUtil
    // -------------------------------------
    public class DialogUtil
    {
        public static bool OpenDataItemDiscriptorListDialog(DataItemDiscriptorList allItems, DataItemDiscriptorList seletectdItems)
        {
            DataItemDiscriptorListForm dataItemDiscriptorListForm = new DataItemDiscriptorListForm(allItems, seletectdItems);

            // Any result other than OK, such as Cancel or closing the window, yields false.
            if (dataItemDiscriptorListForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }

            return false;
        }
    }
}
