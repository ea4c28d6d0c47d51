using System;

namespace Common.Forms
{
    /// <summary>
    /// Registers the text factories of the common library with the resource manager, as
    /// DaliProfessional_Factory does for the program's own texts. Repeated calls register once.
    /// </summary>
    public static class CommonFormsHelper
    {
        private static bool registered = false;

        public static void Register()
        {
            if (!registered)
            {
                registered = true;
                global::Common.ResourceManager.factories.Add(new EventHandler(Library_Generated.Factory));
                global::Common.ResourceManager.factories.Add(new EventHandler(BSE_Windows_Forms_Generated.Factory));
            }
        }
    }
}
