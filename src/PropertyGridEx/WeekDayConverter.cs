using System;
using System.Collections.Generic;
using System.Text;
using PropertyGridEx;


namespace PropertyGridEx
{
    /// <summary>
    /// Converts the int weekday mask to text and back for the property grid.
    /// </summary>
    public class WeekDayConverter : System.ComponentModel.TypeConverter //Diese Klasse ist dafür da den Wert vom type int zum string zu konvertieren damit in den EditBox die Tage angezeigt werden.
    {
        public enum weekDaysBit
        {
            None = 0,
            Monday = 1,
            Tuesday = 2,
            Wednesday = 4,
            Thursday = 8,
            Friday= 16,
            Saturday = 32,
            Sunday = 64,
        }
        /// <summary>
        /// Keys are localized short day names and values are the weekday bits. Add throws if two
        /// resources give the same name.
        /// </summary>
        private Dictionary<string, int> dayList = new Dictionary<String, int>();

        public WeekDayConverter() 
        {
            dayList.Add(Common.Resource.GetString("IDS_MondayShort"), 1);
            dayList.Add(Common.Resource.GetString("IDS_TuesdayShort"), 2);
            dayList.Add(Common.Resource.GetString("IDS_WednesdayShort"), 4);
            dayList.Add(Common.Resource.GetString("IDS_ThursdayShort"), 8);
            dayList.Add(Common.Resource.GetString("IDS_FridayShort"), 16);
            dayList.Add(Common.Resource.GetString("IDS_SaturdayShort"), 32);
            dayList.Add(Common.Resource.GetString("IDS_SundayShort"), 64);
        }
        //in diese Methode gibt man vom von Typ String ein und es geht in Typ Int also in byte für unser den schedule.
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }
        // in dieser Methode wird ein byte in ein string konvertiert. Zuerst überprüft man die bits und wenn ein bit gesetzt ist ( z.B. Montag ist nur gesetzt (0000 0001))
        //dann wird der String montag an string angehängt. Nach all dem wird der string zurückgegeben.
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
                                            object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is int)
            {
                string str = string.Empty;
                foreach (KeyValuePair<string,int> dayListItem in dayList)
                {
                    // Only bits 1 to 64 are shown. Higher bits are ignored and 0 gives an empty
                    // string. Example: 5 (1 | 4) gives Monday's and Wednesday's short names joined
                    // by a comma.
                    if ((dayListItem.Value & (int)value) != 0)
                    {
                        if (str.Length != 0)
                        {
                            str += ", ";
                        }
                        str += dayListItem.Key;
                    }
                }
                return str;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                return str2Int(value as string);
                
            }
            return base.ConvertFrom(context, culture, value);
        }

        private int str2Int(string parValue)
        {
            int result = 0;
            string days = parValue;
            foreach (KeyValuePair<string, int> dayListItem in dayList)
            {
                // Matching is a case-insensitive substring search, so separators and order do not
                // matter. Text without any short name gives 0, and a short name contained in
                // another also sets its own bit.
                if (days.IndexOf(dayListItem.Key, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    result |= dayListItem.Value;
                }
            }
            return result;
        }
    }
}
