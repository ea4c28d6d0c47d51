/*
 * Delegate reporting success and a disk error.
 */
namespace DaliCommunication
{
	public delegate void DlgDiskResult(bool ok, TypeDiskError error);
}
