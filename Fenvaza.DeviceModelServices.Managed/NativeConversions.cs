using System;
using System.Collections.Generic;
using Fenvaza.DeviceModelServices.Managed.Communication;
using NativeCommunication = Fenvaza.DeviceModelServices.Datatypes.External.Communication;

namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Converts what the engine hands to a managed device communication into managed types.
    /// </summary>
    internal static unsafe class NativeConversions
    {
        /// <summary>
        /// Converts a native call identifier.
        /// </summary>
        public static CallIdentifier ConvertCallIdentifier(Fenvaza.DeviceModelServices.Datatypes.External.CallIdentifier* callIdentifier)
        {
            return NativeInterop.ConvertCallIdentifier(callIdentifier);
        }

        /// <summary>
        /// Converts each request of the native vector, in order, by its native kind. NativeInterop converts
        /// the PROFIBUS and PROFINET read requests; a request of another kind throws.
        /// </summary>
        public static IEnumerable<TransactionRequest> ConvertTransactionRequests(std.RequestVector* transactionRequests)
        {
            List<TransactionRequest> requests = new List<TransactionRequest>();
            for (NativeCommunication.TransactionRequest** request = transactionRequests->_Myfirst; request != transactionRequests->_Mylast; request++)
            {
                // PROFINET first: its native request shares the PROFIBUS slot and index layout.
                NativeCommunication.ProfinetReadRequest* profinetReadRequest = NativeInterop.AsProfinetReadRequest(*request);
                NativeCommunication.ProfibusReadRequest* profibusReadRequest = NativeInterop.AsProfibusReadRequest(*request);
                if (profinetReadRequest != null)
                {
                    requests.Add(NativeInterop.ToManagedProfinetReadRequest(profinetReadRequest));
                }
                else if (profibusReadRequest != null)
                {
                    requests.Add(NativeInterop.ToManagedProfibusReadRequest(profibusReadRequest));
                }
                else
                {
                    throw new NotSupportedException("A native transaction request of this kind has no managed conversion.");
                }
            }
            return requests;
        }
    }
}
