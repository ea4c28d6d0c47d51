namespace DaliCommunication
{
    /// <summary>
    /// 8 bit code
    /// </summary>
    public enum TypePriority:byte
    {
        /// <summary>
        /// Declared order gives the numeric priority, SuperFast being 0 and AutoLight 5; reordering
        /// changes every stored or transmitted priority byte.
        /// </summary>
        SuperFast, 
        Sequence, 
        Light, 
        Signal, 
        Command,
        AutoLight,
        /// <summary>
        /// Names the callers use for the values above: Light for Priority2, Command (query and
        /// first configuration, cf. Const.Priority_QueryAndFirstConfiguration) for all others.
        /// </summary>
        Priority2 = Light,
        ScanStep = Command, Scan = Command, Query = Command, Queued = Command, Sub = Command, C = Command,
        Medium = Command, Middle = Command, Middel = Command, MIDDLE = Command,
        high4 = Command, TypePriority4 = Command, ApplicationLow = Command, DALI_NORMAL = Command
    }
}
