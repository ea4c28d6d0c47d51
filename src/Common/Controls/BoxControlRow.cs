/*
 * Groups columns into one row with vertical start and end positions and the maximum box height
 * that RowHeight returns.
 */
using System.Collections.Generic;

namespace Common.Controls
{
    public class BoxControlRow
    {
        public int boxMaxHeight = 0;
        public int xposYStart = 0;
        public int xposYEnd = 0;

        public List<BoxControlColumn> boxColumns = new List<BoxControlColumn>();

        public int RowHeight()
        {
            return boxMaxHeight;
        }
    }

}
