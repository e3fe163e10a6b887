// Stand-in for the FDT 1.x frame interop type library (namespace FDT100): the container interface
// a frame application gives to the DTMs it hosts. Only the member the DTM framework calls is here.
namespace FDT100
{
    /// <summary>
    /// The frame application as seen by a DTM it hosts.
    /// </summary>
    public interface IFdtContainer
    {
        /// <summary>
        /// Tells the frame that the parameters of the named DTM changed, so it asks for them again.
        /// </summary>
        void OnParameterChanged(string dtmName);
    }
}
