/*
 * Edits a string file-path property with a standard Windows file dialog behind an ellipsis button,
 * shown only for writable properties on a live instance. EditValue opens an OpenFileDialog, or a
 * SaveFileDialog when the property carries SaveFileAttribute. The dialog is titled "Select " plus
 * the property's display name and is prefilled with the current path. An optional
 * FileDialogFilterAttribute supplies the dialog's filter, and the chosen file name replaces the
 * value only when the user clicks OK.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

#endregion

namespace PropertyGridEx
{
    //--------------------------------------------------------------------
    public class UIFilenameEditor : UITypeEditor
    {
        //--------------------------------------------------------------------
        public enum FileDialogType
        {
            LoadFileDialog,
            SaveFileDialog
        }
        //--------------------------------------------------------------------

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

        //--------------------------------------------------------------------

        [AttributeUsage(AttributeTargets.Property)]
        public class FileDialogFilterAttribute : Attribute
        {
            /// <summary>
            /// Assigned unchanged to FileDialog.Filter, so it must follow that property's
            /// pipe-separated description|pattern format, e.g. "Text files|*.txt|All files|*.*".
            /// </summary>
            private string _filter;

            public string Filter
            {
                get
                {
                    return _filter;
                }
            }

            public FileDialogFilterAttribute(string filter)
            {
                _filter = filter;
            }
        }

        //--------------------------------------------------------------------

        [AttributeUsage(AttributeTargets.Property)]
        public class SaveFileAttribute : Attribute
        {
            /// <summary>
            /// A marker attribute: EditValue checks only whether it is present, and its presence
            /// switches the editor to a save dialog.
            /// </summary>
            public SaveFileAttribute()
            {
            }
        }

        //--------------------------------------------------------------------

        [RefreshProperties(RefreshProperties.All)]
        public override Object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            if (context == null ||
                provider == null ||
                context.Instance == null)
            {
                return (base.EditValue(provider, value));
            }

            FileDialog fileDlg;

            if (context.PropertyDescriptor.Attributes[typeof(SaveFileAttribute)] == null)
            {
                fileDlg = new OpenFileDialog();
            }
            else
            {
                fileDlg = new SaveFileDialog();
            }
            
            fileDlg.Title = "Select " +
              context.PropertyDescriptor.DisplayName;
            // The value is cast to string, so the property must hold a string or null; any other
            // type makes the cast throw.
            fileDlg.FileName = (string)value;

            FileDialogFilterAttribute att = (FileDialogFilterAttribute)context.PropertyDescriptor.Attributes[typeof(FileDialogFilterAttribute)];
            if ( att != null)
            {
                fileDlg.Filter = att.Filter;
            }

            // ShowDialog blocks until the dialog closes; Cancel leaves the original value in
            // place.
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                value = fileDlg.FileName;
            }

            // The dialog is disposed only after its FileName has been read into value.
            fileDlg.Dispose();

            return (value);
        }
    }
}
