/*
 * Holds one node of a report tree: a title, display flags, rows of text entries and child
 * sections. Callers set the title and the numbering flags, and add rows and subsections. The style
 * and the trailing empty line can be chosen only through a constructor. The HTML generator writes
 * TitlePreFix and TableOfContentsDepth on every section during each run, replacing any values set
 * by callers.
 */
using System.Collections.Generic;

namespace Common
{
    #region "Report Section Classes"

    public class ReportSection
    {

        #region "Properties"

        /// <summary>
        /// Nesting depth written by the numbering pass: 0 for the root and one more per level. The
        /// renderer uses it as the heading level, capped at 6.
        /// </summary>
        public int TableOfContentsDepth
        {
            get
            {
                return tableOfContentsDepth;
            }
            set
            {
                tableOfContentsDepth = value;
            }
        }

        /// <summary>
        /// When true and the title is non-empty, the section is numbered and linked from the table
        /// of contents.
        /// </summary>
        public bool TableOfContents
        {
            get
            {
                return tableOfContents;
            }
            set
            {
                tableOfContents = value;
            }
        }

        /// <summary>
        /// Numbers the title without adding a link. It only takes effect when TableOfContents is
        /// false and the title is non-empty.
        /// </summary>
        public bool TitleWithNumber
        {
            get
            {
                return titleWithNumber;
            }
            set
            {
                titleWithNumber = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        public SectionStyle SecStyle
        {
            get
            {
                return secStyle;
            }
        }

        public bool EmptyLineAfterSection
        {
            get
            {
                return emptyLineAfterSection;
            }
        }

        /// <summary>
        /// Number prefix such as "2.1". It is assigned by the numbering pass and also used as the
        /// anchor name.
        /// </summary>
        public string TitlePreFix
        {
            get
            {
                return titlePreFix;
            }
            set
            {
                titlePreFix = value;
            }
        }

        /// <summary>
        /// The lists are returned directly, so callers can also change them without going through
        /// AddRow or AddSubSection.
        /// </summary>
        public List<ReportSectionRow> RowList
        {
            get
            {
                return rowList;
            }
        }

        public List<ReportSection> SubSectionList
        {
            get
            {
                return subSectionList;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
        }
        #endregion

        #region "class fields"
        SectionStyle secStyle = SectionStyle.none;
        bool tableOfContents = false;
        bool emptyLineAfterSection = false;
        bool titleWithNumber = false;
        bool readOnly = false;
        int tableOfContentsDepth = 0;
        
        string title = string.Empty;
        string titlePreFix = string.Empty;
        List<ReportSectionRow> rowList = new List<ReportSectionRow>();
        List<ReportSection> subSectionList = new List<ReportSection>();
        #endregion

        #region "construtors"
        public ReportSection()
        {
            secStyle = SectionStyle.none;
        }

        /// <summary>
        /// Maps false to a section without a table and true to a bordered table.
        /// </summary>
        public ReportSection(bool parIsTable) :
            this((parIsTable == false ? SectionStyle.none : SectionStyle.Table))
        {
            secStyle = (parIsTable == false ?  SectionStyle.none : SectionStyle.Table);
        }

        public ReportSection(SectionStyle parSectionStyle)
        {
            secStyle = parSectionStyle;
        }

        public ReportSection(bool parIsTable, bool parEmptyLineAfterSection) :
            this((parIsTable == false ? SectionStyle.none : SectionStyle.Table), parEmptyLineAfterSection)
        {
            secStyle = (parIsTable == false ? SectionStyle.none : SectionStyle.Table);
            emptyLineAfterSection = parEmptyLineAfterSection;
        }

        /// <summary>
        /// Besides the bool overload, this is the only way to set EmptyLineAfterSection, which adds
        /// a line break after the section's rows.
        /// </summary>
        public ReportSection(SectionStyle parSectionStyle, bool parEmptyLineAfterSection)
        {
            secStyle = parSectionStyle;
            emptyLineAfterSection = parEmptyLineAfterSection;
        }

        #endregion

        #region "public methods"
        public void AddRow(ReportSectionRow parRow)
        {
            rowList.Add(parRow);
        }

        public void AddSubSection(ReportSection parSubSection)
        {
            subSectionList.Add(parSubSection);
        }

        #endregion

        #region "Enums"
        /// <summary>
        /// none renders rows as lines ended by line breaks. Table renders a bordered table, and
        /// TableWithoutBorder renders a table with different attributes.
        /// </summary>
        public enum SectionStyle
        {
            none = 0,
            Table,
            TableWithoutBorder
        }
        #endregion
    }
    #endregion

}
