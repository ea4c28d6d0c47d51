/*
 * Declares a byte-array receive callback and a struct pairing a report id with its data.
 */
namespace DaliCommunication.Adapter.USB
{
    public delegate void ReceiveReportEventHandler(byte[] data);

    public struct TypReceiveFormat
    {
        public byte ReportID;
        public byte[] data;
    }
}
