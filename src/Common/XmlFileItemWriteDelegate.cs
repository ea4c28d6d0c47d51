/*
 * Delegate that writes one item through an XmlWriter, given its write info.
 */
namespace Common
{
	public delegate void XmlFileItemWriteDelegate(XmlWriter parWriter, XmlFileItemWrite parInfo);
}
