/*
 * Delegate reporting success, a code state and a configuration error.
 */
namespace DaliCommunication
{
	public delegate void DlgCodeStateResult(bool ok, TypeCodeState codeState, TypeConfigurationError error);
}
