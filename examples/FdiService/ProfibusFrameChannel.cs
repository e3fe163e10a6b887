using System;
using System.Threading;
using uDTM.Common;
using uDTM.Common.Core;
using uDTM.Common.DataContracts;
using uDTM.Common.DtmCommunication;

namespace FdiService
{
    /// <summary>
    /// The frame's online communication of the example: carries the DPV1 reads and writes to the
    /// stand-in PROFIBUS device and answers them on a worker thread, as a frame's channel does.
    /// Other requests are answered with a service error.
    /// </summary>
    public class ProfibusFrameChannel : IOnlineCommunication
    {
        private readonly ProfibusDevice.ProfibusDevice _Device;

        /// <summary>Creates the channel to <paramref name="device"/>.</summary>
        public ProfibusFrameChannel(ProfibusDevice.ProfibusDevice device)
        {
            _Device = device;
        }

        /// <summary>Number of transactions carried.</summary>
        public int TransactionCount { get; private set; }

        /// <summary>Carries the request to the device; completes with its response.</summary>
        public IAsyncResult BeginTransaction(TransactionRequest request, AsyncCallback callback, object asyncState)
        {
            var operation = new AsyncOperation<TransactionResponse>(callback, asyncState);
            TransactionCount++;
            ThreadPool.QueueUserWorkItem(state => operation.Complete(Execute(request)));
            return operation;
        }

        /// <summary>Reads or writes the addressed record of the device.</summary>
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
                ErrorInformation = new CommunicationError() { Error = CommunicationErrors.ServiceError, ErrorDescriptor = $"{request.GetType().Name} is not a PROFIBUS request" }
            };
        }

        /// <summary>The DPV1 error as hex text (decode, code 1, code 2); empty on success.</summary>
        private static string ErrorCode(byte error)
        {
            return error == ProfibusDevice.ProfibusDevice.Success ? string.Empty : $"{ProfibusDevice.ProfibusDevice.ErrorDecodeDpv1:X2}{error:X2}00";
        }
    }
}
