/*
 * Lets a property grid edit a numeric color-temperature property through a drop-down
 * frmColorTemperature control. EditValue reads the optional ColorTemperatureAttribute on the
 * property to set the control's title, range and decimal places. It then passes the editor service
 * to the control and shows it inline with DropDownControl, which returns only when the drop-down
 * closes. On OK the result is converted back to the property's own type: a Double stays a Double
 * and an Int32 is rounded. Values of any other type are not loaded into the control and come back
 * unchanged.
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
    public class UIColorTemperatureEditor : UITypeEditor
    {

        /// <summary>
        /// Reports DropDown for every context, including a null one, so the grid always shows the
        /// arrow button for this editor.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(
          ITypeDescriptorContext context)
        {
            return
              UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Per-property settings read by EditValue. Minimum and Maximum are typed Object so either
        /// int or double literals can be written in the attribute declaration, and both are widened
        /// to double for the control.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class ColorTemperatureAttribute : Attribute
        {
            /// <summary>
            /// The default of 1 is overwritten by the constructor argument in every instance.
            /// </summary>
            private Int32 _precisionColorTemperature = 1;
            private string _title = string.Empty;

            public ColorTemperatureAttribute(
                     Object parMinimumColorTemperature
                    , Object parMaximumColorTemperature
                    , Object parSteps
                    , Int32 parPrecisionColorTemperature
                    , String parTitle
                    )
            {
                _maximumColorTemperature = parMaximumColorTemperature;
                _minimumColorTemperature = parMinimumColorTemperature;
                _steps = parSteps;
                _precisionColorTemperature = parPrecisionColorTemperature;
                _title = parTitle;
            }
            public string Title
            {
                get
                {
                    return _title;
                }
            }
            public Object Maximum
            {
                get
                {
                    return _maximumColorTemperature;
                }
            }

            public Object Minimum
            {
                get
                {
                    return _minimumColorTemperature;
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
                    return _precisionColorTemperature;
                }
            }

            private Object _maximumColorTemperature;
            private Object _minimumColorTemperature;
            private Object _steps;

        }

        [RefreshProperties(RefreshProperties.All)]
        public override Object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (editorService != null)
            {
                frmColorTemperature gammaDlg = new frmColorTemperature();
                Int32 Precision = 1;

                ColorTemperatureAttribute att = (ColorTemperatureAttribute)context.PropertyDescriptor.Attributes[typeof(ColorTemperatureAttribute)];

                if (att != null)
                {

                    // A negative precision falls back to 1 decimal place; e.g. -2 gives 1, 0 gives
                    // 0 and 3 gives 3.
                    Precision = att.Precision >= 0 ? att.Precision : 1;

                    if (att.Title != null)
                    {
                        gammaDlg.Title = att.Title;
                    }
                    // The checks compare exact types, so a bound boxed as float or long matches
                    // neither branch and the control keeps its own range; an int bound is widened
                    // to double.
                    if (att.Minimum != null && att.Minimum.GetType() == typeof(Double))
                    {
                        gammaDlg.MinColorTemperature = (double)att.Minimum;
                    }
                    if (att.Minimum != null && att.Minimum.GetType() == typeof(int))
                    {
                        var axInt = (int)att.Minimum;
                        gammaDlg.MinColorTemperature = axInt;
                    }
                    if (att.Maximum != null && att.Maximum.GetType() == typeof(Double))
                    {
                        gammaDlg.MaxColorTemperature = (double)att.Maximum;
                    }
                    if (att.Maximum != null && att.Maximum.GetType() == typeof(int))
                    {
                        var axInt = (int)att.Maximum;
                        gammaDlg.MaxColorTemperature = axInt;
                    }

                }

                // The service is handed over before DropDownControl runs, because the control is
                // shown by that same service.
                gammaDlg._wfes = editorService;

                // Precision reaches the control only for Double values; an Int32 property always
                // gets 0 decimals, so the control shows whole numbers.
                if (value.GetType() == typeof(Double))
                {
                    gammaDlg.ColorTemperature = (Double) value;
                    gammaDlg.Decimals = Precision;
                } 
                if (value.GetType() == typeof(Int32))
                {
                    var axInt = (int)value;
                    gammaDlg.ColorTemperature = axInt;
                    gammaDlg.Decimals = 0;
                }
                // Returns only after the drop-down closes, so DialogResult below already holds the
                // user's choice.
                editorService.DropDownControl(gammaDlg);

                if (gammaDlg.DialogResult == DialogResult.OK)
                {
                    if (value.GetType() == typeof(Double))
                    {
                        value = gammaDlg.ColorTemperature;
                    }
                    if (value.GetType() == typeof(Int32))
                    {
                        // Math.Round with 0 digits sends halves to the even neighbour: 2700.5
                        // becomes 2700, 2701.5 becomes 2702 and 2700.4 becomes 2700.
                        var roundVal=(int) Math.Round(gammaDlg.ColorTemperature, 0);
                        value = roundVal;
                    }

                }
            }
            // With no editor service, or when the drop-down closes without OK, the original value
            // object is returned as it came in.
            return value;
        }

    }
}
