/*
 * Declares the callback type that delivers received configuration bytes with an opaque tag object.
 */
namespace DaliCommunication.Adapter
{
    public delegate void DlgSetConfigurationData(byte[] data, object parTag);
}
