/*
 * Keeps a fixed table of colors and dash styles for drawing box controls, and lightens or darkens
 * colors. The static constructor fills the table once, keying each entry on a color role and a
 * BoxControl.BoxSelectionType packed into one int. GetColor looks up the role with the given
 * selection and falls back to the role's None entry, then to solid pink. CalculateColor shifts a
 * color toward white or black by a percentage, using MixColor for each RGB channel.
 * BoxControlColorEntry pairs a color with a DashStyle and is the value type stored in the table
 * and handed to callers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Common.Controls {
    public static class BoxControlColor {
        /// <summary>
        /// Color roles used as table keys. Each value forms the low 16 bits of a key in
        /// GetColorListKey. Roles missing from Init_Color make GetColor return its pink default.
        /// </summary>
        public enum BoxColorType {
            None = 0x01,
            ExpanderStart = 0x02,
            ExpanderEnd = 0x03,
            ExpanderText = 0x04,
            ExpanderBorder = 0x05,

            ExpanderCategory = 0x08,
            ExpanderCategoryText = 0x09,

            ExpanderItemStart = 0x0A,
            ExpanderItemEnd = 0x0B,
            ExpanderItemText = 0x0C,

            LedMulti = 0x0D,
            LedMultiText = 0x0E,
            LedMultiBorder = 0x0F,

            LedMultiCategory = 0x10,
            LedMultiCategoryText = 0x11,

            Shadow = 0x13,

            TextBoxStart = 0x14,
            TextBoxEnd = 0x15,
            TextBoxText = 0x16,
            TextBoxBorder = 0x17,

            Connector = 0x18,
            Extender = 0x19,

            Led = 0x1A,
            LedText = 0x1B,
            LedBorder = 0x1C,

            SelectorStart = 0x1D,
            SelectorBorder = 0x1E,
        };

        /// <summary>
        /// Maps a packed key (role plus selection shifted left by 16) to its entry. GetColor hands
        /// out these stored instances themselves, so changing a returned entry's fields changes
        /// what every later lookup for that key returns.
        /// </summary>
        private static Dictionary<int, BoxControlColorEntry> colorList;

        /// <summary>
        /// Runs once, before the first use of any member, so GetColor always sees a filled table.
        /// </summary>
        static BoxControlColor() {
            colorList = new Dictionary<int, BoxControlColorEntry>();
            Init_Color();
        }

        private static void Init_Color() {
            // Only a role's None entry acts as the fallback for selections that have no entry of
            // their own. For example, ExpanderText has only a None entry and so is black for every
            // selection. Each key may be added once: Dictionary.Add throws on a duplicate key, and
            // the empty catch then ends the fill, so no later entries are added.
            try {
                //color list 
                colorList.Clear();
                //connector color
                colorList.Add(GetColorListKey(BoxColorType.Extender, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                colorList.Add(GetColorListKey(BoxColorType.Connector, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Gray, DashStyle.DashDot));
                colorList.Add(GetColorListKey(BoxColorType.Connector, BoxControl.BoxSelectionType.Selected), new BoxControlColorEntry(Color.Black));
                //led color
                colorList.Add(GetColorListKey(BoxColorType.Led, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.LimeGreen));
                colorList.Add(GetColorListKey(BoxColorType.LedText, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                colorList.Add(GetColorListKey(BoxColorType.LedBorder, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                //led multi color
                colorList.Add(GetColorListKey(BoxColorType.LedMulti, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Transparent));
                colorList.Add(GetColorListKey(BoxColorType.LedMulti, BoxControl.BoxSelectionType.Selected), new BoxControlColorEntry(Color.DarkGray));
                colorList.Add(GetColorListKey(BoxColorType.LedMultiText, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                colorList.Add(GetColorListKey(BoxColorType.LedMultiBorder, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                colorList.Add(GetColorListKey(BoxColorType.LedMultiCategory, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Transparent));
                colorList.Add(GetColorListKey(BoxColorType.LedMultiCategory, BoxControl.BoxSelectionType.Selected), new BoxControlColorEntry(Color.Black));
                colorList.Add(GetColorListKey(BoxColorType.LedMultiCategoryText, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                colorList.Add(GetColorListKey(BoxColorType.LedMultiCategoryText, BoxControl.BoxSelectionType.Selected), new BoxControlColorEntry(Color.White));
                //expander color
                colorList.Add(GetColorListKey(BoxColorType.ExpanderStart, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.LightGray));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderStart, BoxControl.BoxSelectionType.Selected), new BoxControlColorEntry(Color.LightBlue));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderStart, BoxControl.BoxSelectionType.Marked), new BoxControlColorEntry(Color.Gold));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderStart, BoxControl.BoxSelectionType.Invalid), new BoxControlColorEntry(Color.Red));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderStart, BoxControl.BoxSelectionType.Valid), new BoxControlColorEntry(Color.Green));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderStart, BoxControl.BoxSelectionType.NoAction), new BoxControlColorEntry(Color.Orange));

                colorList.Add(GetColorListKey(BoxColorType.ExpanderEnd, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.White));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderText, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                
                colorList.Add(GetColorListKey(BoxColorType.ExpanderBorder, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.SteelBlue));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderBorder, BoxControl.BoxSelectionType.Selected), new BoxControlColorEntry(Color.Black));
                //expander category color
                colorList.Add(GetColorListKey(BoxColorType.ExpanderCategory, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.SteelBlue));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderCategory, BoxControl.BoxSelectionType.Selected), new BoxControlColorEntry(Color.DarkBlue));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderCategory, BoxControl.BoxSelectionType.Marked), new BoxControlColorEntry(Color.Gold));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderCategory, BoxControl.BoxSelectionType.Invalid), new BoxControlColorEntry(Color.Red));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderCategory, BoxControl.BoxSelectionType.Valid), new BoxControlColorEntry(Color.Green));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderCategory, BoxControl.BoxSelectionType.NoAction), new BoxControlColorEntry(Color.Orange));

                colorList.Add(GetColorListKey(BoxColorType.ExpanderCategoryText, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.White));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderCategoryText, BoxControl.BoxSelectionType.Selected), new BoxControlColorEntry(Color.White));
                //expander item color
                colorList.Add(GetColorListKey(BoxColorType.ExpanderItemStart, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.LightGray));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderItemStart, BoxControl.BoxSelectionType.Selected), new BoxControlColorEntry(Color.LightBlue));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderItemStart, BoxControl.BoxSelectionType.Marked), new BoxControlColorEntry(Color.Gold));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderItemStart, BoxControl.BoxSelectionType.Invalid), new BoxControlColorEntry(Color.Red));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderItemStart, BoxControl.BoxSelectionType.Valid), new BoxControlColorEntry(Color.Green));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderItemStart, BoxControl.BoxSelectionType.NoAction), new BoxControlColorEntry(Color.Orange));

                colorList.Add(GetColorListKey(BoxColorType.ExpanderItemEnd, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.White));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderItemText, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                colorList.Add(GetColorListKey(BoxColorType.ExpanderItemText, BoxControl.BoxSelectionType.Selected), new BoxControlColorEntry(Color.Black));
                //selectorUC
                colorList.Add(GetColorListKey(BoxColorType.SelectorStart, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.White));
                colorList.Add(GetColorListKey(BoxColorType.SelectorBorder, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                //shadow color
                colorList.Add(GetColorListKey(BoxColorType.Shadow, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                //textbox color
                colorList.Add(GetColorListKey(BoxColorType.TextBoxStart, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.FromArgb(228, 229, 240)));
                colorList.Add(GetColorListKey(BoxColorType.TextBoxEnd, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.FromArgb(255, 255, 255)));
                colorList.Add(GetColorListKey(BoxColorType.TextBoxText, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
                colorList.Add(GetColorListKey(BoxColorType.TextBoxBorder, BoxControl.BoxSelectionType.None), new BoxControlColorEntry(Color.Black));
            } catch {
            }
        }

        /// <summary>
        /// Packs a role and a selection into one int: the role in the low 16 bits and the selection
        /// above them. For example, ExpanderStart (0x02) with a selection value of 1 gives 2 +
        /// 65536 = 65538. Because every role value is below 0x10000, two different pairs cannot
        /// share a key.
        /// </summary>
        private static int GetColorListKey(BoxColorType parColorType, BoxControl.BoxSelectionType parSelectionType) {
            int colorListKey = 0;
            try {
                colorListKey = (int)parColorType;
                colorListKey = colorListKey + (((int)parSelectionType) << 16);
            } catch {
            }
            return colorListKey;
        }

        /// <summary>
        /// Resolves in three steps: the exact role and selection pair; then the same role with
        /// BoxSelectionType.None; then the pink, solid entry created first. For example,
        /// ExpanderBorder with Marked has no entry, so the lookup falls back to ExpanderBorder with
        /// None and returns SteelBlue.
        /// </summary>
        public static BoxControlColorEntry GetColor(BoxColorType parColorType, BoxControl.BoxSelectionType parSelectionType) {
            // Returned when neither lookup finds an entry. This is a new object, not one stored in
            // the table.
            BoxControlColorEntry retval = new BoxControlColorEntry(Color.Pink, DashStyle.Solid);
            int colorListKey = 0;

            try {
                colorListKey = GetColorListKey(parColorType, parSelectionType);
                if (colorList.ContainsKey(colorListKey)) {
                    retval = colorList[colorListKey];
                } else {
                    // Second attempt: the role's None entry is the default for any selection.
                    colorListKey = GetColorListKey(parColorType, BoxControl.BoxSelectionType.None);
                    if (colorList.ContainsKey(colorListKey)) {
                        retval = colorList[colorListKey];
                    }
                }
            } catch {
            }
            return retval;
        }

        /// <summary>
        /// parAlpha is a brightness percentage, not an alpha channel. 100 returns the color
        /// unchanged. Values are clamped to 0..200. Above 100 the color is mixed toward white, and
        /// 200 gives white. Below 100 it is mixed toward black, and 0 gives black. The alpha
        /// channel A is always copied unchanged.
        /// </summary>
        public static Color CalculateColor(Color parColor, int parAlpha) {
            int alpha;
            double offsetPerc;
            Color retval = parColor;
            double targetColorBase = 0;

            if (parAlpha != 100) {
                alpha = Math.Min(parAlpha, 200);
                alpha = Math.Max(alpha, 0);
                // For example, parAlpha 150 gives offsetPerc 0.5, and parAlpha 50 gives -0.5.
                offsetPerc = (alpha - 100.0) / 100.0;       //Prozentualer Unterschied von der Standardfarbe

                // After this branch offsetPerc holds how much of the original color remains. For
                // 150 it is 0.5 toward white, so a red channel of 100 becomes 255 + 0.5 * (100 -
                // 255) = 177.5, which the byte cast makes 177. For 50 it is 0.5 toward black, so
                // 100 becomes 50.
                if (offsetPerc > 0) {
                    targetColorBase = 255.0;
                    offsetPerc = 1 - offsetPerc;
                } else {
                    targetColorBase = 0;
                    offsetPerc = 1 + offsetPerc;
                }

                retval = Color.FromArgb((int)parColor.A,
                 (byte)MixColor(parColor.R, targetColorBase, offsetPerc),
                 (byte)MixColor(parColor.G, targetColorBase, offsetPerc),
                 (byte)MixColor(parColor.B, targetColorBase, offsetPerc));
            }

            return retval;
        }

        /// <summary>
        /// Linear interpolation: a factor of 1 returns parForeground, 0 returns parBackground, and
        /// values in between blend the two. The result is clamped to 0..255 so that the byte cast
        /// in CalculateColor cannot wrap. Fractions are truncated by that cast, not rounded.
        /// </summary>
        private static double MixColor(double parForeground, double parBackground, double parMixFactor) {
            double colorPart;

            colorPart = parBackground + (parMixFactor * (parForeground - parBackground));

            colorPart = Math.Min(colorPart, 255);                 //der Wert darf nicht größer als 255 sein.
            colorPart = Math.Max(colorPart, 0);                 //der Wert darf nicht kleiner als 0 sein.
            return colorPart;
        }

    };

    /// <summary>
    /// One table value: the color plus the pen dash style. Only Connector with None uses a
    /// non-solid style in the table.
    /// </summary>
    public class BoxControlColorEntry {
        public Color col = Color.Black;
        public DashStyle dashStyle = DashStyle.Solid;

        public BoxControlColorEntry(Color parColor, DashStyle parDashStyle) {
            col = parColor;
            dashStyle = parDashStyle;
        }

        /// <summary>
        /// Shorthand for a solid line.
        /// </summary>
        public BoxControlColorEntry(Color parColor) {
            col = parColor;
            dashStyle = DashStyle.Solid;
        }
    };
}
