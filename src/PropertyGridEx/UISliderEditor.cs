/*
 * Edits a numeric property with a drop-down frmSlider control. EditValue reads the optional
 * SliderRangeAttribute for the slider's minimum, maximum and decimal places, loads the current
 * value, and shows the control through DropDownControl. Once the control closes, it writes the
 * slider's BarValue back in the property's own type: a Double as it is, an Int32 rounded to the
 * nearest integer. The write-back runs after every close with no DialogResult check, so the
 * returned value is whatever the slider holds at that moment.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml.Serialization;

#endregion

namespace PropertyGridEx
{
    public class UISliderEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(
          ITypeDescriptorContext context)
        {
            return
              UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Range settings for the slider. Minimum and Maximum accept int or double literals and are
        /// widened to double for the control.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class SliderRangeAttribute : Attribute
        {
            /// <summary>
            /// Overwritten by the constructor argument in every instance.
            /// </summary>
            private Int32 _precision =1;

            public SliderRangeAttribute(
                     Object parMinimum
                    , Object parMaximum
                    , Object parSteps
                    , Int32 parPrecision
                    )
            {
                _maximum = parMaximum;
                _minimum = parMinimum;
                _steps = parSteps;
                _precision = parPrecision;
                }
            public Object Maximum
            {
                get
                {
                    return _maximum;
                }
            }

            public Object Minimum
            {
                get
                {
                    return _minimum;
                }
            }
            public Object Steps
            {
                get
                {
                    return _steps;
                }

            }
            public Int32 Precision
            {
                get
                {
                    return _precision;
                }
            }

            private Object _maximum;
            private Object _minimum;
            private Object _steps;

        }

        [RefreshProperties(RefreshProperties.All)]
        public override Object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (editorService != null)
            {
                frmSlider barDlg = new frmSlider();
                Int32 Precision = 1;

                SliderRangeAttribute att = (SliderRangeAttribute)context.PropertyDescriptor.Attributes[typeof(SliderRangeAttribute)];

                if (att != null)
                {
                    // A negative precision falls back to 1 decimal; 0 shows whole numbers.
                    Precision = att.Precision>=0?att.Precision:1;
                    // Only bounds boxed exactly as Double or Int32 are applied; any other type
                    // leaves the slider's own MinValue or MaxValue.
                    if (att.Minimum != null && att.Minimum.GetType() == typeof(Double))
                    {
                        barDlg.MinValue = (double) att.Minimum;
                    }
                    if (att.Minimum != null && att.Minimum.GetType() == typeof(int))
                    {
                        var axInt = (int)att.Minimum;
                        barDlg.MinValue = axInt;
                    }
                    if (att.Maximum != null && att.Maximum.GetType() == typeof(Double))
                    {
                        barDlg.MaxValue = (double)att.Maximum;
                    }
                    if (att.Maximum != null && att.Maximum.GetType() == typeof(int))
                    {
                        var axInt = (int)att.Maximum;
                        barDlg.MaxValue = axInt;
                    }
                }

                barDlg._wfes = editorService;

                // Precision applies only to Double properties; an Int32 property always shows 0
                // decimals.
                if (value.GetType() == typeof(Double))
                {
                    barDlg.BarValue = (Double) value;
                    barDlg.Decimals = Precision;
                } 
                if (value.GetType() == typeof(Int32))
                {
                    var axInt = (int)value;
                    barDlg.BarValue = axInt;
                    barDlg.Decimals = 0;
                }
                // Returns after the drop-down closes, however the user closed it.
                editorService.DropDownControl(barDlg);

                if (value.GetType() == typeof(Double))
                {
                    value = barDlg.BarValue;
                }
                if (value.GetType() == typeof(Int32))
                {
                    // Halves round to the even neighbour: 7.5 becomes 8 and 6.5 becomes 6.
                    var roundVal = (int)Math.Round(barDlg.BarValue, 0);
                    value = roundVal;
                }
            }
            return value;
        }

    }
}
