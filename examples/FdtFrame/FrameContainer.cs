using System;
using FDT100;

namespace FdtFrame
{
    /// <summary>
    /// The frame as its DTMs see it: it notes the DTMs' parameter changes.
    /// </summary>
    public class FrameContainer : IFdtContainer
    {
        /// <summary>
        /// Prints that the DTM's parameters changed.
        /// </summary>
        public void OnParameterChanged(string dtmName)
        {
            Console.WriteLine($"Frame: parameters of {dtmName} changed");
        }
    }
}
