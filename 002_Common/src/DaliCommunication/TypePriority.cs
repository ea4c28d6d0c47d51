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
        AutoLight
    }
}
