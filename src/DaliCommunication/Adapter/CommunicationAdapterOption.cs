using System.Net.NetworkInformation;


namespace DaliCommunication.Adapter
{
    /// <summary>
    /// The network configuration commands
    /// </summary>
    public enum OptionCommand : byte
    {
        /// <summary>
        /// Members are one byte and numbered from 0 in declaration order; the order fixes the wire
        /// value of each command.
        /// </summary>
        locConCommandError = 0x00,
        locConCommandQuery,
        locConCommandSet,
        locConCommandSetToDefault,
        locConCommandUpdateLan
    }

    /// <summary>
    /// The network configurations
    /// </summary>
    public enum OptionId : byte
    {
        /// <summary>
        /// Each id is the byte that selects one network setting, counting up from Name at 0;
        /// inserting a member renumbers every later setting.
        /// </summary>
        Name = 0x00,
        DhcpEnabled,
        IpAddress,
        IpSubnetMask,
        IpGateway,
        IpDNS_1,
        IpDNS_2,
        IpTelnetPort,
        IpUdpPort,
        DaliSupplyOn,
        RealTimeClock,
        ConfigurationCode,
        ConfigurationCodeChangeId,
        DaylightSavingTime
    }

    /// <summary>
    /// Event occures wehn an option data is received.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="parTag"></param>
    public delegate void DlgSetOptionData(byte[] data, object parTag);
}
