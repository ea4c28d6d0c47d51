/*
 * Edits a wait time, held as an int or a double, through a drop-down frmWaitTime control that
 * works in whole numbers. EditValue caps the control with the Maximum of an optional
 * WaitTimeAttribute and rounds a Double value to an int before loading it. It then shows the
 * control via DropDownControl and afterwards writes WaitValue back in the property's own type. The
 * write-back happens on every close, without checking DialogResult.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;

#endregion

namespace PropertyGridEx
{
    //--------------------------------------------------------------------
    public class UIWaitTimeEditor : UITypeEditor
    {
        //--------------------------------------------------------------------

        public override UITypeEditorEditStyle GetEditStyle(
          ITypeDescriptorContext context)
        {

            return
              UITypeEditorEditStyle.DropDown;

        }

        //--------------------------------------------------------------------

        [AttributeUsage(AttributeTargets.Property)]
        public class WaitTimeAttribute : Attribute
        {
            /// <summary>
            /// Only a maximum is configurable; it is typed Object so either an int or a double
            /// literal can be given.
            /// </summary>
            public WaitTimeAttribute(
                     Object parMaximum
                    )
            {
                _maximum = parMaximum;
            }

            public Object Maximum
            {
                get
                {
                    return _maximum;
                }
            }
            private Object _maximum;

        }

        //--------------------------------------------------------------------

        [RefreshProperties(RefreshProperties.All)]
        public override Object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (editorService != null)
            {
                frmWaitTime waitTimeDlg = new frmWaitTime();

                WaitTimeAttribute att = (WaitTimeAttribute)context.PropertyDescriptor.Attributes[typeof(WaitTimeAttribute)];

                if (att != null)
                {
                    if (att.Maximum != null && att.Maximum.GetType() == typeof(Double))
                    {
                        // A double maximum is rounded to an int, e.g. 12.6 becomes 13 and 12.5
                        // becomes 12, since halves go to the even neighbour.
                        waitTimeDlg.MaxValue = (int)Math.Round((double)att.Maximum, 0);
                    }
                    if (att.Maximum != null && att.Maximum.GetType() == typeof(int))
                    {
                        var axInt = (int)att.Maximum;
                        waitTimeDlg.MaxValue = axInt;
                    }
                }

                waitTimeDlg._wfes = editorService;

                if (value.GetType() == typeof(Double))
                {
                    // Fractions are lost on load: 3.7 becomes 4, and because the write-back
                    // converts WaitValue back to Double, an untouched 3.7 comes back as 4.0.
                    waitTimeDlg.WaitValue = (Int32)Math.Round ((Double)value);
                }
                if (value.GetType() == typeof(Int32))
                {
                    var axInt = (int)value;
                    waitTimeDlg.WaitValue = axInt;
                }
                // Blocks until the drop-down closes.
                editorService.DropDownControl(waitTimeDlg);

                if (value.GetType() == typeof(Double))
                {
                    // Cast back to Double so the boxed value keeps the property's type.
                    value = (Double)waitTimeDlg.WaitValue;
                }
                if (value.GetType() == typeof(Int32))
                {
                    Int32 axInt = waitTimeDlg.WaitValue;
                    value = axInt;
                }

            }
            return value;
        }


    }
}
