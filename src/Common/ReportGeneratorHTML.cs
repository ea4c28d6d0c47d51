/*
 * Turns a tree of report sections into one HTML 4.01 document string. GenerateHTML first walks the
 * tree to give every section its number prefix and depth and to collect table-of-contents links.
 * It then writes a fixed head with inline CSS. The body renders the root's title, the link list
 * and the root's rows, then recurses into subsections, which read the prefix and depth stored on
 * them by the first pass. Numbering must therefore run before rendering, and each call changes the
 * section objects it is given.
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace Common
{
    public class ReportGeneratorHTML
    {
        #region "public methods"
        /// <summary>
        /// Null input returns an empty string. Running again on the same tree recomputes every
        /// prefix and depth, so nothing builds up between calls.
        /// </summary>
        public string GenerateHTML(ReportSection parSection)
        {
            string resultHtml = string.Empty;
            List<string> tableOfContent = new List<string>();

            if (parSection != null)
            {
                //generate numbering and  get table of content
                GenerateTableOfContentNumbering(parSection, string.Empty, 1, 0, tableOfContent);

                //html default
                resultHtml += AddHtmlCode("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\"");
                resultHtml += AddHtmlCode("\"http://www.w3.org/TR/html4/loose.dtd\">");
                resultHtml += AddHtmlCode("<HTML>");
                //htmlheader
                resultHtml += GenerateHTMLHeader();

                //html body
                resultHtml += GenerateHTMLBody(parSection, tableOfContent);

                resultHtml += AddHtmlCode("</HTML>");
            }
            return resultHtml;
        }
        #endregion

        #region "private methods"

        /// <summary>
        /// Shorthand for the overload below, always appending Environment.NewLine after the
        /// fragment.
        /// </summary>
        private string AddHtmlCode(string parHtml)
        {
            return AddHtmlCode(parHtml,true);
        }

        /// <summary>
        /// Returns the fragment, with Environment.NewLine appended only when parAddNewLine is true.
        /// Inline tags pass false so they stay on one source line with their content.
        /// </summary>
        private string AddHtmlCode(string parHtml, bool parAddNewLine)
        {
            string resultHtml = string.Empty;
            resultHtml += parHtml;
            if (parAddNewLine == true)
            {
                resultHtml += Environment.NewLine;
            }
            return resultHtml;
        }

        /// <summary>
        /// Recursive numbering pass. It returns the number the next sibling should get: a numbered
        /// section returns parNumber + 1, and any other section returns parNumber unchanged, so it
        /// uses up no number. Example: a root with no flags has children A (TableOfContents,
        /// "Intro") and B (TableOfContents, "Data"), and B has child C (TableOfContents, "Sub"). A
        /// gets "1", B gets "2", and C gets "2.1" at depth 2. The links then read "1 Intro", "2
        /// Data", "2.1 Sub", in depth-first order.
        /// </summary>
        private int GenerateTableOfContentNumbering(ReportSection parSection, string parPrefix, int parNumber, int parDepth, List<string> parTableOfContent)
        {
            int subNumber = 1;
            string tableOfContentLink = string.Empty;

            // Clearing first means a section that is neither listed nor numbered ends with an
            // empty prefix. Its subsections are then numbered from 1 with no prefix.
            parSection.TitlePreFix = string.Empty;
            parSection.TableOfContentsDepth = parDepth;
            // A section with TableOfContents gets a number and a link. A section with only
            // TitleWithNumber gets the number but no link. Both cases require a non-empty title.
            if (parSection.TableOfContents == true && string.IsNullOrEmpty(parSection.Title) == false)
            {
                parSection.TitlePreFix = parPrefix;
                if (parSection.TitlePreFix.Length != 0)
                {
                    parSection.TitlePreFix += ".";
                }

                parSection.TitlePreFix += (parNumber).ToString();
                parNumber++;

                // The link target is the prefix, which matches the anchor name GenerateHTMLSection
                // writes for the same section.
                tableOfContentLink = string.Format("<li><a href=\"#{0}\">{1}</a></li>", parSection.TitlePreFix, parSection.TitlePreFix + " " + parSection.Title);

                parTableOfContent.Add(tableOfContentLink);
            }
            else if (parSection.TitleWithNumber == true && string.IsNullOrEmpty(parSection.Title) == false)
            {
                parSection.TitlePreFix = parPrefix;
                if (parSection.TitlePreFix.Length != 0)
                {
                    parSection.TitlePreFix += ".";
                }

                parSection.TitlePreFix += (parNumber).ToString();
                parNumber++;
            }

            foreach (ReportSection subSection in parSection.SubSectionList)
            {
                // Each child starts from the number the previous child returned, so children count
                // from 1 within this section's prefix.
                subNumber = GenerateTableOfContentNumbering(subSection, parSection.TitlePreFix, subNumber, parDepth + 1, parTableOfContent);
            }
            return parNumber;
        }

        private string GenerateHTMLHeader()
        {
            string resultHtml = string.Empty;

            resultHtml += AddHtmlCode("<HEAD>");

            resultHtml += GenerateHTMLHeaderMeta();

            resultHtml += AddHtmlCode("<title>Report</title>");

            resultHtml += GenerateHTMLHeaderStyle();

            resultHtml += AddHtmlCode("</HEAD>");

            return resultHtml;
        }

        private string GenerateHTMLHeaderMeta()
        {
            string resultHtml = string.Empty;

            resultHtml+= AddHtmlCode("<meta http-equiv=\"content-type\" content=\"text/html; charset=UTF-8\">");
            // The content-language value follows the current thread's UI culture, for example "de"
            // for a German UI.
            resultHtml += AddHtmlCode(string.Format( "<meta http-equiv=\"content-language\" content=\"{0}\">", Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName));

            return resultHtml;
        }

        private string GenerateHTMLHeaderStyle()
        {
            string resultHtml = string.Empty;

            resultHtml += AddHtmlCode("<style type=\"text/css\">");
            resultHtml += AddHtmlCode("<!--");

            resultHtml += AddHtmlCode("body {");
            resultHtml += AddHtmlCode("font-family: Verdana,Helvetica,Arial,sans-serif;");
            resultHtml += AddHtmlCode("font-size: small;");
            resultHtml += AddHtmlCode("}");

            resultHtml += AddHtmlCode("code,pre {");
            resultHtml += AddHtmlCode("font-family: \"Courier New\",Courier,monospace;");
            resultHtml += AddHtmlCode("font-size: 1em;");
            resultHtml += AddHtmlCode("}");

            // Headings h1 to h6 share one border style. h1 is used both for the report title and
            // for depth-1 sections.
            resultHtml += AddHtmlCode("h1 {");
            resultHtml += AddHtmlCode("padding: 2px;");
            resultHtml += AddHtmlCode("border-left: 4px solid #FFCC00;");
            resultHtml += AddHtmlCode("border-bottom: 1px solid #FFCC00;");
            resultHtml += AddHtmlCode("}");

            resultHtml += AddHtmlCode("h2 {");
            resultHtml += AddHtmlCode("padding: 2px;");
            resultHtml += AddHtmlCode("border-left: 4px solid #FFCC00;");
            resultHtml += AddHtmlCode("border-bottom: 1px solid #FFCC00;");
            resultHtml += AddHtmlCode("}");

            resultHtml += AddHtmlCode("h3 {");
            resultHtml += AddHtmlCode("padding: 2px;");
            resultHtml += AddHtmlCode("border-left: 4px solid #FFCC00;");
            resultHtml += AddHtmlCode("border-bottom: 1px solid #FFCC00;");
            resultHtml += AddHtmlCode("}");

            resultHtml += AddHtmlCode("h4 {");
            resultHtml += AddHtmlCode("padding: 2px;");
            resultHtml += AddHtmlCode("border-left: 4px solid #FFCC00;");
            resultHtml += AddHtmlCode("border-bottom: 1px solid #FFCC00;");
            resultHtml += AddHtmlCode("}");

            resultHtml += AddHtmlCode("h5 {");
            resultHtml += AddHtmlCode("padding: 2px;");
            resultHtml += AddHtmlCode("border-left: 4px solid #FFCC00;");
            resultHtml += AddHtmlCode("border-bottom: 1px solid #FFCC00;");
            resultHtml += AddHtmlCode("}");

            resultHtml += AddHtmlCode("h6 {");
            resultHtml += AddHtmlCode("padding: 2px;");
            resultHtml += AddHtmlCode("border-left: 4px solid #FFCC00;");
            resultHtml += AddHtmlCode("border-bottom: 1px solid #FFCC00;");
            resultHtml += AddHtmlCode("}");
            
            resultHtml += AddHtmlCode("pre {");
            resultHtml += AddHtmlCode("margin-left: 25px;");
            resultHtml += AddHtmlCode("margin-right: 25px;");
            resultHtml += AddHtmlCode("padding: 5px;");
            resultHtml += AddHtmlCode("background-color: #EEEEEE;");
            resultHtml += AddHtmlCode("border: 1px solid black;");
            resultHtml += AddHtmlCode("}");

            resultHtml += AddHtmlCode("p.note {");
            resultHtml += AddHtmlCode("padding: 5px;");
            resultHtml += AddHtmlCode("background-color: #DDDDFF;");
            resultHtml += AddHtmlCode("border: 1px solid blue;");
            resultHtml += AddHtmlCode("}");

            resultHtml += AddHtmlCode("acronym {");
            resultHtml += AddHtmlCode("cursor: help;");  
            resultHtml += AddHtmlCode("border-bottom: 1px dotted black;");
            resultHtml += AddHtmlCode("}");
            
            resultHtml += AddHtmlCode("-->");
            resultHtml += AddHtmlCode("</style>");

            return resultHtml;
        }

        /// <summary>
        /// Renders the root section. Unlike subsections, the root title is written as a plain h1,
        /// with no number prefix or anchor, even if the numbering pass gave it one. The link list
        /// follows directly after it.
        /// </summary>
        private string GenerateHTMLBody(ReportSection parSection, List<string> parTableOfContent)
        {
            string resultHtml = string.Empty;

            bool isTable = false;

            resultHtml += AddHtmlCode("<BODY>");

            //title
            if (parSection.Title.Length != 0)
            {
                resultHtml += AddHtmlCode("<h1>", false);
                resultHtml += AddHtmlCode(parSection.Title, false);
                resultHtml += AddHtmlCode("</h1>");
            }

            // The link list is written only when the numbering pass listed at least one section.
            if (parTableOfContent.Count != 0)
            {
                resultHtml += AddHtmlCode("<ul>");
                foreach(string tocLink in parTableOfContent)
                {
                    resultHtml += AddHtmlCode(tocLink);
                }
                resultHtml += AddHtmlCode("</ul>");
            }

            // Style none opens no table, so the rows are written as plain lines, each ending in a
            // line break.
            switch (parSection.SecStyle)
            {
                case ReportSection.SectionStyle.Table:
                    resultHtml += AddHtmlCode("<table border=\"1\" bordercolor=\"black\" width=\"\" bgcolor=\"\">");
                    isTable = true;
                    break;
                case ReportSection.SectionStyle.TableWithoutBorder:
                    isTable = true;
                    resultHtml += AddHtmlCode("<table border:none bgcolor=\"\">");
                    break;
            }

            foreach (ReportSectionRow row in parSection.RowList)
            {
                resultHtml += GenerateHTMLSectionRow(row, isTable);
            }

            if (isTable == true)
            {
                resultHtml += AddHtmlCode("</table>");
            }

            // Subsections render through GenerateHTMLSection, which handles deeper levels by
            // recursing itself.
            foreach (ReportSection subSection in parSection.SubSectionList)
            {
                resultHtml += GenerateHTMLSection(subSection);
            }

            resultHtml += AddHtmlCode("</BODY>");
            return resultHtml;
        }

        /// <summary>
        /// Renders one non-root section and, recursively, its subsections. The heading level is the
        /// depth from the numbering pass, capped at 6, so a section at depth 8 uses h6. A section
        /// with no title writes no heading but still writes its rows and subsections.
        /// </summary>
        private string GenerateHTMLSection(ReportSection parSection)
        {
            string resultHtml = string.Empty;
            string tempString;
            int depthNumber=0;

            if (parSection.Title.Length != 0)
            {
                depthNumber = parSection.TableOfContentsDepth > 6 ? 6 : parSection.TableOfContentsDepth;

                tempString = string.Format("<h{0}>", depthNumber.ToString());
                resultHtml += AddHtmlCode(tempString, false);

                // The anchor name is the prefix, so an unnumbered section gets an empty name.
                tempString = string.Format("<a name=\"{0}\">", parSection.TitlePreFix);
                resultHtml += AddHtmlCode(tempString, false);

                tempString = string.Empty;

                // Example: prefix "2.1" and title "Sub" give "2.1 Sub", while an empty prefix
                // gives just "Sub".
                if (parSection.TitlePreFix.Length != 0) 
                {
                    tempString = parSection.TitlePreFix;
                    tempString += " ";
                }

                tempString += parSection.Title;
                resultHtml += AddHtmlCode(tempString, false);

                resultHtml += AddHtmlCode("</a>", false);

                tempString = string.Format("</h{0}>", depthNumber.ToString());
                resultHtml += AddHtmlCode(tempString, false);
            }

            bool isTable = false;
            switch (parSection.SecStyle)
            {
                case ReportSection.SectionStyle.Table:
                    resultHtml += AddHtmlCode("<table border=\"1\" bordercolor=\"black\" width=\"\" bgcolor=\"\">");
                    isTable = true;
                    break;
                case ReportSection.SectionStyle.TableWithoutBorder:
                    isTable = true;
                    resultHtml += AddHtmlCode("<table border:none bgcolor=\"\">");
                    break;
            }

            foreach (ReportSectionRow row in parSection.RowList)
            {
                resultHtml += GenerateHTMLSectionRow(row, isTable);
            }

            if (isTable == true)
            {
                resultHtml += AddHtmlCode("</table>");
            }

            // The optional break comes after this section's rows but before its subsections.
            if (parSection.EmptyLineAfterSection == true)
            {
                resultHtml += AddHtmlCode("<br />");
            }

            foreach (ReportSection subSection in parSection.SubSectionList)
            {
                resultHtml += GenerateHTMLSection(subSection);
            }

            return resultHtml;
        }

        /// <summary>
        /// Renders one row. In table mode each entry becomes a cell inside tr. Otherwise the
        /// entries are written one after another, each on its own source line, which browsers show
        /// as spaces, and the row ends with a br tag.
        /// </summary>
        private string GenerateHTMLSectionRow(ReportSectionRow parRow, bool parTable)
        {
            string resultHtml = string.Empty;

            if (parTable == true)
            {
                resultHtml += AddHtmlCode("<tr>", false);
            }

            foreach (ReportSectionRowEntry entry in parRow.RowEntryList)
            {
                resultHtml += GenerateHTMLSectionRow(entry, parTable);
            }

            if (parTable == true)
            {
                resultHtml += AddHtmlCode("</tr>", false);
            }
            else
            {
                resultHtml += AddHtmlCode("<br />", false);
            }

            AddHtmlCode(string.Empty);

            return resultHtml;
        }

        /// <summary>
        /// Renders one entry, optionally as a td cell and in bold. Separator entries carry empty
        /// text and no bold flag, so they come out as a lone &amp;nbsp;.
        /// </summary>
        private string GenerateHTMLSectionRow(ReportSectionRowEntry parEntry, bool parTable)
        {
            string resultHtml = string.Empty;

            if (parTable == true)
            {
                resultHtml += AddHtmlCode("<td>", false);
            }

            //bold start
            if (parEntry.IsBold() == true)
            {
                resultHtml += AddHtmlCode("<b>", false);
            }

            // Text is inserted as raw HTML. Null or empty text becomes &nbsp; so an empty cell
            // still renders.
            resultHtml += ((string.IsNullOrEmpty(parEntry.Text) == false) ? parEntry.Text : "&nbsp;");

            //bold end
            if (parEntry.IsBold() == true)
            {
                resultHtml += AddHtmlCode("</b>", false);
            }

            if (parTable == true)
            {
                resultHtml += AddHtmlCode("</td>", false);
            }

            // Ends each entry with a newline in the generated source.
            resultHtml += AddHtmlCode(string.Empty);

            return resultHtml;
        }
        #endregion
    }
}
