/*
 * Edits an IP address property through a drop-down frmIpAddress control. EditValue requires an
 * IpAddressAttribute on the property and prefills the control from the attribute's IpAdr and
 * Title, not from the property's current value. It then shows the control with DropDownControl
 * and, on OK, returns the control's IpAdr as the new value. Without the attribute or an editor
 * service, the value is returned unchanged.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Net;

#endregion

namespace PropertyGridEx
{
    public class UIIpAddressEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(
          ITypeDescriptorContext context)
        {
            return
              UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// IPAddress cannot be written as a constant attribute argument, so this attribute can only
        /// be created in code, for example when a property's attribute list is built at runtime.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class IpAddressAttribute : Attribute
        {
            private string _title = string.Empty;

            public IpAddressAttribute(
                     IPAddress parIpAdr
                    , String parTitle
                    )
            {
                ipAdr= parIpAdr;

                _title = parTitle;
            }

            public IPAddress IpAdr
            {
                get
                {
                    return ipAdr;
                }
            }

            public string Title
            {
                get
                {
                    return _title;
                }
            }

            private IPAddress ipAdr;

        }

        [RefreshProperties(RefreshProperties.All)]
        public override Object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (editorService != null)
            {
                frmIpAddress addressDlg = new frmIpAddress();

                IpAddressAttribute att = (IpAddressAttribute)context.PropertyDescriptor.Attributes[typeof(IpAddressAttribute)];

                // Showing the drop-down is inside this check, so a property without the attribute
                // gets no editor UI at all.
                if (att != null)
                {
                    addressDlg.IpAdr = att.IpAdr;
                    addressDlg.Title = att.Title;

                    addressDlg._wfes = editorService;

                    editorService.DropDownControl(addressDlg);

                    if (addressDlg.DialogResult == DialogResult.OK)
                    {
                        // The new value is the control's IpAdr, an IPAddress, whatever type the
                        // original value had.
                        value = addressDlg.IpAdr;
                    }
                }
            }
            return value;
        }
    }
}
