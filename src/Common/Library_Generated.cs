using System;

// uses the following namespace
using System.Globalization;
using System.ComponentModel.Design.Serialization;

namespace Common
{
	/// <summary>
	/// Localization access
	/// </summary>
	public class Library_Generated
	{
		/// <summary>
		/// Intentionally empty.
		/// </summary>
		public static void Factory(object sender, EventArgs e)	// called by method factory	
		{}

		/// <summary>
		/// returns a text, depending on the actual culture 
		/// </summary>
		/// <param name="id">id of the text</param>
		/// <param name="ci"></param>
		/// <returns>localized text</returns>
		public static String GetString(string id, CultureInfo ci)
		{
			return id;
		}

        #region language support

        public Library_Generated()
        {}
        #endregion
    }
}
