using System;
using uDTM.Common;
using uDTM.Common.DataContracts;
using uDTM.Common.DtmCommunication;

namespace Tests.FdiService
{
    /// <summary>
    /// Test double of the frame's online communication: PROFIBUS requests go to the example's
    /// channel to the stand-in device; HART and FF requests are answered here (HART echoes its
    /// data, FF read answers index and sub-index, GetOD answers its index).
    /// </summary>
    internal class FrameChannel : IOnlineCommunication
    {
        private readonly IOnlineCommunication _Profibus;

        /// <summary>Creates the channel, carrying PROFIBUS requests to <paramref name="profibus"/>.</summary>
        public FrameChannel(IOnlineCommunication profibus)
        {
            _Profibus = profibus;
        }

        /// <summary>Answers the request.</summary>
        public IAsyncResult BeginTransaction(TransactionRequest request, AsyncCallback callback, object asyncState)
        {
            TransactionResponse response;
            switch (request)
            {
                case HartTransactionRequest hart:
                    response = new HartTransactionResponse() { Id = hart.Id, CommandNumber = hart.CommandNumber, CommunicationData = hart.CommunicationData, Status = new HartStatus() };
                    break;
                case FFH1ReadRequest read:
                    response = new FFH1ReadResponse() { Id = read.Id, CommunicationData = new[] { (byte)read.Index, (byte)read.SubIndex } };
                    break;
                case FFH1WriteRequest write:
                    response = new FFH1WriteResponse() { Id = write.Id };
                    break;
                case FFH1FmsGetOdRequest getOd:
                    response = new FFH1FmsGetOdResponse() { Id = getOd.Id, CommunicationData = new[] { (byte)getOd.AccessSpecificationOd.Index }, NumberOfObjectDescriptions = 1 };
                    break;
                default:
                    return _Profibus.BeginTransaction(request, callback, asyncState);
            }
            var operation = new AsyncOperation<TransactionResponse>(callback, asyncState);
            operation.Complete(response);
            return operation;
        }
    }
}
