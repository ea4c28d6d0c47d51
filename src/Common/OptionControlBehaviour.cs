/*
 * Enumeration of three behaviour options for controls.
 */
namespace Common
{
    public enum OptionControlBehaviour
    {
        Visible,
        Enabled,
        ByteControlReadOnly
    }
}
