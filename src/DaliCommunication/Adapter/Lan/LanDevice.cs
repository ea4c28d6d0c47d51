/*
 * Address and port that Adapter_LAN opens when given scanned LAN device data.
 */
namespace DaliCommunication.Adapter.Lan
{
    class LanDevice
    {
	    public string ipAddress ;
	    public int	ipPort ;

        public LanDevice(string parIpAddress, int parIpPort)
        {
	        ipAddress = parIpAddress;
	        ipPort = parIpPort;
        }
    }
}
