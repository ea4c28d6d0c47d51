/*
 * Adds DaliProfessional_Generated.Factory to ResourceManager.factories when the type initializes.
 */
using System;
using Common;

namespace DaliProfessional_Common {
    [InitOnLoad]
    internal sealed class DaliProfessional_Factory {
        internal static readonly DaliProfessional_Factory _instance = new DaliProfessional_Factory();
		
        public DaliProfessional_Factory() {}
        static DaliProfessional_Factory() {
            // A static constructor runs only once, so this handler is added a single time.
            global::Common.ResourceManager.factories.Add(new EventHandler(DaliProfessional_Generated.Factory));
		}
    }
}
