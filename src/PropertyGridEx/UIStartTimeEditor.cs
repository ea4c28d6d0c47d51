/*
 * Edits a DateTime property in a property grid by showing a frmStartTime control as a drop-down.
 * GetEditStyle returns DropDown, so the grid shows an arrow button and then calls EditValue.
 * EditValue fills the control first from an optional StartTimeAttribute and then from the current
 * value, shows it, and returns the control's time only on an OK result; otherwise the incoming
 * value is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace PropertyGridEx
{

    public class UIStartTimeEditor : UITypeEditor
	{

		/// <summary>
		/// Placed on a property to supply a start time that EditValue passes to the control.
		/// </summary>
		[AttributeUsage(AttributeTargets.Property)]
		public class StartTimeAttribute : Attribute
		{
			DateTime _time;

			public DateTime Time {
				get { return this._time; }
			}

			public StartTimeAttribute(DateTime parTime)
			{
				this._time = parTime;
			}
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// RefreshProperties.All makes the grid reread every property after an edit.
		/// </summary>
		[RefreshProperties(System.ComponentModel.RefreshProperties.All)]
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			//hole den inputService, um das Formular mit dem Listenfeld anzuzeigen
			IWindowsFormsEditorService _wfes = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			// When no editor service is available, nothing is shown and the value comes back as it
			// was.
			if (_wfes != null)
			{
				//Instanz des Dialogfensters erstellen
                frmStartTime dlg = new frmStartTime();
				//Attribut der Eigenschaft aus dem Context holen
				StartTimeAttribute attr = (StartTimeAttribute)context.PropertyDescriptor.Attributes[typeof(StartTimeAttribute)];

				if (attr != null)
				{
					//wenn vorhanden, dann übergebe Wert an Dialog
					dlg.StartTime = attr.Time;
				}

				dlg._wfes = _wfes;

				// Assigned after the attribute's time, so a current DateTime value wins over the
				// attribute.
				if (value.GetType() == typeof(DateTime))
				{
                    dlg.StartTime = (DateTime)value;
				}

				//Dialogfenster als Drop-Down-Fenster anzeigen
				_wfes.DropDownControl(dlg);

				// DropDownControl returns once the drop-down closes; only an OK result takes over
				// the new time.
				if (dlg.DialogResult == System.Windows.Forms.DialogResult.OK)
				{
					if (value.GetType() == typeof(DateTime))
					{
                        value = dlg.StartTime;
					}
				}
			}
			return value;
		}
    }
}
