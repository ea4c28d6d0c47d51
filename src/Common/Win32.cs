namespace Common.Win32
{
    /// <summary>
    /// Windows message codes the message filters compare against.
    /// </summary>
    public enum WM : int
    {
        LBUTTONUP = 0x0202,
        RBUTTONUP = 0x0205
    }
}
