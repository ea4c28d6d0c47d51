/*
 * Pairs a named data item with the value to assign and the value read back. Every constructor goes
 * through Set. The constructors that take one name use it for both nameDataItem and nameAssign,
 * and the default one leaves both names empty and both values null.
 */
namespace Common.FindUnits
{

    public class FindUnitScanData
    {
        public ValidBase data2Assign = null;
        public ValidBase dataRead = null;
        public string nameDataItem = string.Empty;
        public string nameAssign = string.Empty;

        public FindUnitScanData()
        {
            this.Set("", "", null, null);
        }

        public FindUnitScanData(string parNameDataItem, ValidBase parData2Assign, ValidBase parDataRead)
        {
            this.Set(parNameDataItem, parNameDataItem, parData2Assign, parDataRead);
        }

        public FindUnitScanData(string parNameDataItem, ValidBase parData2Assign)
        {
            this.Set(parNameDataItem, parNameDataItem, parData2Assign, null);
        }

        public FindUnitScanData(string parNameDataItem, string parNameAssign, ValidBase parData2Assign)
        {
            this.Set(parNameDataItem, parNameAssign, parData2Assign, null);
        }

        /// <summary>
        /// Overwrites all four fields, nulls included.
        /// </summary>
        public void Set(string parNameDataItem, string parNameAssign, ValidBase parData2Assign, ValidBase parDataRead)
        {
            this.data2Assign = parData2Assign;
            this.dataRead = parDataRead;
            this.nameDataItem = parNameDataItem;
            this.nameAssign = parNameAssign;
        }
    }
}
