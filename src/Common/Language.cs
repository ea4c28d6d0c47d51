/*
 * Translates fixed text keys into display strings for the current language. ClassInit fills a
 * static list of items, each with a key and texts per language; GetString looks a key up ignoring
 * case, picks the text for actualLanguage and falls back to the English text or, for an unknown
 * key, to the key itself. The list is built on the first lookup if ClassInit has not been called
 * before.
 */
using System;
using System.Collections.Generic;


namespace Common
{
    public class Language
    {
        /// <summary>
        /// Null until ClassInit runs; GetString checks for this and fills it on demand.
        /// </summary>
        public static List<LanguageItem> container = null;
        /// <summary>
        /// Selects which text GetString returns; changing it affects every later lookup in the
        /// program.
        /// </summary>
        public static TypeLanguage actualLanguage = TypeLanguage.de;


        /// <summary>
        /// Appends every entry each time it is called and creates the list only while it is null,
        /// so a second call leaves two copies of each entry; GetString still works because it
        /// returns the first match.
        /// </summary>
        public static void ClassInit()
        {
            if (container == null)
            {
                container = new List<LanguageItem>();
            }

            // GetString matches keys ignoring case, so two keys differing only in letter case
            // would both resolve to whichever was added first.
            container.Add(new LanguageItem("no", "No", "Nein"));
            container.Add(new LanguageItem("yes", "Yes", "JA"));
            container.Add(new LanguageItem("maybe", "Maybe", "Vielleicht"));
            container.Add(new LanguageItem("ports!", "Ports!", "Ports!"));
            container.Add(new LanguageItem("steps", "Steps", "Schritte"));
            container.Add(new LanguageItem("off", "Off", "Aus"));
            container.Add(new LanguageItem("toString", "Info", "Info"));
            container.Add(new LanguageItem("port", "Port", "Port"));
            container.Add(new LanguageItem("shortAddress", "Address", "Adresse"));
            container.Add(new LanguageItem("level", "Level", "Level"));
            container.Add(new LanguageItem("levelPhysMin", "Level", "Phys. Min Level"));
            container.Add(new LanguageItem("levelMin", "Level", "Min Level"));
            container.Add(new LanguageItem("levelMax", "Level", "Max Level"));
            container.Add(new LanguageItem("levelPowerOn", "Level", "Power On Level"));
            container.Add(new LanguageItem("levelSysFailure", "Level", "System Failure Level"));
            container.Add(new LanguageItem("fadeTime", "Fade Time", "Fade Time"));
            container.Add(new LanguageItem("fadeRate", "Fade Rate", "Fade Rate"));

            container.Add(new LanguageItem("group0_7", "Group 0-7", "Gruppe 0-7"));
            container.Add(new LanguageItem("group8_15", "Group 8-15", "Gruppe 8-15"));
            // Same arguments as the group0_7 entry above; with first-match lookup the earlier
            // entry is always the one returned.
            container.Add(new LanguageItem("group0_7", "Group 0-7", "Gruppe 0-7"));
            container.Add(new LanguageItem("groups", "Groups", "Gruppen"));
            
            container.Add(new LanguageItem("scene", "Scene", "Szene"));
            container.Add(new LanguageItem("scene_0", "Scene 0", "Szene 0"));
            container.Add(new LanguageItem("scene_1", "Scene 1", "Szene 1"));
            container.Add(new LanguageItem("scene_2", "Scene 2", "Szene 2"));
            container.Add(new LanguageItem("scene_3", "Scene 3", "Szene 3"));
            container.Add(new LanguageItem("scene_4", "Scene 4", "Szene 4"));
            container.Add(new LanguageItem("scene_5", "Scene 5", "Szene 5"));
            container.Add(new LanguageItem("scene_6", "Scene 6", "Szene 6"));
            container.Add(new LanguageItem("scene_7", "Scene 7", "Szene 7"));
            container.Add(new LanguageItem("scene_8", "Scene 8", "Szene 8"));
            container.Add(new LanguageItem("scene_9", "Scene 9", "Szene 9"));
            container.Add(new LanguageItem("scene_10", "Scene 10", "Szene 10"));
            container.Add(new LanguageItem("scene_11", "Scene 11", "Szene 11"));
            container.Add(new LanguageItem("scene_12", "Scene 12", "Szene 12"));
            container.Add(new LanguageItem("scene_13", "Scene 13", "Szene 13"));
            container.Add(new LanguageItem("scene_14", "Scene 14", "Szene 14"));
            container.Add(new LanguageItem("scene_15", "Scene 15", "Szene 15"));
            
            container.Add(new LanguageItem("status", "Status", "Status"));
            container.Add(new LanguageItem("controlGear", "control Gear", "Gear OK"));
            container.Add(new LanguageItem("lampFailure", "Lamp Failure", "Lampenfehler"));
            container.Add(new LanguageItem("lampPowerOn", "Lamp Power On", "Licht an"));
            container.Add(new LanguageItem("limitError", "Limit Error", "Limit Error"));
            container.Add(new LanguageItem("resetState", "Reset State", "Reset State"));
            container.Add(new LanguageItem("missingShortAddress", "Missing Short Address", "Keine Adresse"));
            container.Add(new LanguageItem("powerFailure", "PowerFailure", "Stromausfall"));
            
            container.Add(new LanguageItem("p208_UpSwitchOnThreshold", "208: Up-On", "208: Up-On"));
            container.Add(new LanguageItem("p208_UpSwitchOffThreshold", "208: Up-Off", "208: Up-Off"));
            container.Add(new LanguageItem("p208_DownSwitchOnThreshold", "208: Down-On", "208: Down-On"));
            container.Add(new LanguageItem("p208_DownSwitchOffThreshold", "208: Down-Off", "208: Down-Off"));
            container.Add(new LanguageItem("p208_ErrorHoldOffTime", "208: Error Off Time", "208: Error Off Time"));

            container.Add(new LanguageItem("version", "Version", "Version"));
            container.Add(new LanguageItem("deviceType", "Device Type", "Device Typ"));
            container.Add(new LanguageItem("plugPlayType", "Plug&Play", "Plug&Play"));
            container.Add(new LanguageItem("channelSize", "ChannelSize", "Kanäle"));
            container.Add(new LanguageItem("resolution", "Resolution", "Auflösung"));

            container.Add(new LanguageItem("configurationFeature", "Feature", "Feature"));
            container.Add(new LanguageItem("masterConfigurationId", "Master Config Id", "Master Config Id"));
            container.Add(new LanguageItem("masterInputValue", "Master Input Value", "Master Input Value"));
            container.Add(new LanguageItem("masterRealInputValue", "Master Input", "Master Input"));
            container.Add(new LanguageItem("masterDisplayValue", "Master Display Value", "Master Display Value"));

            container.Add(new LanguageItem("gtin", "Gtin", "GTIN"));
            container.Add(new LanguageItem("gtinText", "Device Info", "Geräte Info"));
            container.Add(new LanguageItem("serialNumber", "Serial Number", "Seriennummer"));
            container.Add(new LanguageItem("firmwareVersion", "Firmware Version", "Firmware"));
            container.Add(new LanguageItem("lastEvent", "Event", "Event"));

            container.Add(new LanguageItem("dtr", "DTR", "DTR"));
            container.Add(new LanguageItem("dtr1", "DTR 1", "DTR 1"));
            container.Add(new LanguageItem("dtr2", "DTR 2", "DTR 2"));
            container.Add(new LanguageItem("randomHigh", "Random-High", "Rand-High"));
            container.Add(new LanguageItem("randomMid", "Random-Mid", "Rand-Mid"));
            container.Add(new LanguageItem("randomLow", "Random-Low", "Rand-Low"));

            container.Add(new LanguageItem("inputValue", "Input", "Input"));
            container.Add(new LanguageItem("displayValue", "Display Value", "Display"));
            container.Add(new LanguageItem("configurationId", "Config", "Config"));
            container.Add(new LanguageItem("configurationIdText", "Config-Text", "Config-Text"));


            container.Add(new LanguageItem("settlingTime", "Delta [ms]", "Delta [ms]"));
            container.Add(new LanguageItem("settlingTimeTe", "Delta [Te]", "Delta [Te]"));

            container.Add(new LanguageItem("priority", "Priority", "Priorität"));
            container.Add(new LanguageItem("addressType", "Address", "Adressierung"));
            container.Add(new LanguageItem("type", "Type", "Typ"));
            container.Add(new LanguageItem("data", "Data", "Daten"));
            container.Add(new LanguageItem("id", "Command", "Kommando"));
            container.Add(new LanguageItem("description", "Description", "Beschreibung"));



            container.Add(new LanguageItem("channel", "Channel", "Kanal"));
            container.Add(new LanguageItem("value", "Value", "Wert"));
            container.Add(new LanguageItem("deviceType", "Device Type", "Gerätetyp"));

            container.Add(new LanguageItem("signalMode", "Signal Mode", "Signal Mode"));
            container.Add(new LanguageItem("quiescentMode", "Quiescent Mode", "Quiescent Mode"));
            container.Add(new LanguageItem("sequence", "Sequence", "Sequenz"));

            container.Add(new LanguageItem("light", "Light", "Manuale Licht Kommandos"));
            container.Add(new LanguageItem("signal", "Signal", "Coupler Signal"));
            container.Add(new LanguageItem("command", "Command", "Kommando"));
            container.Add(new LanguageItem("autoLight", "AutoLight", "Auto Licht Kommandos"));


            container.Add(new LanguageItem("realInputValueProzent", "Input Value [%]", "Eingangswert [%]"));
        }

