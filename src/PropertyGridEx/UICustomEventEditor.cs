/*
 * Turns a property-grid entry into a button that runs a caller-supplied delegate. GetEditStyle
 * offers a modal (ellipsis) editor for writable properties on a live instance. EditValue invokes
 * the OnClick delegate taken from the property's DelegateAttribute and returns whatever that
 * delegate produces as the new value. The delegate and the sending descriptor are cached in fields
 * on the first edit and reused by later calls on the same editor instance.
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
    public class UICustomEventEditor : UITypeEditor
    {
        /// <summary>
        /// Callback shape: it receives the property's CustomPropertyDescriptor as sender and null
        /// EventArgs, and returns the value to store in the property.
        /// </summary>
        public delegate Object OnClick(Object sender, EventArgs e);
        protected OnClick m_MethodDelegate;
        protected CustomProperty.CustomPropertyDescriptor m_sender;

        //--------------------------------------------------------------------

        public override UITypeEditorEditStyle GetEditStyle(
          ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                // Read-only properties get no button, because the style drops to None.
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
        public class DelegateAttribute : Attribute
        {
            protected OnClick m_MethodDelegate;

            public OnClick GetMethod
            {
                get
                {
                    return m_MethodDelegate;
                }
            }

            public DelegateAttribute(OnClick MethodDelegate)
            {
                m_MethodDelegate = MethodDelegate;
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
                // Without a context, provider or instance there is no descriptor to read, so the
                // base UITypeEditor result is returned.
                return (base.EditValue(provider, value));
            }

            // The delegate is looked up only on the first edit and then kept for the life of this
            // editor instance.
            if (m_MethodDelegate == null)
            {
                DelegateAttribute att = (DelegateAttribute)context.PropertyDescriptor.Attributes[typeof(DelegateAttribute)];
                m_MethodDelegate = att.GetMethod;
            }
            if (m_sender == null)
            {
                // The as-cast yields null when the descriptor is not a CustomPropertyDescriptor,
                // and that null is then passed on as sender.
                m_sender = context.PropertyDescriptor as CustomProperty.CustomPropertyDescriptor;
            }
            value = m_MethodDelegate(m_sender, null);

            return (value);
        }
    }
}
