/*
 * Edits a set of weekdays, stored as an int bit mask, through a drop-down frmWeekDay control with
 * one flag per day. The property's WeekDayAttribute also converts between mask and flags.
 * EditValue loads the current int into it, copies its seven day flags into the control and shows
 * the drop-down. On OK it copies the flags back and returns the attribute's combined WeekDays
 * mask. The mask lives in the attribute object between these steps, and without the attribute the
 * control still opens but its result is not used.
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
    public class UIWeekDayEditor : UITypeEditor
    {

        public override UITypeEditorEditStyle GetEditStyle(
          ITypeDescriptorContext context)
        {
            return
              UITypeEditorEditStyle.DropDown;
        }

        [AttributeUsage(AttributeTargets.Property)]
        public class WeekDayAttribute : Attribute
        {
            /// <summary>
            /// The combined mask; it is 0 (no days) until Set, WeekDays or a day setter changes it.
            /// </summary>
            int weekDays = 0;
            /// <summary>
            /// One bit per day with Monday lowest: Monday, Wednesday and Friday give 1 + 4 + 16 =
            /// 21, and all seven days give 127.
            /// </summary>
            public enum weekDaysBit
            {
                None = 0,
                Monday = 1,
                Tuesday = 2,
                Wednesday = 4,
                Thursday = 8,
                Friday = 16,
                Saturday = 32,
                Sunday = 64
            }
            public int WeekDays
            {
                get
                {
                    return weekDays;
                }

                set
                {
                    weekDays = value;
                }
            }
            /// <summary>
            /// Returns parField with the mask bits turned on or off and every other bit as it was;
            /// e.g. SetBit(5, 2, true) is 7 and SetBit(7, 4, false) is 3.
            /// </summary>
            private int SetBit(int parField, int parMask, bool parValue)
            {
                int res = 0;
                if (parValue == true)
                {
                    res = parField | parMask;
                }
                else
                {
                    res = parField & (~parMask);
                }
                return res;

            }
            /// <summary>
            /// True when any bit of parMask is present in parField; e.g. isSet(21, 4) is true and
            /// isSet(21, 2) is false.
            /// </summary>
            private bool isSet(int parField, int parMask)
            {
                return ((parField & parMask) == 0) ? false : true;

            }

            public WeekDayAttribute()
            {
            }
            /// <summary>
            /// Replaces the whole mask, including bits above Sunday; e.g. Set(21) makes Monday,
            /// Wednesday and Friday true and the other days false.
            /// </summary>
            public bool Set(int parWeekDays )
            {
                bool res = false;
                try
                {
                    weekDays = parWeekDays;
                    res = true;
                }
                catch
                {
                    ;
                }

                return res;
            }

            /// <summary>
            /// Each day property reads or changes only its own bit of weekDays, so setting days in
            /// any order builds the same mask.
            /// </summary>
            public bool Monday
            {
                get
                {
                    return (isSet(weekDays, (int)weekDaysBit.Monday));
                }
                set
                {
                    weekDays = SetBit(weekDays, (int)weekDaysBit.Monday, value);
                }
            }

            public bool Tuesday
            {
                get
                {
                    return (isSet(weekDays, (int)weekDaysBit.Tuesday));
                }
                set
                {
                    weekDays = SetBit(weekDays, (int)weekDaysBit.Tuesday, value);
                }
            }
            public bool Wednesday
            {
                get
                {
                    return (isSet(weekDays, (int)weekDaysBit.Wednesday));
                }
                set
                {
                    weekDays = SetBit(weekDays, (int)weekDaysBit.Wednesday, value);
                }
            }

            public bool Thursday
            {
                get
                {
                    return (isSet(weekDays, (int)weekDaysBit.Thursday));
                }
                set
                {
                    weekDays = SetBit(weekDays, (int)weekDaysBit.Thursday, value);
                }
            }

            public bool Friday
            {
                get
                {
                    return (isSet(weekDays, (int)weekDaysBit.Friday));
                }
                set
                {
                    weekDays = SetBit(weekDays, (int)weekDaysBit.Friday, value);
                }
            }

            public bool Saturday
            {
                get
                {
                    return (isSet(weekDays, (int)weekDaysBit.Saturday));
                }
                set
                {
                    weekDays = SetBit(weekDays, (int)weekDaysBit.Saturday, value);
                }
            }

            public bool Sunday
            {
                get
                {
                    return (isSet(weekDays, (int)weekDaysBit.Sunday));
                }
                set
                {
                    weekDays = SetBit(weekDays, (int)weekDaysBit.Sunday, value);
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
                frmWeekDay wdDlg = new frmWeekDay();

                // The dialog starts from the current value, loaded into the attribute when it is an int.
                WeekDayAttribute att = (WeekDayAttribute)context.PropertyDescriptor.Attributes[typeof(WeekDayAttribute)];
                if (att != null && value is int)
                    att.Set((int)value);

                // Without the attribute, the control keeps its own default flags.
                if (att != null)
                {
                    wdDlg.Monday = att.Monday;
                    wdDlg.Tuesday = att.Tuesday;
                    wdDlg.Wednesday = att.Wednesday;
                    wdDlg.Thursday = att.Thursday;
                    wdDlg.Friday = att.Friday;
                    wdDlg.Saturday = att.Saturday;
                    wdDlg.Sunday = att.Sunday;
                }

                wdDlg._wfes = editorService;

                // DropDownControl blocks until the drop-down closes, so DialogResult is read only
                // after the user is done.
                editorService.DropDownControl(wdDlg);

                // The attribute is the only path from the control's flags back to an int, so a
                // missing attribute keeps the old value even on OK. Copying the seven flags
                // rewrites only the low seven bits; any higher bits loaded by Set stay in the
                // result.
                if (wdDlg.DialogResult == DialogResult.OK && att != null)
                {
                    att.Monday = wdDlg.Monday;
                    att.Tuesday = wdDlg.Tuesday;
                    att.Wednesday = wdDlg.Wednesday;
                    att.Thursday = wdDlg.Thursday;
                    att.Friday = wdDlg.Friday;
                    att.Saturday = wdDlg.Saturday;
                    att.Sunday = wdDlg.Sunday;
                    // E.g. with only Monday and Sunday checked, and no higher bits loaded, the
                    // returned mask is 1 + 64 = 65.
                    value = att.WeekDays;
                }
            }
            return value;
        }

    }
}
