// Stand-in for the online communication channel the FDI host gives a UIP: it carries the DPV1
// requests to the stand-in device (ProfibusDevice) and answers them with the request id echoed.
namespace ProfibusDevice
{
    using System;
    using System.Threading.Tasks;
    using uFdiUIP.Core.Communication;
    using uFdiUIP.DataTypes.Communication;
    using uFdiUIP.DataTypes.Communication.Profibus;

    /// <summary>
    /// Online communication channel to a <see cref="ProfibusDevice"/>.
    /// </summary>
    public class ProfibusDeviceChannel : IOnlineCommunicationChannel
    {
        /// <summary>The device the requests go to.</summary>
        private readonly ProfibusDevice _Device;

        /// <summary>
        /// Creates a channel to the device.
        /// </summary>
        /// <param name="device">the device</param>
        public ProfibusDeviceChannel(ProfibusDevice device)
        {
            _Device = device;
        }

        /// <summary>
        /// Carries out the DPV1 request on the device and calls the callback.
        /// </summary>
        public IAsyncResult BeginTransaction(TransactionRequest request, AsyncCallback callback, object state)
        {
            var completion = new TaskCompletionSource<TransactionResponse>(state);
            completion.SetResult(Execute(request));
            callback?.Invoke(completion.Task);

            return completion.Task;
        }

        /// <summary>
        /// Gets the response of the transaction.
        /// </summary>
        public TransactionResponse EndTransaction(IAsyncResult asyncResult)
        {
            return ((Task<TransactionResponse>)asyncResult).Result;
        }

        /// <summary>
        /// Nothing to release: the device outlives the channel.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Reads or writes the addressed record; a device error comes back as six hex digits
        /// (error decode, error code 1, error code 2) with no data.
        /// </summary>
        private TransactionResponse Execute(TransactionRequest request)
        {
            if (!(request is ProfibusDpv1TransactionRequest dpv1Request))
            {
                return new TransactionResponse
                {
                    Id = request?.Id,
                    ErrorInformation = new ErrorInformation { Error = CommunicationErrors.Failure, ErrorDescriptor = "Not a PROFIBUS DPV1 request" }
                };
            }

            byte[] data = new byte[0];
            byte error = (dpv1Request.Operation == Operation.Read)
                ? _Device.Read(dpv1Request.Slot, dpv1Request.Index, out data)
                : _Device.Write(dpv1Request.Slot, dpv1Request.Index, dpv1Request.CommunicationData);

            ProfibusDpv1TransactionResponse response = (dpv1Request.Operation == Operation.Read) ? new ProfibusDpv1ReadResponse() : new ProfibusDpv1TransactionResponse();
            response.Id = dpv1Request.Id;
            response.ErrorInformation = new ErrorInformation { Error = CommunicationErrors.Success };
            response.CommunicationData = data;
            response.ErrorCode = (error == ProfibusDevice.Success) ? string.Empty : $"{ProfibusDevice.ErrorDecodeDpv1:X2}{error:X2}00";

            return response;
        }
    }
}
