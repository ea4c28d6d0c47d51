/*
 * Builds a fixed table of supported languages, each tied to a culture name, a two-letter code, a
 * native display name and a lazily loaded flag image, and lets callers pick the subset to offer.
 * LanguageSelector fills its info table in the constructor. AddLanguage then copies chosen entries
 * into a list sorted by native name, and every lookup walks that sorted list. LanguageEntry wraps
 * the same LanguageInfo instance held in the table, so a flag set through an entry is also seen
 * through the table. The CurrentLanguage culture string is stored on its own and is not checked
 * against either list.
 */
using System;
using System.Collections.Generic;

using Common;

namespace Common
{
    public class Languages
    {
        public enum Language { Bulgarian, Croatian, Czech, Dutch, English, Estonian, French, German, GermanBavarian, Italian, Hungarian, Latvian, Lithuanian, Polish, Portuguese, Romanian, Russian, Serbian, Slovakian, Slovenian, Spanish, Swedish, Turkish, Ukrainian };

        /// <summary>
        /// These culture names are passed to CultureInfo to get native names, and their first two
        /// characters become the two-letter code, so "de-BY" yields "de" and the neutral "sr"
        /// yields "sr".
        /// </summary>
        public const string T_Culture_Bulgarian = "bg-BG";
        public const string T_Culture_Croatian = "hr-HR";
        public const string T_Culture_Czech = "cs-CZ";
        public const string T_Culture_Dutch = "nl-NL";
        public const string T_Culture_Estonian = "et-EE";
        public const string T_Culture_English = "en-US";
        public const string T_Culture_French = "fr-FR";
        public const string T_Culture_German = "de-DE";
        public const string T_Culture_GermanBavarian = "de-BY";
        public const string T_Culture_Hungarian = "hu-HU";
        public const string T_Culture_Italian = "it-IT";
        public const string T_Culture_Latvian = "lv-LV";
        public const string T_Culture_Lithuanian = "lt-LT";
        public const string T_Culture_Polish = "pl-PL";
        public const string T_Culture_Portuguese = "pt-PT";
        public const string T_Culture_Romanian = "ro-RO";
        public const string T_Culture_Russian = "ru-RU";
        public const string T_Culture_Serbian = "sr";
        public const string T_Culture_Slovakian = "sk-SK";
        public const string T_Culture_Slovenian = "sl-SI";
        public const string T_Culture_Spanish = "es-ES";
        public const string T_Culture_Swedish = "sv-SE";
        public const string T_Culture_Turkish = "tr-TR";
        public const string T_Culture_Ukrainian = "uk-UA";
    }

    /// <summary>
    /// Only Culture and Flag can change after construction. The display name is computed once in
    /// the constructor, so setting Culture later does not refresh LangName.
    /// </summary>
    public class LanguageInfo
    {
        public Languages.Language Lang
        {
            get { return lang; }
        }

        public string Culture
        {
            get { return culture; }
            set
            {
                try
                {
                    culture = value;
                }
                catch
                { 
                }
            }
        }

        public string LangName
        {
            get { return langName; }
        }

        public string TwoLetterISOLanguageName
        {
            get { return twoLetterISOLanguageName; }
        }

        private string FlagImageId
        {
            get { return flagImageId; }
            // Changing the id clears the cached bitmap so that Flag loads the new image; assigning
            // the same id keeps the cache.
            set
            {
                try
                { 
                    if (flagImageId != value)
                    {
                        flagImageId = value;
                        flag = null;
                    }
                }
                catch
                { 
                }
            }
        }

        /// <summary>
        /// Loads the bitmap on first read and caches it. If the loader returns null, every later
        /// read tries again, and assigning null forces a reload on the next read.
        /// </summary>
        public object Flag
        {
            get
            {
                if (flag == null && flagImageId != null && flagImageId.Length > 0)
                {
                    flag = Resource.GetBitmap(flagImageId, "LibrarySyrovio");
                }
                return flag;
            }
            set
            {
                flag = value;
            }
        }

        private Languages.Language lang = Languages.Language.English;
        private string culture = string.Empty;
        private string langName = string.Empty;
        private string twoLetterISOLanguageName = string.Empty;
        /// <summary>
        /// This field is public so LanguageEntry can expose it; writing it directly bypasses the
        /// FlagImageId setter and does not clear the cached bitmap.
        /// </summary>
        public string flagImageId = string.Empty;
        private object flag = null;

