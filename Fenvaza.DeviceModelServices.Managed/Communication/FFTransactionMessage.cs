using System;
using System.Linq;

namespace Fenvaza.DeviceModelServices.Managed.Communication
{
	/// <summary>
	/// Represents FF block information
	/// </summary>
	public class FFBlockInformation
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="blockName">block name</param>
		/// <param name="occurrenceNumber">occurrence number</param>
		/// <param name="startIndex">start index</param>
		public FFBlockInformation(string blockName, ushort occurrenceNumber, ushort startIndex)
		{
			// Values are taken as given; nothing checks the name or the numbers, and a null name
			// is kept as null.
			_blockName = blockName;
			_occurrenceNumber = occurrenceNumber;
			_startIndex = startIndex;
		}

		/// <summary>
		/// Constructor with default parameters
		/// </summary>
		public FFBlockInformation()
		{
			// The default instance has an empty name and zero for both numbers, so GetBlockName on
			// it returns an empty string rather than null.
			_blockName = string.Empty;
			_occurrenceNumber = 0;
			_startIndex = 0;
		}

		/// <summary>
		/// Get the block name
		/// </summary>
		public string GetBlockName()
		{
			return _blockName;
		}

		/// <summary>
		/// Gets the occurrence number
		/// </summary>
		public ushort GetOccurrenceNumber()
		{
			return _occurrenceNumber;
		}

		/// <summary>
		/// Gets the start index
		/// </summary>
		public ushort GetStartIndex()
		{
			return _startIndex;
		}

