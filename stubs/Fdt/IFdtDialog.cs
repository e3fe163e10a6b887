// Stand-in for the FDT 1.x frame interop type library (namespace FDT100): the user dialog
// interface of a frame's container. Only the member the DTM framework calls is here.
namespace FDT100
{
    /// <summary>
    /// The frame's user dialog: shows an FDT user message and answers with the button chosen.
    /// </summary>
    public interface IFdtDialog
    {
        /// <summary>
        /// Shows the user message (FDT UserDialog XML) and returns the name of the result.
        /// </summary>
        string UserDialog(string invokeId, string userMessage);
    }
}
