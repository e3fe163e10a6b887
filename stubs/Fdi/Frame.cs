// Stand-in for the FDI host's type library (namespace Fdi.Frame): the frame a user interface
// plug-in shows its messages through.
namespace Fdi.Frame
{
    /// <summary>
    /// The FDI host's frame.
    /// </summary>
    public interface IFrame
    {
        /// <summary>
        /// User interface services of the frame.
        /// </summary>
        IFrameUi FrameUi { get; }
    }

    /// <summary>
    /// User interface services of the frame.
    /// </summary>
    public interface IFrameUi
    {
        /// <summary>
        /// Shows a message to the user.
        /// </summary>
        void ShowMessageBox(string message);
    }
}
