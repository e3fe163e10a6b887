using System;
using System.Threading;
using uDTM.Common;
using uDTM.Common.Core;
using uDTM.Common.DataContracts;
using uDTM.Common.DtmCommunication;

namespace FdtFrame
{
    /// <summary>
    /// The frame's online communication to the device: it carries a DTM's PROFIBUS DPV1 reads and
    /// writes to the stand-in device and answers each on a worker thread, with the request id
    /// echoed. Other requests are answered with a service error.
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
            ThreadPool.QueueUserWorkItem(state => operation.Complete(Execute(request)));
            return operation;
        }

        private TransactionResponse Execute(TransactionRequest request)
        {
            if (request is ProfibusDpv1ReadRequest read)
            {
                byte error = _Device.Read((byte)read.Slot, (byte)read.Index, out byte[] data);
                return new ProfibusDpv1ReadResponse() { Id = read.Id, Slot = read.Slot, Index = read.Index, CommunicationData = data, ErrorCode = ErrorCode(error) };
            }
            if (request is ProfibusDpv1WriteRequest write)
            {
                byte error = _Device.Write((byte)write.Slot, (byte)write.Index, write.CommunicationData);
                return new ProfibusDpv1WriteResponse() { Id = write.Id, Slot = write.Slot, Index = write.Index, ErrorCode = ErrorCode(error) };
            }
            return new TransactionResponse()
            {
                Id = request.Id,
                ErrorInformation = new CommunicationError() { Error = CommunicationErrors.ServiceError, ErrorDescriptor = $"{request.GetType().Name} is not a PROFIBUS DPV1 request" }
            };
        }

        /// <summary>
        /// The DPV1 error as hex text (decode, code 1, code 2); empty on success.
        /// </summary>
        private static string ErrorCode(byte error)
        {
            return error == ProfibusDevice.ProfibusDevice.Success ? string.Empty : $"{ProfibusDevice.ProfibusDevice.ErrorDecodeDpv1:X2}{error:X2}00";
        }
    }
}
