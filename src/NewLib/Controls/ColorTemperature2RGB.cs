/*
 * Maps a color temperature in kelvin to an RGB color by linear interpolation over a fixed, sorted
 * table of sample points. It also builds gradient color and position arrays from the same table.
 * The static constructor fills the table once, before any member is used. GetColor walks the table
 * to find the two neighbouring keys. GetColorBlendArray combines interpolated end colors from
 * GetColor with the table entries between them, and swallows any exception, which leaves its
 * output arrays as they were passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace NewLib.Controls
{
    /// <summary>
    /// Color conversion tool.
    /// </summary>
    public static class ColorTemperature2RGB
    {
        /// <summary>
        /// Maps a kelvin key to a color, kept in ascending key order by SortedList; both lookups
        /// rely on that order when they stop at the first key above a value.
        /// </summary>
        private static SortedList<int, Color> colorTable;

        /// <summary>
        /// Runs once before the class is first used, so the table is complete before GetColor can
        /// read it.
        /// </summary>
        static ColorTemperature2RGB()
        {
            colorTable = new SortedList<int, Color>();
            Init_Color();
        }

        private static void Init_Color()
        {
            // Any exception while filling, such as a duplicate key from SortedList.Add, is
            // swallowed, and the table keeps the entries added before it.
            try
            {
                colorTable.Clear();
                // Keys must be unique and are kept sorted whatever the order of these calls; the
                // 58 entries run from 1194 to 13175.
                colorTable.Add(1194, Color.FromArgb(178, 39, 0)); // 0
                colorTable.Add(1452, Color.FromArgb(178, 61, 0)); // 1
                colorTable.Add(2060, Color.FromArgb(255, 141, 22)); // 2
                colorTable.Add(2104, Color.FromArgb(255, 144, 29)); // 3
                colorTable.Add(2178, Color.FromArgb(255, 149, 39));
                colorTable.Add(2204, Color.FromArgb(255, 151, 40));
                colorTable.Add(2319, Color.FromArgb(255, 158, 54));
                colorTable.Add(2396, Color.FromArgb(255, 163, 60));
                colorTable.Add(2519, Color.FromArgb(255, 169, 72));
                colorTable.Add(2600, Color.FromArgb(255, 174, 80));
                colorTable.Add(2707, Color.FromArgb(255, 179, 89)); // 10
                colorTable.Add(2792, Color.FromArgb(255, 184, 96));
                colorTable.Add(2807, Color.FromArgb(255, 184, 97));
                colorTable.Add(2899, Color.FromArgb(255, 189, 104));
                colorTable.Add(3006, Color.FromArgb(255, 194, 113));
                colorTable.Add(3112, Color.FromArgb(255, 198, 120)); // 15
                colorTable.Add(3206, Color.FromArgb(255, 201, 127));
                colorTable.Add(3298, Color.FromArgb(255, 205, 134));
                colorTable.Add(3404, Color.FromArgb(255, 210, 140));
                colorTable.Add(3500, Color.FromArgb(255, 213, 148));
                colorTable.Add(3596, Color.FromArgb(255, 217, 154)); // 20
                colorTable.Add(3714, Color.FromArgb(255, 221, 162));
                colorTable.Add(3796, Color.FromArgb(255, 225, 167));
                colorTable.Add(3912, Color.FromArgb(255, 228, 176));
                colorTable.Add(4013, Color.FromArgb(255, 231, 181));
                colorTable.Add(4095, Color.FromArgb(255, 234, 187)); // 25
                colorTable.Add(4197, Color.FromArgb(255, 236, 191));
                colorTable.Add(4298, Color.FromArgb(255, 239, 198));
                colorTable.Add(4410, Color.FromArgb(255, 242, 203));
                colorTable.Add(4494, Color.FromArgb(255, 245, 208));
                colorTable.Add(4606, Color.FromArgb(255, 247, 214)); // 30
                colorTable.Add(4699, Color.FromArgb(255, 251, 220));
                colorTable.Add(4796, Color.FromArgb(255, 253, 224));
                colorTable.Add(4898, Color.FromArgb(255, 254, 230));
                colorTable.Add(5000, Color.FromArgb(255, 255, 233));
                colorTable.Add(5109, Color.FromArgb(254, 255, 237)); // 35
                colorTable.Add(5187, Color.FromArgb(253, 255, 239));
                colorTable.Add(5305, Color.FromArgb(250, 255, 243));
                colorTable.Add(5388, Color.FromArgb(249, 255, 244));
                colorTable.Add(5517, Color.FromArgb(246, 255, 248));
                colorTable.Add(5608, Color.FromArgb(245, 255, 250)); // 40
                colorTable.Add(5701, Color.FromArgb(244, 255, 252));
                colorTable.Add(5796, Color.FromArgb(241, 255, 253));
                colorTable.Add(5897, Color.FromArgb(240, 255, 255));
                colorTable.Add(6005, Color.FromArgb(235, 251, 255));
                colorTable.Add(6111, Color.FromArgb(231, 250, 255)); // 45
                colorTable.Add(6225, Color.FromArgb(228, 247, 255));
                colorTable.Add(6290, Color.FromArgb(225, 245, 255));
                colorTable.Add(6413, Color.FromArgb(222, 243, 255));
                colorTable.Add(6476, Color.FromArgb(220, 242, 255));
                colorTable.Add(6599, Color.FromArgb(217, 240, 255)); // 50
                colorTable.Add(6735, Color.FromArgb(215, 238, 255));
                colorTable.Add(6806, Color.FromArgb(212, 236, 255));
                colorTable.Add(6940, Color.FromArgb(210, 236, 255));
                colorTable.Add(6965, Color.FromArgb(209, 234, 255));
                colorTable.Add(7028, Color.FromArgb(208, 234, 255)); // 55
                colorTable.Add(7268, Color.FromArgb(202, 230, 255));
                colorTable.Add(13175, Color.FromArgb(147, 193, 255));    // 57
            }
            catch { }
        }

        /// <summary>
        /// calculates the color for the temperature in kelvin.
        /// </summary>
        /// <param name="parColorTemperature"></param>
        /// <returns></returns>
        public static Color GetColor(int parColorTemperature)
        {
            // posA ends as the first key at or above the input and posB as the last key at or
            // below it; both start at -1.
            int posA = -1;
            int posB = -1;

            // For 2000 the loop sets posB to 1194, then to 1452, and stops at 2060 with posA =
            // 2060. An exact key sets both to that key. Above 13175 the loop finishes with both at
            // 13175, so the last color comes back. Below 1194 posB stays -1, and the
            // colorTable[posB] lookup throws KeyNotFoundException, which this method does not
            // catch.
            foreach (KeyValuePair<int, Color> keyValue in colorTable)
            {
                posA = keyValue.Key;

                if (parColorTemperature == keyValue.Key)
                {
                    posB = posA;
                    break;
                }
                else if (parColorTemperature < keyValue.Key)
                {
                    break;
                }
                else
                {
                    posB = posA;
                }
            }

            double range = (posA - posB);
            double val = parColorTemperature - posB;
            // Gives the fraction of the way from posB to posA. A zero range (an exact key or a
            // value past the end) yields the posB color unchanged. For 2000: 548 / 608 ≈ 0.901.
            double convVal = (0.0 == range) ? 0 : val / range;

            // Each channel moves from the lower color toward the upper one by that fraction, with
            // halves rounded to even. For 2000, red is 178 + round(0.901 × 77) = 247, green is 61
            // + round(0.901 × 80) = 133 and blue is 0 + round(0.901 × 22) = 20.
            int convR = colorTable[posB].R + (int)Math.Round(convVal * (colorTable[posA].R-colorTable[posB].R), 0);
            int convG = colorTable[posB].G + (int)Math.Round(convVal * (colorTable[posA].G-colorTable[posB].G), 0);
            int convB = colorTable[posB].B + (int)Math.Round(convVal * (colorTable[posA].B-colorTable[posB].B), 0);

            return Color.FromArgb(convR, convG, convB);
        }

        /// <summary>
        /// Positions run from 0 to 1 in ascending kelvin, but colors are stored highest kelvin
        /// first, so index 0 pairs position 0 with the color of the upper bound.
        /// </summary>
        public static void GetColorBlendArray(int parMinimum, int parMaximum, ref Color[] parColors, ref float[] parPositions)
        {
            try
            {
                Color colorCur;
                System.Collections.IEnumerator myEnumerator = colorTable.GetEnumerator();
                KeyValuePair<int, Color> keyValMin = colorTable.First();
                KeyValuePair<int, Color> keyValMax = colorTable.Last();

                // The passed minimum is replaced by 800 and then raised to the first key, so the
                // lower bound is always 1194. The upper bound is the caller's maximum, capped at
                // 13175.
                parMinimum = 800;
                parMinimum = Math.Max(keyValMin.Key, parMinimum);
                parMaximum = Math.Min(keyValMax.Key, parMaximum);

                // The end points come from GetColor, so a bound between table keys gets an
                // interpolated color. If both bounds are equal, the second Add throws on the
                // duplicate key and the catch leaves the output arrays as passed in.
                SortedList<int, Color> colorlist = new SortedList<int,Color>();
                colorlist.Add(parMinimum, GetColor(parMinimum));
                colorlist.Add(parMaximum, GetColor(parMaximum));

                // Adds the table entries strictly inside the bounds; keys equal to a bound are
                // already present and skipped. Bounds 1194 and 8000 give 57 table keys plus 8000,
                // 58 entries.
                foreach (KeyValuePair<int, Color> keyValue in colorTable)
                {
                    colorCur = keyValue.Value;

                    if (keyValue.Key < parMinimum) { continue; }
                    if (keyValue.Key > parMaximum) { break; }

                    if (colorlist.ContainsKey(keyValue.Key) == false)
                    {
                        colorlist.Add(keyValue.Key, keyValue.Value);
                    }
                }

                parColors = new Color[colorlist.Count];
                parPositions = new float[colorlist.Count];

                int cnt = 0;
                // For bounds 1194 and 8000 the range is 6806, so key 4606 sits at (4606 - 1194) /
                // 6806 ≈ 0.501.
                float colorRange = (parMaximum - parMinimum);
                float val;

                foreach (KeyValuePair<int, Color> keyValue in colorlist)
                {
                    colorCur = keyValue.Value;

                    // Colors fill from the end while positions fill from the start, which reverses
                    // the color order against the ascending positions.
                    parColors[colorlist.Count - 1 - cnt] = colorCur;
                    val = keyValue.Key - parMinimum;
                    val = val / colorRange;
                    parPositions[cnt] = val;

                    cnt++;
                }
            }
            catch { }
        }
    }
}
