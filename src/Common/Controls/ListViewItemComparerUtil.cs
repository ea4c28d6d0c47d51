using System;
using System.Windows.Forms;
using System.Collections;

namespace Common.Controls
{
    /// <summary>
    /// Is used at Sorting of Listviews
    /// </summary>
    class ListViewItemComparerUtil : IComparer
    {
        /// <summary>
        /// Index of the sub-item compared; an index beyond an item's sub-items throws in Compare.
        /// </summary>
        private int col;
        private TypeSortBy sortBy = TypeSortBy.Number;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ListViewItemComparerUtil()
        {
            col = 0;
        }

        /// <summary>
        /// Constructor with Param
        /// </summary>
        /// <param name="column">Column of ListView to sort</param>
        public ListViewItemComparerUtil(int column)
        {
            col = column;
        }

        /// <summary>
        /// Constructor with Param
        /// </summary>
        /// <param name="column">Column of ListView to sort</param>
        /// <param name="dataItemDiscriptor">Discriptor for Column to sort</param>
        public ListViewItemComparerUtil(int column, DataItemDiscriptor dataItemDiscriptor)
        {
            col = column;
            if (dataItemDiscriptor != null)
            {
                sortBy = dataItemDiscriptor.SortBy;
            }
        }

        /// <summary>
        /// IComparer Function for Sorting of ListView SubItems
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(Object x, Object y)
        {
            // Number parses both cells; any parse or index failure makes the pair compare equal,
            // so unparsable rows keep no defined order.
            switch (sortBy)
            {
                case TypeSortBy.Number:
                    try
                    {
                        double valMin = StringUtil.StringToDouble(((ListViewItem)x).SubItems[col].Text);
                        double valMax = StringUtil.StringToDouble(((ListViewItem)y).SubItems[col].Text);
                        if (valMin < valMax)
                            return -1;
                        if (valMin > valMax)
                            return 1;
                    }
                    catch
                    {
                    }
                    return 0;
                // These three sort kinds share a plain culture-sensitive string compare, so "10"
                // sorts before "9" here.
                case TypeSortBy.Text:
                case TypeSortBy.NumberInText:
                case TypeSortBy.Time:
                    return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
                // Any other sort kind leaves every pair equal.
                default:
                    return 0;
            }
        }
    }
}
