/*
 * Describes one property-grid row and turns it into what System.ComponentModel needs to show and
 * edit it. GetAttributes converts the row's category, help, read-only flag, visibility and chosen
 * editor into attributes. It also adds the editor-specific attribute built from minimum, maximum,
 * steps, decimals, value or name. CustomPropertyDescriptor wraps a row, reads and writes its
 * Value, and reports a type that decides which converter the grid uses. For listBox rows, the
 * reported type is string and ListBoxConverter supplies the names from Datasource through the
 * descriptor in the grid's context. SetValue maps a chosen name back to its BoxData.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Net;

#endregion

namespace PropertyGridEx
{
    /// <summary>
    /// One row of a PropertyGridEx: name, value, category and help text, plus the editor that the
    /// row opens (UsedEditor) and that editor's limits.
    /// </summary>
    public class CustomProperty
    {
        /// <summary>
        /// Picks the editor attributes GetAttributes adds. none adds no editor, so the grid edits
        /// Value with the default editor for its runtime type. listBox adds only a converter.
        /// </summary>
        public enum usedEditorType
        {
            none,
            waitTime,
            listBox,
            level,
            startTime,
            ipAddress,
            colorTemperature,
            RGB,
            weekDay,
            folderBrowserEditor,
            fileNameEditor,
            slider
        }

        private string name = string.Empty;
        private object value = null;
        private object tag = null;
        private bool readOnly = false;
        private string category = string.Empty;
        private string description = string.Empty;
        private bool visible = true;
        /// <summary>
        /// Passed unchanged to the editor attributes: level, colorTemperature and slider receive
        /// minimum, maximum and steps, while waitTime receives only maximum.
        /// </summary>
        private object minimum = null;
        private object maximum = null;
        private object steps = null;
        /// <summary>
        /// Defaults to 1; only the second constructor changes it.
        /// </summary>
        private int decimals = 1;
        private usedEditorType usedEditor = usedEditorType.none;
        private object datasource = null;
        private object selectedItem = null;
        /// <summary>
        /// Used only by fileNameEditor rows; the default produces no SaveFileAttribute.
        /// </summary>
        private UIFilenameEditor.FileDialogType fileNameDialogType = UIFilenameEditor.FileDialogType.LoadFileDialog;
        private string fileNameFilter = string.Empty;

        /// <summary>
        /// Rows built here keep minimum, maximum and steps null and decimals 1.
        /// </summary>
        public CustomProperty(object parTag, string parName, object parValue, bool parReadOnly, string parCategory, string parDescription, bool parVisible)
        {
            tag = parTag;
            name = parName;
            value = parValue;
            readOnly = parReadOnly;
            category = parCategory;
            description = parDescription;
            visible = parVisible;
        }

        /// <summary>
        /// Chains to the basic constructor, then stores the limits used by the level, colour
        /// temperature, slider and wait time editors.
        /// </summary>
        public CustomProperty(object parTag, string parName, object parValue, object parMinimum, object parMaximum, object parSteps, int parDecimals, bool parReadOnly, string parCategory, string parDescription, bool parVisible)
            : this(parTag, parName, parValue, parReadOnly, parCategory, parDescription, parVisible)
        {
            minimum = parMinimum;
            maximum = parMaximum;
            steps = parSteps;
            decimals = parDecimals;
        }

        /// <summary>
        /// Shown as the row's label (DisplayName), not used as the descriptor name, so several rows
        /// may share it.
        /// </summary>
        public string Name { get { return name; } set { name = value; } }
        public object Value { get { return value; } set { this.value = value; } }
        public object Tag { get { return tag; } set { tag = value; } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; } }
        public string Category { get { return category; } set { category = value; } }
        public string Description { get { return description; } set { description = value; } }
        public bool Visible { get { return visible; } set { visible = value; } }
        public usedEditorType UsedEditor { get { return usedEditor; } set { usedEditor = value; } }

        /// <summary>
        /// The entries of a listBox row: a List of Common.Controls.BoxData.
        /// </summary>
        public object Datasource { get { return datasource; } set { datasource = value; } }

        /// <summary>
        /// The BoxData chosen in a listBox row; Value then holds its name.
        /// </summary>
        public object SelectedItem { get { return selectedItem; } set { selectedItem = value; } }

        public UIFilenameEditor.FileDialogType FileNameDialogType { get { return fileNameDialogType; } set { fileNameDialogType = value; } }
        /// <summary>
        /// Handed to UIFilenameEditor.FileDialogFilterAttribute; only fileNameEditor rows use it.
        /// </summary>
        public string FileNameFilter { get { return fileNameFilter; } set { fileNameFilter = value; } }

        /// <summary>
        /// Attributes of the row: category, help, read-only, visibility and the editor with its
        /// own attribute.
        /// </summary>
        internal Attribute[] GetAttributes()
        {
            // A new array is built on each call, so it reflects the row's current settings.
            List<Attribute> attrs = new List<Attribute>();

            attrs.Add(new CategoryAttribute(category));
            attrs.Add(new DescriptionAttribute(description));
            attrs.Add(new ReadOnlyAttribute(readOnly));
            attrs.Add(new BrowsableAttribute(visible));

            // none, and any value without a case here, yields only the four common attributes.
            switch (usedEditor)
            {
                case usedEditorType.waitTime:
                    attrs.Add(new EditorAttribute(typeof(UIWaitTimeEditor), typeof(UITypeEditor)));
                    attrs.Add(new UIWaitTimeEditor.WaitTimeAttribute(maximum));
                    break;

                case usedEditorType.level:
                    attrs.Add(new EditorAttribute(typeof(UILevelEditor), typeof(UITypeEditor)));
                    // Receives the row name as well as the limits.
                    attrs.Add(new UILevelEditor.LevelAttribute(minimum, maximum, steps, decimals, name));
                    break;

                case usedEditorType.startTime:
                    attrs.Add(new EditorAttribute(typeof(UIStartTimeEditor), typeof(UITypeEditor)));
                    // A Value that is not a DateTime gives the current time at the moment the
                    // attributes are built.
                    attrs.Add(new UIStartTimeEditor.StartTimeAttribute((value is DateTime) ? (DateTime)value : DateTime.Now));
                    break;

                case usedEditorType.ipAddress:
                    {
                        IPAddress adr = value as IPAddress;
                        if ((adr == null) && (value != null))
                        {
                            IPAddress.TryParse(value.ToString(), out adr);
                        }
                        attrs.Add(new EditorAttribute(typeof(UIIpAddressEditor), typeof(UITypeEditor)));
                        attrs.Add(new UIIpAddressEditor.IpAddressAttribute(adr, name));
                    }
                    break;

                case usedEditorType.colorTemperature:
                    attrs.Add(new EditorAttribute(typeof(UIColorTemperatureEditor), typeof(UITypeEditor)));
                    attrs.Add(new UIColorTemperatureEditor.ColorTemperatureAttribute(minimum, maximum, steps, decimals, name));
                    break;

                case usedEditorType.RGB:
                    attrs.Add(new EditorAttribute(typeof(UIRGBEditor), typeof(UITypeEditor)));
                    // A Value that is not a Color gives Color.Empty.
                    attrs.Add(new UIRGBEditor.RGBAttribute((value is Color) ? (Color)value : Color.Empty, name));
                    break;

                case usedEditorType.weekDay:
                    {
                        UIWeekDayEditor.WeekDayAttribute att = new UIWeekDayEditor.WeekDayAttribute();
                        // The attribute is filled only from an int Value; any other Value leaves
                        // it at its default.
                        if (value is int)
                        {
                            att.Set((int)value);
                        }
                        attrs.Add(new EditorAttribute(typeof(UIWeekDayEditor), typeof(UITypeEditor)));
                        // The converter is added alongside the editor so the grid's text cell is
                        // formatted by WeekDayConverter.
                        attrs.Add(new TypeConverterAttribute(typeof(WeekDayConverter)));
                        attrs.Add(att);
                    }
                    break;

                case usedEditorType.folderBrowserEditor:
                    attrs.Add(new EditorAttribute(typeof(UIFolderBrowserEditor), typeof(UITypeEditor)));
                    break;

                case usedEditorType.fileNameEditor:
                    attrs.Add(new EditorAttribute(typeof(UIFilenameEditor), typeof(UITypeEditor)));
                    attrs.Add(new UIFilenameEditor.FileDialogFilterAttribute(fileNameFilter));
                    // The dialog type adds a marker attribute only for SaveFileDialog;
                    // LoadFileDialog adds nothing.
                    if (fileNameDialogType == UIFilenameEditor.FileDialogType.SaveFileDialog)
                    {
                        attrs.Add(new UIFilenameEditor.SaveFileAttribute());
                    }
                    break;

                case usedEditorType.slider:
                    attrs.Add(new EditorAttribute(typeof(UISliderEditor), typeof(UITypeEditor)));
                    attrs.Add(new UISliderEditor.SliderRangeAttribute(minimum, maximum, steps, decimals));
                    break;

                case usedEditorType.listBox:
                    // No EditorAttribute is added here; the drop-down comes from the converter's
                    // exclusive standard values.
                    attrs.Add(new TypeConverterAttribute(typeof(ListBoxConverter)));
                    break;
            }
            return attrs.ToArray();
        }

        /// <summary>
        /// The descriptor the grid reads and writes the row through. PropertyControl finds rows by
        /// this class name. The grid keeps one row per descriptor name and labels repeat (each step's
        /// Action), so the name is the row's own and DisplayName gives the label.
        /// </summary>
        public class CustomPropertyDescriptor : PropertyDescriptor
        {
            private CustomProperty customProperty;

            /// <summary>
            /// CustomPropertyCollection passes the row's index as text here, for example "3", so
            /// descriptor names are unique.
            /// </summary>
            public CustomPropertyDescriptor(CustomProperty parCustomProperty, string parName, Attribute[] parAttrs)
                : base(parName, parAttrs)
            {
                customProperty = parCustomProperty;
            }

            public CustomProperty CustomProperty
            {
                get { return customProperty; }
            }

            public override Type ComponentType
            {
                get { return typeof(CustomProperty); }
            }

            public override bool IsReadOnly
            {
                get { return customProperty.ReadOnly; }
            }

            public override Type PropertyType
            {
                get
                {
                    // A listBox row reports string so ListBoxConverter, a StringConverter, handles
                    // the cell. A null Value also reports string. Otherwise the runtime type
                    // decides the converter; for example, an int Value of 5 reports Int32.
                    if ((customProperty.UsedEditor == usedEditorType.listBox) || (customProperty.Value == null))
                    {
                        return typeof(string);
                    }
                    return customProperty.Value.GetType();
                }
            }

            public override string DisplayName
            {
                get { return customProperty.Name; }
            }

            /// <summary>
            /// Reset is not offered, so ResetValue is never reached from the grid's Reset command.
            /// </summary>
            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override void ResetValue(object component)
            {
            }

            /// <summary>
            /// Returning false means the grid never shows the value in bold as changed from its
            /// default.
            /// </summary>
            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }

            /// <summary>
            /// The component argument is ignored; the row is fixed when the descriptor is made.
            /// </summary>
            public override object GetValue(object component)
            {
                return customProperty.Value;
            }

            /// <summary>
            /// A listBox row takes the entry's name; SelectedItem becomes the matching BoxData.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                // Each entry's Name is compared with the value's text. The first match wins. If
                // nothing matches, SelectedItem keeps its previous entry, and a null value matches
                // only an entry whose Name is null.
                if (customProperty.UsedEditor == usedEditorType.listBox)
                {
                    List<Common.Controls.BoxData> list = customProperty.Datasource as List<Common.Controls.BoxData>;
                    if (list != null)
                    {
                        foreach (Common.Controls.BoxData box in list)
                        {
                            if (box.Name == ((value == null) ? null : value.ToString()))
                            {
                                customProperty.SelectedItem = box;
                                break;
                            }
                        }
                    }
                }
                // Value is stored even when no entry matched.
                customProperty.Value = value;
                // Notifies handlers registered through AddValueChanged for this component.
                OnValueChanged(component, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Offers the names of a listBox row's Datasource as a fixed drop-down list.
        /// </summary>
        public class ListBoxConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Exclusive values make the cell a pick list, so the user cannot type a name that is
            /// not in Datasource.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                List<string> names = new List<string>();
                // The context can be null, for example when the converter is queried outside the
                // grid; the list is then empty.
                CustomPropertyDescriptor descriptor = (context != null) ? context.PropertyDescriptor as CustomPropertyDescriptor : null;

                if (descriptor != null)
                {
                    List<Common.Controls.BoxData> list = descriptor.CustomProperty.Datasource as List<Common.Controls.BoxData>;
                    if (list != null)
                    {
                        foreach (Common.Controls.BoxData box in list)
                        {
                            names.Add(box.Name);
                        }
                    }
                }
                // Returns an empty collection when there is no descriptor or the Datasource is not
                // a List of BoxData.
                return new StandardValuesCollection(names);
            }
        }
    }
}
