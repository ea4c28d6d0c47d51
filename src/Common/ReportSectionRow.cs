/*
 * One report line, made of entries that render side by side, as cells when the section is a table.
 * The Add methods append entries in display order.
 */
using System.Collections.Generic;

namespace Common
{
    #region "Report Section Row Classes"

    public class ReportSectionRow
    {
        List<ReportSectionRowEntry> rowEntryList = new List<ReportSectionRowEntry>();

        #region "Properties"
        public List<ReportSectionRowEntry> RowEntryList
        {
            get
            {
                return rowEntryList;
            }
        }
        #endregion

        #region "public methods"
        /// <summary>
        /// A separator is an entry with empty text and its own style, which the HTML generator
        /// renders as &amp;nbsp;.
        /// </summary>
        public void AddSeperator()
        {
            ReportSectionRowEntry entry = new ReportSectionRowEntry(string.Empty, ReportSectionRowEntry.EntryStyle.seperator);
            rowEntryList.Add(entry);
        }

        public void AddText(string parText)
        {
            ReportSectionRowEntry entry = new ReportSectionRowEntry(parText, ReportSectionRowEntry.EntryStyle.none);
            rowEntryList.Add(entry);
        }

        /// <summary>
        /// Passing false for parBold gives the same entry as AddText(string).
        /// </summary>
        public void AddText(string parText, bool parBold)
        {
            ReportSectionRowEntry entry = new ReportSectionRowEntry(parText, parBold == false ? ReportSectionRowEntry.EntryStyle.none : ReportSectionRowEntry.EntryStyle.bold);
            rowEntryList.Add(entry);
        }
        #endregion
    }
    #endregion
}
