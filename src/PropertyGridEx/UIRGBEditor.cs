/*
 * Edits a System.Drawing.Color property through a drop-down frmRGB control. EditValue takes only
 * the title from an optional RGBAttribute and loads the current color into the control when the
 * value is a Color. It then waits in DropDownControl until the drop-down closes and, on OK,
 * returns the control's RGB color. A non-Color value, a missing editor service or a drop-down
 * closed without OK leaves the value unchanged.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;

#endregion

namespace PropertyGridEx
{
    public class UIRGBEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(
          ITypeDescriptorContext context)
        {
            return
              UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Carries the drop-down's title for the property it decorates.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class RGBAttribute : Attribute
        {
            private string _title = string.Empty;

            public RGBAttribute(
                     Color parColor 
                    , String parTitle
                    )
            {
                _title = parTitle;
            }
            public string Title
            {
                get
                {
                    return _title;
                }
            }
       }

        [RefreshProperties(RefreshProperties.All)]
        public override Object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (editorService != null)
            {
                frmRGB rgbDlg = new frmRGB();

                RGBAttribute att = (RGBAttribute)context.PropertyDescriptor.Attributes[typeof(RGBAttribute)];

                if (att != null)
                {
                    if (att.Title != null)
                    {
                        rgbDlg.Title = att.Title;
                    }

                }

                rgbDlg._wfes = editorService;

                // Exact type check: only a boxed Color is loaded, and otherwise the control keeps
                // its default RGB.
                if (value.GetType()== typeof(System.Drawing.Color))
                {
                    rgbDlg.RGB = (System.Drawing.Color) value;
                }

                editorService.DropDownControl(rgbDlg);

                if (rgbDlg.DialogResult == DialogResult.OK)
                {
                    // The same check guards the write-back, so a value of another type is never
                    // replaced by a Color.
                    if (value.GetType() == typeof(System.Drawing.Color))
                    {
                        value = rgbDlg.RGB;
                    }
                }
            }
            return value;
        }

    }
}
