namespace uFdiDtm.DataContracts
{
    /// <summary>
    /// Kinds of information the FDI server gives about a package instance. The callers only name
    /// the type, so it holds no kinds yet.
    /// </summary>
    public enum InformationType
    {
    }
}
