/*
 * Delegate reporting success and a configuration error.
 */
namespace DaliCommunication
{
	public delegate void DlgConfigurationResult(bool ok, TypeConfigurationError error);
}
