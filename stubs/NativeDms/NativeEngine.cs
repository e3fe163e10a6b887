// Stand-in for the native device-model-services engine: its absence is reported by every native
// function that 003's NativeInterop calls.
using System;

namespace NativeDms
{
    /// <summary>
    /// The one answer the native functions give here: the engine they belong to is not present.
    /// </summary>
    public static class NativeEngine
    {
        /// <summary>
        /// Builds the exception each native function throws.
        /// </summary>
        public static NotSupportedException NotPresent()
        {
            return new NotSupportedException("The native device-model-services engine is not present; only its declarations are.");
        }
    }
}
