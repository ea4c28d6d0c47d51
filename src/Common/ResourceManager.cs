/*
 * Serves localized strings, either through the base class's resource lookup or, for instances
 * built with the ResText id, from static tables keyed first by three-letter ISO language name and
 * then by resource id. In that mode a registered resolver callback wins; otherwise the current
 * culture's table, then the default language's, is tried, falling back to the id itself. All
 * instances share the tables, culture and factory list, and each ResText instance runs the
 * registered factory handlers on construction.
 */
namespace Common
{
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Reflection;
    using System.Globalization;
    using System.Threading;

    /// <summary>
    /// Signature of the optional override that maps a resource id and culture straight to text.
    /// </summary>
    public delegate string GetStringDelegation(string id, CultureInfo ci);

    public class ResourceManager : System.Resources.ResourceManager
    {
        public static Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Maps a displayed text back to its resource id, so GetObjectFromText can re-translate
        /// text already shown in another language.
        /// </summary>
        public static Dictionary<string, string> inverse = new Dictionary<string, string>();
        public static string defaultLanguage;
        /// <summary>
        /// Shared by all instances; the one-argument overloads use it, and setting Language
        /// replaces it for every instance at once.
        /// </summary>
        private static CultureInfo ci = Thread.CurrentThread.CurrentUICulture;

        /// <summary>
        /// True only when constructed with the ResText id; selects the table lookup over the base
        /// class lookup.
        /// </summary>
        private bool specialFeature;

        public ResourceManager(string parId)
        {
            this.specialFeature = SYROVIO.LMS.Localization.Const.ResText == parId;
            if (this.specialFeature)
            {
                this.Factory();
            }
        }

        public ResourceManager(string resource, Assembly assembly, string parId)
            : base(resource, assembly)
        {
            this.specialFeature = SYROVIO.LMS.Localization.Const.ResText == parId;
            if (this.specialFeature)
            {
                this.Factory();
            }
        }

        public static string Language
        {
            set
            {
                ci = new System.Globalization.CultureInfo(value, false);
            }

            get
            {
                return ci.ToString();
            }
        }

        public override object GetObject(string name)
        {
            return this.GetObject(name, ci);
        }
        public override object GetObject(string name, CultureInfo culture)
        {
            if (this.specialFeature)
            {
                if (GetStringResolver != null)              // if there is a callback define, use it.
                {
                    return GetStringResolver(name, culture);          // return the result from this callback.
                }
                string ret = name;
                if (texts.ContainsKey(culture.ThreeLetterISOLanguageName) && texts[culture.ThreeLetterISOLanguageName].ContainsKey(name))
                {
                    // Turns the escape sequence backslash-r-backslash-n stored in a table into a
                    // real line break, so Line1\r\nLine2 becomes two lines.
                    ret = texts[culture.ThreeLetterISOLanguageName][name].Replace(@"\r\n", "\r\n");
                }
                else if (texts.ContainsKey(defaultLanguage) && texts[defaultLanguage].ContainsKey(name))
                {
                    ret = texts[defaultLanguage][name].Replace(@"\r\n", "\r\n");
                }
                return ret;
            }
            else
            {
                return base.GetObject(name, culture);
            }
        }
        public object GetObjectFromText(string name)
        {
            return this.GetObjectFromText(name, ci);
        }
        public object GetObjectFromText(string text, CultureInfo culture)
        {
            string ret = text;
            // Text without a known id is returned unchanged, and the resolver callback is not
            // consulted on this path.
            if (inverse.ContainsKey(text))
            {
                string key = inverse[text];
                if (texts.ContainsKey(culture.ThreeLetterISOLanguageName) && texts[culture.ThreeLetterISOLanguageName].ContainsKey(key))
                {
                    ret = texts[culture.ThreeLetterISOLanguageName][key].Replace(@"\r\n", "\r\n");
                }
                else if (texts.ContainsKey(defaultLanguage) && texts[defaultLanguage].ContainsKey(key))
                {
                    ret = texts[defaultLanguage][key].Replace(@"\r\n", "\r\n");
                }
            }
            return ret;
        }
        private static List<EventHandler> factories_ = new List<EventHandler>();
        public static List<EventHandler> factories { get { return factories_; } }
        public static GetStringDelegation GetStringResolver { get; set; }
        public void Factory()
        {
            foreach (EventHandler factory in factories)
            {
                // Handlers get a null sender and null arguments and run in registration order;
                // handlers added after construction do not run for this instance.
                factory(null, null);
            }
        }
    }
}
