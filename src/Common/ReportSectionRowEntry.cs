/*
 * A report-row text piece whose text and style are fixed at construction.
 */
namespace Common
{
    public class ReportSectionRowEntry
    {
        #region "Enums"
        /// <summary>
        /// The values are bit flags, so they can be combined with |.
        /// </summary>
        public enum EntryStyle
        {
            none = 0x00,
            bold = 0x01,
            seperator = 0x02
        }
        #endregion

        #region "class fields"
        EntryStyle style = EntryStyle.none;
        string text = string.Empty;
        #endregion

        #region "Properties"
        public string Text
        {
            get
            {
                return text;
            }
        }
        #endregion

        #region "public methods"
        public ReportSectionRowEntry(string parText, EntryStyle parStyle)
        {
            text = parText;
            style = parStyle;
        }

        /// <summary>
        /// Tests only the bold bit, so a combined bold | seperator value also counts as bold.
        /// </summary>
        public bool IsBold()
        {
            return (style & EntryStyle.bold) == EntryStyle.bold;
        }
        #endregion
    }
}
