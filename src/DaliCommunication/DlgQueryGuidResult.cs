/*
 * Delegate reporting success, a GUID string and a configuration error.
 */
namespace DaliCommunication
{
	public delegate void DlgQueryGuidResult(bool ok, string guid, TypeConfigurationError error);
}
