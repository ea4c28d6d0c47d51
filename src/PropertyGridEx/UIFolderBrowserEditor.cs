/*
 * Edits a string folder-path property with a FolderBrowserDialog behind an ellipsis button, shown
 * only for writable properties on a live instance. The dialog's description is the property's
 * display name and it starts at the current path. The selected path is returned only when the user
 * clicks OK; otherwise the original value comes back.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

#endregion

namespace PropertyGridEx
{
    public class UIFolderBrowserEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(
          ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                if (!context.PropertyDescriptor.IsReadOnly)
                {
                    return
                      UITypeEditorEditStyle.Modal;
                }
            }

            return
              UITypeEditorEditStyle.None;
        }

        [RefreshProperties(RefreshProperties.All)]
        public override Object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            if (context == null ||
                provider == null ||
                context.Instance == null)
            {
                // With no context, provider or instance, the base editor's result is returned and
                // no dialog opens.
                return (base.EditValue(provider, value));
            }

            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = context.PropertyDescriptor.DisplayName;

            // The value must be a string or null; any other type makes the cast throw.
            folderBrowser.SelectedPath = (string)value;
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                value = folderBrowser.SelectedPath;
            }

            folderBrowser.Dispose();

            return (value);
        }
    }
}
