/*
 * Delegate that reads one item through an XmlReader, given its read info.
 */
namespace Common
{
	public delegate void XmlFileItemReadDelegate(XmlReader parReader, XmlFileItemRead parInfo);
}
