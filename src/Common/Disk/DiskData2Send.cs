/*
 * One entry for DiskData.SendData: the payload and its type byte, which must not be 0, 1 or 0xff.
 */
namespace Common.Disk
{
    public class DiskData2Send
    {
        public byte[] data = null;
        public byte dataType = 0;

        public DiskData2Send()
        {
        }

        public DiskData2Send(byte[] parData, byte parDataType)
        {
            this.data = parData;
            this.dataType = parDataType;
        }
    }
}
