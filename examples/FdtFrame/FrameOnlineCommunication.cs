using System;
using uDTM.Common;
using uDTM.Common.Core;
using uDTM.Common.DataContracts;
using uDTM.Common.DtmCommunication;

namespace FdtFrame
{
    /// <summary>
    /// The frame's online communication to the device: it carries a DTM's PROFIBUS DPV1 reads and
    /// writes to the stand-in device and answers each at once, with the request id echoed.
    /// </summary>
    public class FrameOnlineCommunication : IOnlineCommunication
    {
        private ProfibusDevice.ProfibusDevice _Device;

        /// <summary>
        /// Creates the communication to the given device.
        /// </summary>
        public FrameOnlineCommunication(ProfibusDevice.ProfibusDevice device)
        {
            _Device = device;
        }

        /// <summary>
        /// Carries out the request on the device; the operation's result is the response.
        /// </summary>
        public IAsyncResult BeginTransaction(TransactionRequest request, AsyncCallback callback, object asyncState)
        {
            AsyncOperation<TransactionResponse> operation = new AsyncOperation<TransactionResponse>(callback, asyncState);
            operation.Complete(Execute(request));
            return operation;
        }

        private TransactionResponse Execute(TransactionRequest request)
        {
            byte[] data = null;
            ProfibusDpv1ReadRequest read = request as ProfibusDpv1ReadRequest;
            if (read == null)
            {
                return new TransactionResponse() { Id = request.Id, ErrorInformation = new CommunicationError() { Error = CommunicationErrors.ServiceError, ErrorDescriptor = "Not a PROFIBUS DPV1 request" } };
            }
            ProfibusDpv1WriteRequest write = request as ProfibusDpv1WriteRequest;
            byte error = write != null ? _Device.Write((byte)write.Slot, (byte)write.Index, write.CommunicationData) : _Device.Read((byte)read.Slot, (byte)read.Index, out data);
            string errorCode = error == ProfibusDevice.ProfibusDevice.Success ? null : $"{ProfibusDevice.ProfibusDevice.ErrorDecodeDpv1:X2}{error:X2}00";
            CommunicationError errorInformation = errorCode == null ? null : new CommunicationError() { Error = CommunicationErrors.ServiceError, ErrorCode = errorCode };
            if (write != null)
            {
                return new ProfibusDpv1WriteResponse() { Id = request.Id, Slot = write.Slot, Index = write.Index, ErrorCode = errorCode, ErrorInformation = errorInformation };
            }
            return new ProfibusDpv1ReadResponse() { Id = request.Id, Slot = read.Slot, Index = read.Index, CommunicationData = data, ErrorCode = errorCode, ErrorInformation = errorInformation };
        }
    }
}
