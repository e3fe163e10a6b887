using System;
using System.Linq;

namespace Fenvaza.DeviceModelServices.Managed.Communication
{
	/// <summary>
	/// Represents a request to read a value from the device over the PROFIBUS protocol
	/// </summary>
	public class ProfibusReadRequest
		: TransactionRequest
	{
		/// <summary>
		/// Cast TransactionRequest to ProfibusReadRequest
		/// </summary>
		/// <param name="genericTransaction">request message</param>
		/// <returns>PROFIBUS read request</returns>
		public static ProfibusReadRequest Cast(TransactionRequest genericTransaction)
		{
			// Slot and index are read as byte, so each holds 0 to 255; no value is read with the
			// extra true argument, unlike the FF sub-index.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			byte slot = CommunicationParameter<byte>.Get(genericTransaction.GetParameter(ParamKeySlot), ParamKeySlot);
			byte index = CommunicationParameter<byte>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
			// The check runs after all values are read. The match is ordinal and case-sensitive,
			// and a null operation fails and shows as an empty value in the message.
			if (operation != "READ")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation, operation, "READ"));
			}
			return new ProfibusReadRequest(transactionId, slot, index);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="slot">slot</param>
		/// <param name="index">index</param>
		public ProfibusReadRequest(string transactionId, byte slot, byte index)
			: base(transactionId, CommunicationProtocol.PROFIBUS)
		{
			// Operation is always set to "READ", so a request built here passes the Cast check.
			SetParameter(ParamKeyOperation, "READ");
			SetParameter(ParamKeySlot, slot);
			SetParameter(ParamKeyIndex, index);
		}

		/// <summary>
		/// Get operation
		/// </summary>
		public string GetOperation()
		{
			return (string)GetParameter(ParamKeyOperation);
		}

		/// <summary>
		/// Get slot
		/// </summary>
		public byte GetSlot()
		{
			// The stored value must be exactly a byte for this unboxing cast to succeed; a slot
			// stored as int would throw.
			return (byte)GetParameter(ParamKeySlot);
		}

		/// <summary>
		/// Get index
		/// </summary>
		public byte GetIndex()
		{
			return (byte)GetParameter(ParamKeyIndex);
		}

		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeySlot = "SLOT";
		private static string ParamKeyIndex = "INDEX";
	}

	/// <summary>
	/// Represents a response to a PROFIBUS read request
	/// </summary>
	public class ProfibusReadResponse
		: TransactionResponse
	{
		/// <summary>
		/// Cast TransactionResponse to ProfibusReadResponse
		/// </summary>
		/// <param name="genericTransaction">response message</param>
		/// <returns>PROFIBUS read response</returns>
		public static ProfibusReadResponse Cast(TransactionResponse genericTransaction)
		{
			// Reply data and response codes are both read; the write response below reads only
			// response codes.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			byte slot = CommunicationParameter<byte>.Get(genericTransaction.GetParameter(ParamKeySlot), ParamKeySlot);
			byte index = CommunicationParameter<byte>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
			byte[] replyData = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyReplyData), ParamKeyReplyData);
			byte[] responseCodes = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyResponseCodes), ParamKeyResponseCodes);
			int serviceError = CommunicationParameter<int>.Get(genericTransaction.GetParameter(ParamKeyServiceError), ParamKeyServiceError);
			CommunicationError errorInfo = CommunicationParameter<CommunicationError>.Get(genericTransaction.GetParameter(ParamKeyErrorInfo), ParamKeyErrorInfo, true);
			// Only "READ" passes; a write response sharing the OPERATION key is rejected here.
			if (operation != "READ")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation, operation, "READ"));
			}
			return new ProfibusReadResponse(transactionId, slot, index, replyData, responseCodes, serviceError, errorInfo);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="slot">slot</param>
		/// <param name="index">index</param>
		/// <param name="replyData">data read</param>
		/// <param name="responseCodes">response codes</param>
		/// <param name="serviceError">service error</param>
		/// <param name="errorInfo">error information</param>
		public ProfibusReadResponse(string transactionId, byte slot, byte index, byte[] replyData, byte[] responseCodes, int serviceError, CommunicationError errorInfo)
			: base(transactionId, CommunicationProtocol.PROFIBUS, errorInfo)
		{
			// Every value Cast reads is stored here under the same key, so a response built here
			// survives a round trip through Cast.
			SetParameter(ParamKeyOperation, "READ");
			SetParameter(ParamKeySlot, slot);
			SetParameter(ParamKeyIndex, index);
			SetParameter(ParamKeyReplyData, replyData);
			SetParameter(ParamKeyResponseCodes, responseCodes);
			SetParameter(ParamKeyServiceError, serviceError);
		}

		/// <summary>
		/// Get operation
		/// </summary>
		public string GetOperation()
		{
			return (string)GetParameter(ParamKeyOperation);
		}

		/// <summary>
		/// Get slot
		/// </summary>
		public byte GetSlot()
		{
			return (byte)GetParameter(ParamKeySlot);
		}

		/// <summary>
		/// Get index
		/// </summary>
		public byte GetIndex()
		{
			// Unboxing needs the stored value to be exactly a byte.
			return (byte)GetParameter(ParamKeyIndex);
		}

		/// <summary>
		/// Get resulting read data
		/// </summary>
		public byte[] GetReplyData()
		{
			return (byte[])GetParameter(ParamKeyReplyData);
		}

		/// <summary>
		/// Get response codes
		/// </summary>
		public byte[] GetResponseCodes()
		{
			return (byte[])GetParameter(ParamKeyResponseCodes);
		}

		/// <summary>
		/// Get service error
		/// </summary>
		public int GetServiceError()
		{
			return (int)GetParameter(ParamKeyServiceError);
		}

		/// <summary>
		/// Cast and the constructor both use these keys; renaming one breaks reading generic
		/// messages built with the old name.
		/// </summary>
		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeySlot = "SLOT";
		private static string ParamKeyIndex = "INDEX";
		private static string ParamKeyReplyData = "REPLY";
		private static string ParamKeyResponseCodes = "RESPONSE_CODES";
		private static string ParamKeyServiceError = "ServiceError";
	}

	/// <summary>
	/// Represents a request to write a value to the device over the PROFIBUS protocol
	/// </summary>
	public class ProfibusWriteRequest
		: TransactionRequest
	{
		/// <summary>
		/// Cast TransactionRequest to ProfibusWriteRequest
		/// </summary>
		/// <param name="genericTransaction">request message</param>
		/// <returns>PROFIBUS write request</returns>
		public static ProfibusWriteRequest Cast(TransactionRequest genericTransaction)
		{
			// The data to write is read under the REQUEST key, not the REPLY key the read response
			// uses.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			byte slot = CommunicationParameter<byte>.Get(genericTransaction.GetParameter(ParamKeySlot), ParamKeySlot);
			byte index = CommunicationParameter<byte>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
			byte[] requestData = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyRequestData), ParamKeyRequestData);
			// Only "WRITE" passes; a read request sharing the OPERATION key is rejected here. The
			// match is case-sensitive.
			if (operation != "WRITE")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation, operation, "WRITE"));
			}
			return new ProfibusWriteRequest(transactionId, slot, index, requestData);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="slot">slot</param>
		/// <param name="index">index</param>
		/// <param name="requestData">data to write</param>
		public ProfibusWriteRequest(string transactionId, byte slot, byte index, byte[] requestData)
			: base(transactionId, CommunicationProtocol.PROFIBUS)
		{
			// Operation is always set to "WRITE", so a request built here passes the Cast check.
			SetParameter(ParamKeyOperation, "WRITE");
			SetParameter(ParamKeySlot, slot);
			SetParameter(ParamKeyIndex, index);
			SetParameter(ParamKeyRequestData, requestData);
		}

		/// <summary>
		/// Get operation
		/// </summary>
		public string GetOperation()
		{
			return (string)GetParameter(ParamKeyOperation);
		}

		/// <summary>
		/// Get data to write
		/// </summary>
		public byte[] GetRequestData()
		{
			return (byte[])GetParameter(ParamKeyRequestData);
		}

		/// <summary>
		/// Get slot
		/// </summary>
		public byte GetSlot()
		{
			return (byte)GetParameter(ParamKeySlot);
		}

		/// <summary>
		/// Get index
		/// </summary>
		public byte GetIndex()
		{
			return (byte)GetParameter(ParamKeyIndex);
		}

		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeySlot = "SLOT";
		private static string ParamKeyIndex = "INDEX";
		private static string ParamKeyRequestData = "REQUEST";
	}

	/// <summary>
	/// Represents a response to a PROFIBUS write request
	/// </summary>
	public class ProfibusWriteResponse
		: TransactionResponse
	{
		/// <summary>
		/// Cast TransactionResponse to ProfibusWriteResponse
		/// </summary>
		/// <param name="genericTransaction">response message</param>
		/// <returns>PROFIBUS write response</returns>
		public static ProfibusWriteResponse Cast(TransactionResponse genericTransaction)
		{
			// A write response carries no reply data; only response codes, service error and error
			// information come back with the slot and index.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			byte slot = CommunicationParameter<byte>.Get(genericTransaction.GetParameter(ParamKeySlot), ParamKeySlot);
			byte index = CommunicationParameter<byte>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
			byte[] responseCodes = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyResponseCodes), ParamKeyResponseCodes);
			int serviceError = CommunicationParameter<int>.Get(genericTransaction.GetParameter(ParamKeyServiceError), ParamKeyServiceError);
			CommunicationError errorInfo = CommunicationParameter<CommunicationError>.Get(genericTransaction.GetParameter(ParamKeyErrorInfo), ParamKeyErrorInfo, true);

			// Checked after all values are read; a null operation fails and shows as an empty
			// value in the message.
			if (operation != "WRITE")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation, operation, "WRITE"));
			}
			return new ProfibusWriteResponse(transactionId, slot, index, responseCodes, serviceError, errorInfo);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="slot">slot</param>
		/// <param name="index">index</param>
		/// <param name="responseCodes">response codes</param>
		/// <param name="serviceError">service error</param>
		/// <param name="errorInfo">error information</param>
		public ProfibusWriteResponse(string transactionId, byte slot, byte index, byte[] responseCodes, int serviceError, CommunicationError errorInfo)
			: base(transactionId, CommunicationProtocol.PROFIBUS, errorInfo)
		{
			// Every value Cast reads is stored here under the same key.
			SetParameter(ParamKeyOperation, "WRITE");
			SetParameter(ParamKeySlot, slot);
			SetParameter(ParamKeyIndex, index);
			SetParameter(ParamKeyResponseCodes, responseCodes);
			SetParameter(ParamKeyServiceError, serviceError);
		}

		/// <summary>
		/// Get operation
		/// </summary>
		public string GetOperation()
		{
			return (string)GetParameter(ParamKeyOperation);
		}

		/// <summary>
		/// Get slot
		/// </summary>
		public byte GetSlot()
		{
			return (byte)GetParameter(ParamKeySlot);
		}

		/// <summary>
		/// Get index
		/// </summary>
		public byte GetIndex()
		{
			return (byte)GetParameter(ParamKeyIndex);
		}

		/// <summary>
		/// Get response codes
		/// </summary>
		public byte[] GetResponseCodes()
		{
			return (byte[])GetParameter(ParamKeyResponseCodes);
		}

		/// <summary>
		/// Get service error
		/// </summary>
		public int GetServiceError()
		{
			return (int)GetParameter(ParamKeyServiceError);
		}

		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeySlot = "SLOT";
		private static string ParamKeyIndex = "INDEX";
		private static string ParamKeyResponseCodes = "RESPONSE_CODES";
		private static string ParamKeyServiceError = "ServiceError";
	}

	/// <summary>
	/// Represents a request to read a value from the device over the PROFINET protocol
	/// </summary>
	public class ProfinetReadRequest
		: TransactionRequest
	{
		/// <summary>
		/// Cast TransactionRequest to ProfinetReadRequest
		/// </summary>
		/// <param name="genericTransaction">request message</param>
		/// <returns>PROFINET read request</returns>
		public static ProfinetReadRequest Cast(TransactionRequest genericTransaction)
		{
			// Unlike the PROFIBUS messages, slot and index, and the extra sub-slot and API values,
			// are read as uint, so values above 255 fit.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			uint slot = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySlot), ParamKeySlot);
			uint subSlot = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySubSlot), ParamKeySubSlot);
			uint index = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
			uint api = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyApi), ParamKeyApi);
			// The match is ordinal and case-sensitive; a null operation fails and shows as an
			// empty value in the message.
			if (operation != "READ")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation, operation, "READ"));
			}
			return new ProfinetReadRequest(transactionId, slot, subSlot, index, api);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="slot">slot</param>
		/// <param name="subSlot">sub-slot</param>
		/// <param name="index">index</param>
		/// <param name="api">API</param>
		public ProfinetReadRequest(string transactionId, uint slot, uint subSlot, uint index, uint api)
			: base(transactionId, CommunicationProtocol.PROFINET)
		{
			// Operation is always set to "READ", so a request built here passes the Cast check.
			SetParameter(ParamKeyOperation, "READ");
			SetParameter(ParamKeySlot, slot);
			SetParameter(ParamKeySubSlot, subSlot);
			SetParameter(ParamKeyIndex, index);
			SetParameter(ParamKeyApi, api);
		}

		/// <summary>
		/// Get operation
		/// </summary>
		/// <returns>the operation</returns>
		public string GetOperation()
		{
			return (string)GetParameter(ParamKeyOperation);
		}

		/// <summary>
		/// Get slot
		/// </summary>
		/// <returns>slot</returns>
		public uint GetSlot()
		{
			// The stored value must be exactly a uint for this unboxing cast to succeed.
			return (uint)GetParameter(ParamKeySlot);
		}

		/// <summary>
		/// Get sub-slot
		/// </summary>
		/// <returns>sub-slot</returns>
		public uint GetSubSlot()
		{
			return (uint)GetParameter(ParamKeySubSlot);
		}

		/// <summary>
		/// Get index
		/// </summary>
		/// <returns>index</returns>
		public uint GetIndex()
		{
			return (uint)GetParameter(ParamKeyIndex);
		}

		/// <summary>
		/// Get API
		/// </summary>
		public uint GetApi()
		{
			return (uint)GetParameter(ParamKeyApi);
		}

		/// <summary>
		/// Key names match the PROFIBUS messages, but the values stored under SLOT and INDEX are
		/// uint here, not byte.
		/// </summary>
		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeySlot = "SLOT";
		private static string ParamKeySubSlot = "SUBSLOT";
		private static string ParamKeyIndex = "INDEX";
		private static string ParamKeyApi = "API";
	}
}