        /// <summary>
        /// The culture and the two-letter code must both be stored before SetLanguageName runs,
        /// because it reads the first and falls back to the second.
        /// </summary>
        public LanguageInfo(Languages.Language parLanguage, string parCulture, string parTwoLetterISOLanguageName, string parFlagImageId)
        {
            try
            {
                lang = parLanguage;
                Culture = parCulture;
                FlagImageId = parFlagImageId;
                twoLetterISOLanguageName = parTwoLetterISOLanguageName;
                SetLanguageName();
            }
            catch
            { 
            }
        }

        /// <summary>
        /// The Bavarian culture gets a fixed name because the switch matches it before any
        /// CultureInfo is built. Other cultures take the native name from .NET culture data. If the
        /// full culture name fails, the two-letter code is tried, and if that also fails the outer
        /// catch leaves LangName empty.
        /// </summary>
        private void SetLanguageName()
        {
            try
            { 
                System.Globalization.CultureInfo ci = null;
                switch (culture)
                {
                    case Languages.T_Culture_GermanBavarian:    // baue eigene Sprache für Bayrisch auf
                        langName = "Deutsch (Bayern)";
                        break;
                    default:
                        try
                        {
                            ci = new System.Globalization.CultureInfo(culture, false);
                        }
                        catch
                        {
                            ci = new System.Globalization.CultureInfo(twoLetterISOLanguageName, false);
                        }
                        if (ci != null)
                        {
                            langName = ci.NativeName;
                            if (langName.Length > 0)
                            {
                                // Upper-cases only the first character, so "français (France)"
                                // becomes "Français (France)" and the rest is unchanged.
                                langName = langName.Substring(0, 1).ToUpper() + langName.Substring(1, langName.Length - 1);
                            }
                        }
                        break;
                }
            }
            catch
            { 
            }
        }
    }

    /// <summary>
    /// Thin view over a shared LanguageInfo; every property reads through to it, so an entry holds
    /// no state of its own.
    /// </summary>
    public class LanguageEntry
    {
        public string Name
        {
            get { return li.LangName; }
        }

        public string Culture
        {
            get { return li.Culture; }
        }

        public string TwoLetterISOLanguageName
        {
            get { return li.TwoLetterISOLanguageName; }
        }

        public object Flag
        {
            get { return li.Flag; }
            set { li.Flag = value; }
        }

        public string FlagImageId
        {
            get { return li.flagImageId; }
        }
        public Languages.Language Lang
        {
            get { return li.Lang; }
        }

        private LanguageInfo li = null;

        public LanguageEntry(LanguageInfo parLanguage)
        {
            try
            { 
                li = parLanguage;
            }
            catch
            { 
            }
        }
    }

    public class LanguageSelector
    {
        /// <summary>
        /// Keyed by enum value and filled once in the constructor with every supported language.
        /// </summary>
        private SortedList<Languages.Language, LanguageInfo> infoList = new SortedList<Languages.Language, LanguageInfo>();
        /// <summary>
        /// Keyed by native display name, so LanguageList enumerates alphabetically by that name
        /// rather than in enum order, and two languages with the same native name cannot both be
        /// added.
        /// </summary>
        private SortedList<string, LanguageEntry> languageList = new SortedList<string, LanguageEntry>();
        private string currentLanguage = Languages.T_Culture_English;

        public LanguageSelector()
        {
            // alle unterstützten Sprachen in Sprachinfoliste aufnehmen
            AddInfo(Languages.Language.Bulgarian, Languages.T_Culture_Bulgarian, "Flag_Bulgarian");
            AddInfo(Languages.Language.Croatian, Languages.T_Culture_Croatian, "Flag_Croatian");
            AddInfo(Languages.Language.Czech, Languages.T_Culture_Czech, "Flag_Czech");
            AddInfo(Languages.Language.Dutch, Languages.T_Culture_Dutch, "Flag_Dutch");
            AddInfo(Languages.Language.English, Languages.T_Culture_English, "Flag_English");
            AddInfo(Languages.Language.Estonian, Languages.T_Culture_Estonian, "Flag_Estonian");
            AddInfo(Languages.Language.French, Languages.T_Culture_French, "Flag_French");
            AddInfo(Languages.Language.German, Languages.T_Culture_German, "Flag_German");
            AddInfo(Languages.Language.GermanBavarian, Languages.T_Culture_GermanBavarian, "Flag_GermanBavarian");
            AddInfo(Languages.Language.Hungarian, Languages.T_Culture_Hungarian, "Flag_Hungarian");
            AddInfo(Languages.Language.Italian, Languages.T_Culture_Italian, "Flag_Italian");
            AddInfo(Languages.Language.Latvian, Languages.T_Culture_Latvian, "Flag_Latvian");
            AddInfo(Languages.Language.Lithuanian, Languages.T_Culture_Lithuanian, "Flag_Lithuanian");
            AddInfo(Languages.Language.Polish, Languages.T_Culture_Polish, "Flag_Polish");
            AddInfo(Languages.Language.Portuguese, Languages.T_Culture_Portuguese, "Flag_Portuguese");
            AddInfo(Languages.Language.Romanian, Languages.T_Culture_Romanian, "Flag_Romanian");
            AddInfo(Languages.Language.Russian, Languages.T_Culture_Russian, "Flag_Russian");
            AddInfo(Languages.Language.Spanish, Languages.T_Culture_Spanish, "Flag_Spanish");
            AddInfo(Languages.Language.Serbian, Languages.T_Culture_Serbian, "Flag_Serbian");
            AddInfo(Languages.Language.Slovakian, Languages.T_Culture_Slovakian, "Flag_Slovacian");
            AddInfo(Languages.Language.Slovenian, Languages.T_Culture_Slovenian, "Flag_Slovenian");
            AddInfo(Languages.Language.Swedish, Languages.T_Culture_Swedish, "Flag_Swedish");
            AddInfo(Languages.Language.Turkish, Languages.T_Culture_Turkish, "Flag_Turkish");
            AddInfo(Languages.Language.Ukrainian, Languages.T_Culture_Ukrainian, "Flag_Ukrainian");
        }

