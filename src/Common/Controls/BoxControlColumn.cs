/*
 * Groups BoxControl instances into one column with horizontal start and end positions and the
 * maximum box width that ColumnWidth returns.
 */
using System.Collections.Generic;

namespace Common.Controls
{
    public class BoxControlColumn
    {
        public int boxMaxWidth = 0;
        public int posXStart = 0;
        public int posXEnd = 0;

        public List<BoxControl> boxControlList = new List<BoxControl>();

        public int ColumnWidth()
        {
            return boxMaxWidth;
        }
    }

}
