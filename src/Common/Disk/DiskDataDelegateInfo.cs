/*
 * Passes one disk request's payload and results between DiskData and its reply callbacks.
 */
namespace Common.Disk
{
    internal class DiskDataDelegateInfo
    {
        public bool success = false;
        public byte[] dataSend = null;
        public byte[] dataReceived = null;
        public uint diskSize = 0;
    }
}