        /// <summary>
        /// Derives the two-letter code from the first two characters of the culture, lower-cased. A
        /// language already in the table is ignored, and a culture shorter than two characters
        /// throws inside the try and is skipped.
        /// </summary>
        private void AddInfo(Languages.Language parLanguage, string parCulture, string parImageId)
        {
            try
            {
                string twoLetterISOLanguageName = string.Empty;

                if (!infoList.ContainsKey(parLanguage))
                {
                    twoLetterISOLanguageName = parCulture.Substring(0, 2).ToLower();
                    infoList.Add(parLanguage, new LanguageInfo(parLanguage, parCulture, twoLetterISOLanguageName, parImageId));
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// Adds only languages that are in the table and not yet listed. Because the list key is
        /// the native name, a duplicate name makes Add throw; the catch swallows this and the
        /// language is not added.
        /// </summary>
        public void AddLanguage(Languages.Language parLanguage)
        {
            try
            {
                if (infoList.ContainsKey(parLanguage) && !Contains(parLanguage))
                {
                    languageList.Add(infoList[parLanguage].LangName, new LanguageEntry(infoList[parLanguage]));
                }
            }
            catch
            { 
            }
        }

        public SortedList<string, LanguageEntry> LanguageList
        { 
            get { return languageList; }
        }

        /// <summary>
        /// Both overloads delegate to the matching GetLanguage and report whether it found an
        /// entry.
        /// </summary>
        public bool Contains(Languages.Language parLanguage)
        {
            bool back = false;
            try
            { 
                back = GetLanguage(parLanguage) != null;
            }
            catch
            { 
            }
            return back;
        }
        public bool Contains(string parTwoLetterISOLanguageName)
        { 
            bool back = false;
            try
            { 
                back = GetLanguage(parTwoLetterISOLanguageName) != null;
            }
            catch
            { 
            }
            return back;
        }

        /// <summary>
        /// Scans linearly in native-name order with a case-sensitive comparison and returns the
        /// first match. German and Bavarian share "de", so if both are added, "Deutsch (Bayern)"
        /// sorts before "Deutsch (Deutschland)" and is the one returned.
        /// </summary>
        public LanguageEntry GetLanguage(string parTwoLetterISOLanguageName)
        {
            LanguageEntry back = null;
            foreach (KeyValuePair<string, LanguageEntry> pair in languageList)
            {
                if (string.Compare(pair.Value.TwoLetterISOLanguageName, parTwoLetterISOLanguageName) == 0)
                {
                    back = pair.Value;
                    break;
                }
            }
            return back;
        }
        /// <summary>
        /// Uses the same scan, matched on the enum value. It returns null for a language that is in
        /// the info table but was never added through AddLanguage.
        /// </summary>
        public LanguageEntry GetLanguage(Languages.Language parLanguage)
        {
            LanguageEntry back = null;
            foreach (KeyValuePair<string, LanguageEntry> pair in languageList)
            {
                if (pair.Value.Lang == parLanguage)
                {
                    back = pair.Value;
                    break;
                }
            }
            return back;
        }

        /// <summary>
        /// Holds a culture name, English by default; nothing here checks that it belongs to an
        /// added language.
        /// </summary>
        public string CurrentLanguage
        {
            get { return currentLanguage; }
            set { currentLanguage = value; }
        }
  }
}
