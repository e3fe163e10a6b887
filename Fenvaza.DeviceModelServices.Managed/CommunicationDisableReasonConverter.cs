using System;
using UnmanagedDisableReason = Fenvaza.DeviceModelServices.DisableReason;

namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Class to convert a managed DisableReason to the unmanaged DisableReason.
    /// </summary>
    class CommunicationDisableReasonConverter
    {
        /// <summary>
        /// Private constructor to prevent instantiation. This class contains only
        /// static methods, so instantiation is not required.
        /// </summary>
        private CommunicationDisableReasonConverter() { }

        /// <summary>
        /// Convert a managed DisableReason to an unmanaged DisableReason.
        /// </summary>
        /// <param name="disableReason">The managed DisableReason to convert.</param>
        /// <returns>The unmanaged DisableReason.</returns>
        public static UnmanagedDisableReason ToUnmanaged(DisableReason disableReason)
        {
            // Only the two disconnect reasons listed here have unmanaged equivalents. A new
            // managed reason needs a case here, or every disable carrying it will throw.
            switch (disableReason)
            {
                case DisableReason.ConnectionBroken:
                    return UnmanagedDisableReason.ConnectionBroken;

                case DisableReason.UserDisconnect:
                    return UnmanagedDisableReason.UserDisconnect;

                // This throws InvalidOperationException rather than ArgumentException, unlike the
                // protocol converter, so callers that catch one type will not catch the other.
                default:
                    throw new InvalidOperationException("Unknown DisableReason for communication");
            }
        }
    }
}
