/*
 * Builds HART protocol requests that keep a command number and request bytes as extra parameters
 * of the transaction.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    public class HartTransactionRequest : TransactionRequest
    {
        protected static String ParamKeyCommandNumber = "Command";
        protected static String ParamKeyRequestData = "Request";

        /// <summary>
        /// Rebuilds a typed HART request from any request by reading its id, command and data
        /// entries. None of them may be missing or null, and the command must be a boxed UInt16.
        /// The source's protocol and its other entries are not carried over.
        /// </summary>
        public static HartTransactionRequest Cast(TransactionRequest genericTransaction)
        {
            String transactionId = CommunicationParameter<String>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
            UInt16 commandNumber = CommunicationParameter<UInt16>.Get(genericTransaction.GetParameter(ParamKeyCommandNumber), ParamKeyCommandNumber);
            Byte[] data = CommunicationParameter<Byte[]>.Get(genericTransaction.GetParameter(ParamKeyRequestData), ParamKeyRequestData);
            return new HartTransactionRequest( transactionId, commandNumber, data);
        }

        public HartTransactionRequest(String transactionId, UInt16 commandNumber, Byte[] requestData) : base(transactionId, CommunicationProtocol.HART)
        {
            SetParameter(ParamKeyCommandNumber, commandNumber);
            SetParameter(ParamKeyRequestData, requestData);
        }

        /// <summary>
        /// The cast holds because the constructor stores a UInt16 under this key.
        /// </summary>
        public UInt16 GetCommandNumber()
        {
            return (UInt16)GetParameter(ParamKeyCommandNumber);
        }

        public Byte[] GetRequestData()
        {
            return (Byte[])GetParameter(ParamKeyRequestData);
        }
    }
}
