/*
 * Lets a property grid edit a numeric level through a drop-down frmLevel control. EditValue
 * configures the control from the property's optional LevelAttribute (title, minimum, maximum and
 * decimal places), loads the current value, and waits in DropDownControl until the drop-down
 * closes. Only an OK result changes the value, and the result keeps the property's type: Double
 * values are taken as they are and Int32 values are rounded. Values of other types are not loaded
 * into the control and are returned unchanged.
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
    public class UILevelEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(
          ITypeDescriptorContext context)
        {
            return
              UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Holds the per-property settings. The bounds are typed Object so either int or double
        /// literals can be written in the attribute, and each is widened to double for the control.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class LevelAttribute : Attribute
        {
            /// <summary>
            /// Replaced by the constructor argument in every instance.
            /// </summary>
            private Int32 _precisionLevel = 1;
            private string _title = string.Empty;

            public LevelAttribute(
                     Object parMinimumLevel
                    , Object parMaximumLevel
                    , Object parSteps
                    , Int32 parPrecisionLevel
                    , String parTitle
                    )
            {
                _maximumLevel = parMaximumLevel;
                _minimumLevel = parMinimumLevel;
                _steps = parSteps;
                _precisionLevel = parPrecisionLevel;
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
                    return _maximumLevel;
                }
            }

            public Object Minimum
            {
                get
                {
                    return _minimumLevel;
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
                    return _precisionLevel;
                }
            }

            private Object _maximumLevel;
            private Object _minimumLevel;
            private Object _steps;

        }

        [RefreshProperties(RefreshProperties.All)]
        public override Object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (editorService != null)
            {
                frmLevel levelDlg = new frmLevel();
                Int32 Precision = 1;

                LevelAttribute att = (LevelAttribute)context.PropertyDescriptor.Attributes[typeof(LevelAttribute)];

                if (att != null)
                {
                    if (att.Title != null)
                    {
                        levelDlg.Title = att.Title;
                    }

                    // A negative precision becomes 1; e.g. -1 gives 1 decimal and 2 gives 2
                    // decimals.
                    Precision = att.Precision >= 0 ? att.Precision : 1;
                    // Bounds of any type other than exactly Double or Int32, such as a float, are
                    // skipped, which leaves the control's own MinLevel or MaxLevel in place.
                    if (att.Minimum != null && att.Minimum.GetType() == typeof(Double))
                    {
                        levelDlg.MinLevel = (double) att.Minimum;
                    }
                    if (att.Minimum != null && att.Minimum.GetType() == typeof(int))
                    {
                        var axInt = (int)att.Minimum;
                        levelDlg.MinLevel = axInt;
                    }
                    if (att.Maximum != null && att.Maximum.GetType() == typeof(Double))
                    {
                        levelDlg.MaxLevel = (double)att.Maximum;
                    }
                    if (att.Maximum != null && att.Maximum.GetType() == typeof(int))
                    {
                        var axInt = (int)att.Maximum;
                        levelDlg.MaxLevel = axInt;
                    }
                }

                levelDlg._wfes = editorService;

                // Precision reaches the control only for Double values; an Int32 property always
                // gets 0 decimals.
                if (value.GetType() == typeof(Double))
                {
                    levelDlg.Level = (Double) value;
                    levelDlg.Decimals = Precision;
                } 
                if (value.GetType() == typeof(Int32))
                {
                    var axInt = (int)value;
                    levelDlg.Level = axInt;
                    levelDlg.Decimals = 0;
                }
                // Blocks until the drop-down is closed, so DialogResult below reflects the user's
                // action.
                editorService.DropDownControl(levelDlg);

                if (levelDlg.DialogResult == DialogResult.OK)
                {
                    if (value.GetType() == typeof(Double))
                    {
                        value = levelDlg.Level;
                    }
                    if (value.GetType() == typeof(Int32))
                    {
                        // Math.Round with 0 digits sends halves to the even neighbour: 4.5 becomes
                        // 4, 5.5 becomes 6 and 5.4 becomes 5.
                        var roundVal=(int) Math.Round(levelDlg.Level, 0);
                        value = roundVal;
                    }

                }
            }
            return value;
        }

    }
}
