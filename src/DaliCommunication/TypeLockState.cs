namespace DaliCommunication
{
    /// <summary>
    /// Lock state
    /// </summary>
    public enum TypeLockState:int
    {
        /// <summary>
        /// lock state is not defined
        /// </summary>
        Unknow,
        /// <summary>
        /// lock is not supportet
        /// </summary>
        NotSupportet,
        /// <summary>
        /// is locked
        /// </summary>
        Lock,
        /// <summary>
        /// is not locked
        /// </summary>
        UnLock
    }
}
