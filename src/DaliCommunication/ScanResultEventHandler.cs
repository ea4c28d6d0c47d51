/*
 * Delegate reporting whether a scan succeeded.
 */
namespace DaliCommunication
{
	public delegate void ScanResultEventHandler(bool ok);
}
