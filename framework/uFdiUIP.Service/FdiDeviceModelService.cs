namespace uFdiUIP.Service
{
    using System;
    using Fdi.DeviceAccess;
    using uFdiUIP.Core.Communication;
    using uFdiUIP.Core.Log;
    using uFdiUIP.DataTypes;
    using uFdiUIP.DataTypes.Communication;
    using uFdiUIP.DataTypes.Communication.Profibus;

    /// <summary>
    /// The online communication channel of a user interface plug-in: carries its PROFIBUS DPV1
    /// transactions to the device through the FDI host's device access, while communication is enabled.
    /// </summary>
    public class FdiDeviceModelService : IOnlineCommunicationChannel
    {
        /// <summary>The FDI host's device access.</summary>
        protected IDeviceAccess _DeviceAccess;

        /// <summary>Logger.</summary>
        protected ILogger _Log;

        /// <summary>True while transactions may go to the device.</summary>
        private bool _CommunicationEnabled;

        /// <summary>
        /// Creates the channel over the host's device access; communication starts disabled.
        /// </summary>
        /// <param name="deviceAccess">the FDI host's device access</param>
        /// <param name="logger">logger</param>
        public FdiDeviceModelService(IDeviceAccess deviceAccess, ILogger logger)
        {
            _DeviceAccess = deviceAccess;
            _Log = logger;
        }

        /// <summary>
        /// Lets transactions go to the device.
        /// </summary>
        public void EnableCommunication()
        {
            _CommunicationEnabled = true;
        }

        /// <summary>
        /// Stops transactions going to the device; later ones fail.
        /// </summary>
        public void DisableCommunication()
        {
            _CommunicationEnabled = false;
        }

        /// <summary>
        /// Starts a DPV1 transaction as a transfer of the device access.
        /// </summary>
        /// <param name="request">the request</param>
        /// <param name="callback">called when the transaction is complete</param>
        /// <param name="state">caller state</param>
        /// <returns>the pending transaction</returns>
        public IAsyncResult BeginTransaction(TransactionRequest request, AsyncCallback callback, object state)
        {
            var operation = new DpiAsyncOperation<TransactionResponse>(callback, state);
            var dpv1Request = request as ProfibusDpv1TransactionRequest;

            if (!_CommunicationEnabled || dpv1Request == null)
            {
                _Log.Error($"FdiDeviceModelService::BeginTransaction:Transaction {request?.Id} not sent, communication is disabled or the request is not a DPV1 request");
                operation.Complete(new TransactionResponse
                {
                    Id = request?.Id,
                    ErrorInformation = new ErrorInformation { Error = CommunicationErrors.Failure, ErrorDescriptor = "Communication is disabled or the request is not a DPV1 request" }
                });
                return operation;
            }

            var transferRequest = new TransferRequest
            {
                Slot = dpv1Request.Slot,
                Index = dpv1Request.Index,
                IsWrite = dpv1Request.Operation == Operation.Write,
                Data = dpv1Request.CommunicationData
            };

            _DeviceAccess.BeginTransfer(transferRequest, R =>
            {
                TransferResponse transferResponse = _DeviceAccess.EndTransfer(R);
                ProfibusDpv1TransactionResponse response = (dpv1Request.Operation == Operation.Read) ? new ProfibusDpv1ReadResponse() : new ProfibusDpv1TransactionResponse();
                response.Id = dpv1Request.Id;
                response.ErrorInformation = new ErrorInformation { Error = CommunicationErrors.Success };
                response.CommunicationData = transferResponse.Data;
                response.ErrorCode = transferResponse.ErrorCode;
                operation.Complete(response);
            }, null);

            return operation;
        }

        /// <summary>
        /// Waits for a transaction and gets its response.
        /// </summary>
        /// <param name="asyncResult">the pending transaction</param>
        /// <returns>the response</returns>
        public TransactionResponse EndTransaction(IAsyncResult asyncResult)
        {
            var operation = (DpiAsyncOperation<TransactionResponse>)asyncResult;
            operation.AsyncWaitHandle.WaitOne();

            return operation.Result;
        }

        /// <summary>
        /// Stops the communication.
        /// </summary>
        public void Dispose()
        {
            DisableCommunication();
        }
    }
}
