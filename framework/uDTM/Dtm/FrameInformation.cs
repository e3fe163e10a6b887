namespace uDTM.Core
{
    /// <summary>
    /// What the FDT frame tells a DTM about itself when it creates it.
    /// </summary>
    public class FrameInformation
    {
    }

    /// <summary>
    /// What the FDT frame tells a DTM about its parent (the communication DTM above it).
    /// </summary>
    public class ParentInformation
    {
    }
}
