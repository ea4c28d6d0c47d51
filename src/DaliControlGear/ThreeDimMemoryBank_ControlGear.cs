/*
 * Describes memory bank 2 of a control gear. The constructor passes 2 to the base and registers
 * one named descriptor per field together with its byte offset, or with two offsets for the wider
 * fields.
 */
namespace DaliControlGear
{
    public class ThreeDimMemoryBank_ControlGear : MemoryBank_ControlGear
    {
        /// <summary>
        /// The offsets run from 7 to 21 without gaps. dimLength_1 takes 9 and 10, dimLength_2 takes
        /// 11 and 12, longitude takes 19 and 20, and every other field takes a single offset.
        /// </summary>
        public ThreeDimMemoryBank_ControlGear(ControlGear controlGear)
            : base(controlGear, 2)
        {
            xmlName = "3DimMemoryBank_ControlGear";

            // Description
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("astroDimEnable"), 7));
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("paramsStatus"), 8));
            // The second offset gives the field's other byte; a new field must fit into this
            // sequence without reusing an offset.
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("dimLength_1"), 9, 10));
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("dimLength_2"), 11, 12));
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("dimShift_1"), 13));
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("dimShift_2"), 14));
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("dimLevel_1"), 15));
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("dimLevel_2"), 16));
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("dimFadeTime"), 17));
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("latitude"), 18));
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("longitude"), 19, 20));
            AddDescriptionItem(new DaliCommunication.MemoryBankDescriptionItem(new Common.DataItemDiscriptor("timeShift"), 21));
        }
    }
}