        /// <summary>
        /// Example: with actualLanguage de, GetString("YES") finds the entry added as "yes", since
        /// case is ignored, and returns its de text; an unknown key such as "foo" comes back
        /// unchanged.
        /// </summary>
        public static string GetString(string name)
        {
            string result = null;

            if (container == null)
            {
                Language.ClassInit();
            }

            foreach (LanguageItem item in container)
            {
                // With ignoreCase true, string.Compare returns 0 for strings equal apart from
                // letter case; a null name matches only an item whose name is also null.
                if (string.Compare(name, item.name, true) == 0)
                {
                    // Any TypeLanguage other than eng and de leaves result null and so falls back
                    // to the English text below.
                    switch (Language.actualLanguage)
                    {
                        case TypeLanguage.eng:
                            {
                                result = item.eng;
                                break;
                            }
                        case TypeLanguage.de:
                            {
                                result = item.de;
                                break;
                            }
                    }

                    // Also applies when the selected language's text of the item is null, which
                    // then shows the English one.
                    if (result == null)
                    {
                        result = item.eng;
                    }

                    // Returns on the first matching item, so the order in ClassInit decides which
                    // entry wins for a repeated key.
                    return result;
                }
            }

            // Unknown keys come back as given rather than as null, so callers can display the
            // result directly.
            return name;
        }

        /// <summary>
        /// Returns the name it was given; no help text is looked up.
        /// </summary>
        public static string GetShortHelpString(string name)
        {
            return name;
        }

    }
}
