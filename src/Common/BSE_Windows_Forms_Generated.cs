/*
 * Provides two static helpers: Factory, an event handler with an empty body, and GetString, which
 * hands back the id it is given.
 */
using System;


using System.Resources;
using System.Windows.Forms;
using System.Globalization;


namespace Common {
    /// <summary>
    /// Summary description for BSE_Windows_Forms_Generated.
    /// </summary>
    public class BSE_Windows_Forms_Generated {
        //#########################################################################################
        //  USED AT Focus Out EVENTS
        //#########################################################################################
        public static void Factory(System.Object sender, System.EventArgs e) {
        }





#region Get String Handling
        /// <summary>
        /// Returns the id unchanged and never reads ci, so callers get the key itself for any
        /// culture, including a null one.
        /// </summary>
        public  static string GetString(string id, CultureInfo ci) {                    //Highest speed
            return id;
        }
#endregion
    }
}
