/*
 * Delegate reporting success, four play-state flags and a configuration error.
 */
namespace DaliCommunication
{
    public delegate void PlayStateResultEventHandler(bool ok, bool flagRunning, bool flagMode, bool flagVariableChangeExist, bool flagChange, TypeConfigurationError error);
}
