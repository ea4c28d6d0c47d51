/*
 * Holds the rows of a property grid and presents them as the properties of one object. The Add
 * overloads build a CustomProperty and return its index. GetProperties creates fresh descriptors
 * on every call, named by row index and labelled by row name, and skips hidden rows. The remaining
 * ICustomTypeDescriptor members hand back TypeDescriptor's default answers for this object, with
 * custom description bypassed.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;

#endregion

namespace PropertyGridEx
{
    /// <summary>
    /// The rows of a PropertyGridEx. The grid shows the collection itself: as a type descriptor it
    /// offers one property per row.
    /// </summary>
    public class CustomPropertyCollection : List<CustomProperty>, ICustomTypeDescriptor
    {
        public int Add(object parTag, string parName, object parValue, bool parReadOnly, string parCategory, string parDescription, bool parVisible)
        {
            Add(new CustomProperty(parTag, parName, parValue, parReadOnly, parCategory, parDescription, parVisible));
            // List.Add appends, so Count - 1 is the new row's index, the same index that later
            // names its descriptor.
            return Count - 1;
        }

        public int Add(object parTag, string parName, object parValue, object parMinimum, object parMaximum, object parSteps, int parDecimals, bool parReadOnly, string parCategory, string parDescription, bool parVisible)
        {
            Add(new CustomProperty(parTag, parName, parValue, parMinimum, parMaximum, parSteps, parDecimals, parReadOnly, parCategory, parDescription, parVisible));
            return Count - 1;
        }

        #region ICustomTypeDescriptor

        /// <summary>
        /// The attributes filter is not applied; every visible row is returned.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> descriptors = new List<PropertyDescriptor>();

            foreach (CustomProperty property in this)
            {
                // Hidden rows get no descriptor. For example, with rows 0, 1 and 2 and row 1
                // hidden, the grid receives descriptors named "0" and "2".
                if (property.Visible)
                {
                    // IndexOf finds the row by reference, giving the position used as the unique
                    // descriptor name.
                    descriptors.Add(new CustomProperty.CustomPropertyDescriptor(property, IndexOf(property).ToString(), property.GetAttributes()));
                }
            }
            return new PropertyDescriptorCollection(descriptors.ToArray());
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        /// <summary>
        /// Every descriptor reads and writes through its own CustomProperty, so the collection is
        /// reported as the owner of all of them.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        public AttributeCollection GetAttributes()
        {
            // Passing true skips this ICustomTypeDescriptor, so the call does not come back into
            // these methods.
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        #endregion
    }
}
