namespace Common
{
    /// <summary>
    /// Valid state of a treeNode
    /// </summary>
    public enum TypeValidState
    {
        Clear,
        Valid,
        Invalid,
        Port = 3
    }
}
