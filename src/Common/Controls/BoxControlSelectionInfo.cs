/*
 * Pairs a data node with an integer key state in two public fields.
 */
namespace Common.Controls
{
    // ******************************************************************************************************************************
    public class BoxControlSelectionInfo
    {
        public int keyState = 0;
        public BoxControlDataBase boxData = null;
    }
}
