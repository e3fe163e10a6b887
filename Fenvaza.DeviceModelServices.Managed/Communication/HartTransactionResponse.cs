using System.Linq;

namespace Fenvaza.DeviceModelServices.Managed.Communication
{
	/// <summary>
	/// Represents a response sent from HART device.
	/// </summary>
	public class HartTransactionResponse
		: TransactionResponse
	{
		/// <summary>
		/// Cast TransactionResponse to HartTransactionResponse
		/// </summary>
		/// <param name="genericTransaction">response message</param>
		/// <returns>HART transaction response</returns>
		public static HartTransactionResponse Cast(TransactionResponse genericTransaction)
		{
			// Each value is read back under the same key the constructor stores it under, so
			// renaming a key breaks the round trip from a generic message.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			ushort commandNumber = CommunicationParameter<ushort>.Get(genericTransaction.GetParameter(ParamKeyCommandNumber), ParamKeyCommandNumber);
			byte[] replyData = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyReplyData), ParamKeyReplyData);
			int serviceError = CommunicationParameter<int>.Get(genericTransaction.GetParameter(ParamKeyServiceError), ParamKeyServiceError);
			// Only the error information is read with the extra true argument; the other four
			// values are read without it.
			CommunicationError errorInfo = CommunicationParameter<CommunicationError>.Get(genericTransaction.GetParameter(ParamKeyErrorInfo), ParamKeyErrorInfo, true);
			// Unlike the FF and PROFIBUS messages, no operation name is stored or checked here.
			return new HartTransactionResponse(transactionId, commandNumber, replyData, serviceError, errorInfo);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique ID</param>
		/// <param name="commandNumber">command number</param>
		/// <param name="replyData">data octets</param>
		/// <param name="serviceError">service error</param>
		/// <param name="errorInfo">error information</param>
		public HartTransactionResponse(string transactionId, ushort commandNumber, byte[] replyData, int serviceError, CommunicationError errorInfo)
			: base(transactionId, CommunicationProtocol.HART, errorInfo)
		{
			SetParameter(ParamKeyCommandNumber, commandNumber);
			SetParameter(ParamKeyReplyData, replyData);
			SetParameter(ParamKeyServiceError, serviceError);
		}

		/// <summary>
		/// Get command number
		/// </summary>
		public ushort GetCommandNumber()
		{
			// Unboxing needs the stored value to be exactly a ushort; a value stored as int under
			// this key makes this cast throw.
			return (ushort)GetParameter(ParamKeyCommandNumber);
		}

		/// <summary>
		/// Get response data
		/// </summary>
		public byte[] GetReplyData()
		{
			return (byte[])GetParameter(ParamKeyReplyData);
		}
        
		/// <summary>
		/// Get service error
		/// </summary>
		public int GetServiceError()
		{
			return (int)GetParameter(ParamKeyServiceError);
		}

		protected static string ParamKeyCommandNumber = "Command";
		protected static string ParamKeyReplyData = "Reply";
		protected static string ParamKeyServiceError = "ServiceError";
	}
}
