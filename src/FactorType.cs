namespace DotNetPluginCommon
{
    /// <summary>
    /// A code table of the host's, passed to it by value; callers cast the host's number.
    /// </summary>
    public enum FactorType
    {
    }
}