		/// <summary>
		/// These fields are assigned only in the constructors, so an instance does not change once
		/// built.
		/// </summary>
		string _blockName;
		ushort _occurrenceNumber;
		ushort _startIndex;
	}

	/// <summary>
	/// Represents a request to read a value from the device over the FF protocol
	/// </summary>
	public class FFReadRequest
		: TransactionRequest
	{
		/// <summary>
		/// Cast TransactionRequest to FFReadRequest
		/// </summary>
		/// <param name="genericTransaction">request message</param>
		/// <returns>FF read request</returns>
		public static FFReadRequest Cast(TransactionRequest genericTransaction)
		{
			// Every value is read under the same key the constructor writes, so a request built
			// here and passed back through Cast gives the same index, sub-index and block
			// information.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			uint index = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
			// Sub-index and block information are read with the extra true argument, while
			// transaction id, operation and index are read without it.
			uint subIndex = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySubIndex), ParamKeySubIndex, true);
			FFBlockInformation blockInfo = CommunicationParameter<FFBlockInformation>.Get(genericTransaction.GetParameter(ParamKeyBlockInfo), ParamKeyBlockInfo, true);

			// The check runs after all values are read, so an error raised while reading comes
			// before an operation mismatch. The comparison is ordinal and case-sensitive: "read"
			// fails, and a null operation fails too and shows as an empty value in the message.
			if (operation != "READ")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation,operation,"READ"));
			}
			// The operation is not passed on; the constructor always stores "READ" itself.
			return new FFReadRequest(transactionId, index, subIndex, blockInfo);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		public FFReadRequest(string transactionId, uint index)
			: this(transactionId, index, 0, null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="subIndex">sub index</param>
		public FFReadRequest(string transactionId, uint index, uint subIndex)
			: this(transactionId, index, subIndex, null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="blockInfo">block information</param>
		public FFReadRequest(string transactionId, uint index, FFBlockInformation blockInfo)
			: this(transactionId, index, 0, blockInfo)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="subIndex">sub index</param>
		/// <param name="blockInfo">block information</param>
		public FFReadRequest(string transactionId, uint index, uint subIndex, FFBlockInformation blockInfo)
			: base(transactionId, CommunicationProtocol.FF)
		{
			// Every overload ends here, so all four store the same keys; the shorter ones pass 0
			// for the sub-index and null for the block information.
			SetParameter(ParamKeyOperation, "READ");
			SetParameter(ParamKeyIndex, index);
			// Zero doubles as "no sub-index": IsSubIndexValid reports false for it, so a request
			// cannot name sub-index 0 as valid.
			SetParameter(ParamKeySubIndex, subIndex);
			// Null is stored as is; GetBlockInfo then returns null.
			SetParameter(ParamKeyBlockInfo, blockInfo);
		}

		/// <summary>
		/// Get operation
		/// </summary>
		/// <returns>operation</returns>
		public string GetOperation()
		{
			return (string)GetParameter(ParamKeyOperation);
		}

		/// <summary>
		/// Get dictionary index
		/// </summary>
		/// <returns>dictionary index</returns>
		public uint GetIndex()
		{
			// The stored value must be exactly a uint for this unboxing cast to succeed.
			return (uint)GetParameter(ParamKeyIndex);
		}

		/// <summary>
		/// Get dictionary sub-index
		/// </summary>
		/// <returns>dictionary sub-index</returns>
		public uint GetSubIndex()
		{
			return (uint)GetParameter(ParamKeySubIndex);
		}

		/// <summary>
		/// Get flag which specifies if dictionary sub-index is valid
		/// </summary>
		/// <returns>flag</returns>
		public bool IsSubIndexValid()
		{
			// Example: sub-index 3 gives true, sub-index 0 gives false, whichever constructor set
			// it.
			return ((uint)GetParameter(ParamKeySubIndex) != 0 ? true : false);
		}

		/// <summary>
		/// Get the FF block information
		/// </summary>
		/// <returns>FF block info</returns>
		public FFBlockInformation GetBlockInfo()
		{
			// The as operator gives null both when no block information was set and when the
			// stored value has another type, instead of throwing.
			return GetParameter(ParamKeyBlockInfo) as FFBlockInformation;
		}

		/// <summary>
		/// Each key must match the one Cast reads; renaming one breaks reading generic messages
		/// built with the old name.
		/// </summary>
		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeyIndex = "INDEX";
		private static string ParamKeySubIndex = "SUB_INDEX";
		private static string ParamKeyBlockInfo = "BLOCKINFO";
	}

	/// <summary>
	/// Represents response of an FF read request
	/// </summary>
	public class FFReadResponse
		: TransactionResponse
	{
		/// <summary>
		/// Cast TransactionResponse to FFReadResponse
		/// </summary>
		/// <param name="genericTransaction">response message</param>
		/// <returns>FF read response</returns>
		public static FFReadResponse Cast(TransactionResponse genericTransaction)
		{
			// Each value is read under the key the constructor writes; only the sub-index and the
			// error information are read with the extra true argument.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			uint index = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
			uint subIndex = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySubIndex), ParamKeySubIndex, true);
			byte[] readData = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyReadData), ParamKeyReadData);
			int serviceError = CommunicationParameter<int>.Get(genericTransaction.GetParameter(ParamKeyServiceError), ParamKeyServiceError);
			CommunicationError errorInfo = CommunicationParameter<CommunicationError>.Get(genericTransaction.GetParameter(ParamKeyErrorInfo), ParamKeyErrorInfo, true);
			// The operation is checked only after every value, including the read data and service
			// error, has been read. The match is ordinal and case-sensitive.
			if (operation != "READ")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation, operation, "READ"));
			}
			return new FFReadResponse(transactionId, index, subIndex, readData, serviceError, errorInfo);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="readData">data read</param>
		/// <param name="serviceError">service error</param>
		/// <param name="errorInfo">error information</param>
		public FFReadResponse(string transactionId, uint index, byte[] readData, int serviceError, CommunicationError errorInfo)
			: this(transactionId, index, 0, readData, serviceError, errorInfo)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="subIndex">sub index</param>
		/// <param name="readData">data read</param>
		/// <param name="serviceError">service error</param>
		/// <param name="errorInfo">error information</param>
		public FFReadResponse(string transactionId, uint index, uint subIndex, byte[] readData, int serviceError, CommunicationError errorInfo)
			: base(transactionId, CommunicationProtocol.FF, errorInfo)
		{
			// Both constructors end here; the shorter one passes 0 as sub-index, which
			// IsSubIndexValid treats as no sub-index.
			SetParameter(ParamKeyOperation, "READ");
			SetParameter(ParamKeyIndex, index);
			SetParameter(ParamKeySubIndex, subIndex);
			SetParameter(ParamKeyReadData, readData);
			SetParameter(ParamKeyServiceError, serviceError);
		}

		/// <summary>
		/// Get operation
		/// </summary>
		/// <returns>operation</returns>
		public string GetOperation()
		{
			return (string)GetParameter(ParamKeyOperation);
		}

		/// <summary>
		/// Get dictionary index
		/// </summary>
		/// <returns>dictionary index</returns>
		public uint GetIndex()
		{
			return (uint)GetParameter(ParamKeyIndex);
		}

		/// <summary>
		/// Get dictionary sub-index
		/// </summary>
		/// <returns>dictionary sub-index</returns>
		public uint GetSubIndex()
		{
			return (uint)GetParameter(ParamKeySubIndex);
		}

		/// <summary>
		/// Get flag which specifies if dictionary sub-index is valid
		/// </summary>
		/// <returns>flag</returns>
		public bool IsSubIndexValid()
		{
			// Example: a response built without a sub-index holds 0 here and reports false.
			return ((uint)GetParameter(ParamKeySubIndex) != 0 ? true : false);
		}

		/// <summary>
		/// Get resulting read data
		/// </summary>
		public byte[] GetReadData()
		{
			return (byte[])GetParameter(ParamKeyReadData);
		}
        
		/// <summary>
		/// Get service error
		/// </summary>
		public int GetServiceError()
		{
			return (int)GetParameter(ParamKeyServiceError);
		}

		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeyIndex = "INDEX";
		private static string ParamKeySubIndex = "SUB_INDEX";
		private static string ParamKeyReadData = "ReadData";
		private static string ParamKeyServiceError = "ServiceError";
	}

	/// <summary>
	/// Represents a request to write a value to the device over the FF protocol
	/// </summary>
	public class FFWriteRequest
		: TransactionRequest
	{
		/// <summary>
		/// Cast TransactionRequest to FFWriteRequest
		/// </summary>
		/// <param name="genericTransaction">request message</param>
		/// <returns>FF write request</returns>
		public static FFWriteRequest Cast(TransactionRequest genericTransaction)
		{
			// Write data is read without the extra true argument, while sub-index and block
			// information are read with it.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			uint index = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
			uint subIndex = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySubIndex), ParamKeySubIndex, true);
			byte[] writeData = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyWriteData), ParamKeyWriteData);
			FFBlockInformation blockInfo = CommunicationParameter<FFBlockInformation>.Get(genericTransaction.GetParameter(ParamKeyBlockInfo), ParamKeyBlockInfo, true);

			// Only the exact text "WRITE" passes; a message carrying "READ" under the same key is
			// rejected here, so a read request cannot be cast to a write request.
			if (operation != "WRITE")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation, operation, "WRITE"));
			}
			return new FFWriteRequest(transactionId, index, subIndex, writeData, blockInfo);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="writeData">resulting data to write</param>
		public FFWriteRequest(string transactionId, uint index, byte[] writeData)
			: this(transactionId, index, 0, writeData, null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="subIndex">sub index</param>
		/// <param name="writeData">resulting data to write</param>
		public FFWriteRequest(string transactionId, uint index, uint subIndex, byte[] writeData)
			: this(transactionId, index, subIndex, writeData, null)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="writeData">resulting data to write</param>
		/// <param name="blockInfo">block information</param>
		public FFWriteRequest(string transactionId, uint index, byte[] writeData, FFBlockInformation blockInfo)
			: this(transactionId, index, 0, writeData, blockInfo)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="subIndex">sub index</param>
		/// <param name="writeData">resulting data to write</param>
		/// <param name="blockInfo">block information</param>
		public FFWriteRequest(string transactionId, uint index, uint subIndex, byte[] writeData, FFBlockInformation blockInfo)
			: base(transactionId, CommunicationProtocol.FF)
		{
			// All overloads end here; the shorter ones pass 0 for the sub-index and null for the
			// block information.
			SetParameter(ParamKeyOperation, "WRITE");
			SetParameter(ParamKeyIndex, index);
			// Sub-index 0 means no sub-index for IsSubIndexValid.
			SetParameter(ParamKeySubIndex, subIndex);
			SetParameter(ParamKeyWriteData, writeData);
			SetParameter(ParamKeyBlockInfo, blockInfo);
		}

		/// <summary>
		/// Get operation
		/// </summary>
		public string GetOperation()
		{
			return (string)GetParameter(ParamKeyOperation);
		}

		/// <summary>
		/// Get dictionary index
		/// </summary>
		public uint GetIndex()
		{
			return (uint)GetParameter(ParamKeyIndex);
		}

		/// <summary>
		/// Get dictionary sub-index
		/// </summary>
		public uint GetSubIndex()
		{
			return (uint)GetParameter(ParamKeySubIndex);
		}

		/// <summary>
		/// Get flag which specifies if dictionary sub-index is valid
		/// </summary>
		/// <returns>flag</returns>
		public bool IsSubIndexValid()
		{
			return ((uint)GetParameter(ParamKeySubIndex) != 0 ? true : false);
		}

		/// <summary>
		/// Get data to write
		/// </summary>
		public byte[] GetWriteData()
		{
			return (byte[])GetParameter(ParamKeyWriteData);
		}

		/// <summary>
		/// Get the FF block information
		/// </summary>
		/// <returns>FF block info</returns>
		public FFBlockInformation GetBlockInfo()
		{
			// Returns null rather than throwing when the stored value is null or not an
			// FFBlockInformation.
			return GetParameter(ParamKeyBlockInfo) as FFBlockInformation;
		}

		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeyIndex = "INDEX";
		private static string ParamKeySubIndex = "SUB_INDEX";
		private static string ParamKeyWriteData = "WriteData";
		private static string ParamKeyBlockInfo = "BLOCKINFO";
	}

	/// <summary>
	/// Represents response of FF write request
	/// </summary>
	public class FFWriteResponse
		: TransactionResponse
	{
		/// <summary>
		/// Cast TransactionResponse to FFWriteResponse
		/// </summary>
		/// <param name="genericTransaction">response message</param>
		/// <returns>FF write response</returns>
		public static FFWriteResponse Cast(TransactionResponse genericTransaction)
		{
			// A write response carries no data, only index, sub-index, service error and error
			// information.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			uint index = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
			uint subIndex = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySubIndex), ParamKeySubIndex, true);
			int serviceError = CommunicationParameter<int>.Get(genericTransaction.GetParameter(ParamKeyServiceError), ParamKeyServiceError);
			CommunicationError errorInfo = CommunicationParameter<CommunicationError>.Get(genericTransaction.GetParameter(ParamKeyErrorInfo), ParamKeyErrorInfo, true);
			// The match is ordinal and case-sensitive; a null operation also fails and appears as
			// an empty value in the message.
			if (operation != "WRITE")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation, operation, "WRITE"));
			}
			return new FFWriteResponse(transactionId, index, subIndex, serviceError, errorInfo);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="serviceError">service error</param>
		/// <param name="errorInfo">error information</param>
		public FFWriteResponse(string transactionId, uint index, int serviceError, CommunicationError errorInfo)
			: this(transactionId, index, 0, serviceError, errorInfo)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="subIndex">sub index</param>
		/// <param name="serviceError">service error</param>
		/// <param name="errorInfo">error information</param>
		public FFWriteResponse(string transactionId, uint index, uint subIndex, int serviceError, CommunicationError errorInfo)
			: base(transactionId, CommunicationProtocol.FF, errorInfo)
		{
			// The shorter constructor passes 0 as sub-index, so IsSubIndexValid on it returns
			// false.
			SetParameter(ParamKeyOperation, "WRITE");
			SetParameter(ParamKeyIndex, index);
			SetParameter(ParamKeySubIndex, subIndex);
			SetParameter(ParamKeyServiceError, serviceError);
		}

		/// <summary>
		/// Get operation
		/// </summary>
		/// <returns>operation</returns>
		public string GetOperation()
		{
			return (string)GetParameter(ParamKeyOperation);
		}

		/// <summary>
		/// Get dictionary index
		/// </summary>
		/// <returns>dictionary index</returns>
		public uint GetIndex()
		{
			return (uint)GetParameter(ParamKeyIndex);
		}

		/// <summary>
		/// Get dictionary sub-index
		/// </summary>
		/// <returns>dictionary sub-index</returns>
		public uint GetSubIndex()
		{
			return (uint)GetParameter(ParamKeySubIndex);
		}

		/// <summary>
		/// Get flag which specifies if dictionary sub-index is valid
		/// </summary>
		/// <returns>flag</returns>
		public bool IsSubIndexValid()
		{
			return ((uint)GetParameter(ParamKeySubIndex) != 0 ? true : false);
		}

		/// <summary>
		/// Get service error
		/// </summary>
		/// <returns>service error</returns>
		public int GetServiceError()
		{
			// The stored value must be exactly an int for this unboxing cast to succeed.
			return (int)GetParameter(ParamKeyServiceError);
		}

		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeyIndex = "INDEX";
		private static string ParamKeySubIndex = "SUB_INDEX";
		private static string ParamKeyServiceError = "ServiceError";
	}

	/// <summary>
	/// Represents a request to read dictionary definition from a FF device
	/// </summary>
	public class FFGetODRequest
		: TransactionRequest
	{
		/// <summary>
		/// Cast TransactionRequest to FFGetODRequest
		/// </summary>
		/// <param name="genericTransaction">request message</param>
		/// <returns>FF Get OD request</returns>
		public static FFGetODRequest Cast(TransactionRequest genericTransaction)
		{
			// A Get OD request names only an index; no sub-index or block information is read or
			// stored.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			uint index = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);

			// Only the exact text "GETOD" passes, so read and write messages sharing the OPERATION
			// key are rejected here.
			if (operation != "GETOD")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation, operation, "GETOD"));
			}
			return new FFGetODRequest(transactionId, index);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		public FFGetODRequest(string transactionId, uint index)
			: base(transactionId, CommunicationProtocol.FF)
		{
			SetParameter(ParamKeyOperation, "GETOD");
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
		/// Get dictionary index
		/// </summary>
		public uint GetIndex()
		{
			return (uint)GetParameter(ParamKeyIndex);
		}

		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeyIndex = "INDEX";
	}

	/// <summary>
	/// Represents response from a FF device to a Get OD request
	/// </summary>
	public class FFGetODResponse
		: TransactionResponse
	{
		/// <summary>
		/// Cast TransactionResponse to FFGetODResponse
		/// </summary>
		/// <param name="genericTransaction">response message</param>
		/// <returns>FF Get OD response</returns>
		public static FFGetODResponse Cast(TransactionResponse genericTransaction)
		{
			// Unlike the FF read and write responses, no service error is read or stored for Get
			// OD.
			string transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyTransactionId), ParamKeyTransactionId);
			string operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);
			uint index = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
			byte[] readData = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyReadData), ParamKeyReadData);
			CommunicationError errorInfo = CommunicationParameter<CommunicationError>.Get(genericTransaction.GetParameter(ParamKeyErrorInfo), ParamKeyErrorInfo, true);
			// Checked after all values are read; the comparison is ordinal and case-sensitive.
			if (operation != "GETOD")
			{
				string fmt = "Communication parameter '{0}' has invalid value '{1}' (expected '{2}')";
				throw new ArgumentException(String.Format(fmt, ParamKeyOperation, operation, "GETOD"));
			}
			return new FFGetODResponse(transactionId, index, readData, errorInfo);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="transactionId">unique id</param>
		/// <param name="index">index</param>
		/// <param name="readData">data read</param>
		/// <param name="errorInfo">error information</param>
		public FFGetODResponse(string transactionId, uint index, byte[] readData, CommunicationError errorInfo)
			: base(transactionId, CommunicationProtocol.FF, errorInfo)
		{
			// Operation is always set to "GETOD", so Cast of a message built here passes the
			// check.
			SetParameter(ParamKeyOperation, "GETOD");
			SetParameter(ParamKeyIndex, index);
			SetParameter(ParamKeyReadData, readData);
		}

		/// <summary>
		/// Get operation
		/// </summary>
		public string GetOperation()
		{
			return (string)GetParameter(ParamKeyOperation);
		}

		/// <summary>
		/// Get dictionary index
		/// </summary>
		public uint GetIndex()
		{
			return (uint)GetParameter(ParamKeyIndex);
		}

		/// <summary>
		/// Get read data
		/// </summary>
		public byte[] GetReadData()
		{
			return (byte[])GetParameter(ParamKeyReadData);
		}

		private static string ParamKeyOperation = "OPERATION";
		private static string ParamKeyIndex = "INDEX";
		private static string ParamKeyReadData = "ReadData";
	}
}
