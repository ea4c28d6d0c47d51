/*
 * Event handler that sets the shared static ResourceManager's default language and string lookup
 * delegate.
 */
using System;




namespace DaliProfessional_Common
{
    public partial class DaliProfessional_Generated
    {
        public static void Factory( Object sender, EventArgs e )
        {
           Common.ResourceManager.defaultLanguage = "eng";
           // Stored as a delegate, so later lookups through ResourceManager call GetString.
           Common.ResourceManager.GetStringResolver = GetString;
        }
    }
}
