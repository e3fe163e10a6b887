/*
 * Gives typed PROFINET, generic, comm-server and ISA100 views over the protocol-neutral
 * TransactionRequest and TransactionResponse objects. Every class keeps its fields as keyed
 * parameters on its base class. Each constructor writes its values under string keys through
 * SetParameter, and the typed getters read the same keys back through GetParameter and cast them.
 * The static Cast methods go the other way: they take a base request or response, fetch each key
 * through CommunicationParameter<T>.Get and rebuild the specific type by calling its constructor.
 * The PROFINET and ISA100 classes also record an OPERATION of READ or WRITE, and their Cast
 * rejects a transaction whose operation differs, so a key must stay the same string across a
 * constructor, its getters and its Cast.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed.Communication
{
    /// <summary>
    /// Class for Profinet Read response
    /// </summary>
    public class ProfinetReadResponse : TransactionResponse
    {
        /// <summary>
        /// These strings are the keys under which the constructor stores each value and under which
        /// Cast and the getters look it up; renaming one changes where all of them read, so the
        /// side that fills the base response has to use the same string.
        /// </summary>
        private static string ParamKeyOperation = "OPERATION";
        private static string ParamKeySlot = "SLOT";
        private static string ParamKeySubSlot = "SUBSLOT";
        private static string ParamKeyIndex = "INDEX";
        private static string ParamKeyApi = "API";
        /// <summary>
        /// The read payload lives under "REPLY", while ProfinetWriteRequest keeps its payload under
        /// "REQUEST".
        /// </summary>
        private static string ParamKeyReplyData = "REPLY";
        private static string ParamKeyResponseCodes = "RESPONSE_CODES";
        /// <summary>
        /// Unlike the upper-case keys above, this key is spelled "ServiceError"; the same string is
        /// used in every response class in this file.
        /// </summary>
        private static string ParamKeyServiceError = "ServiceError";

        // arguments to the constructor for ProfinetReadResponse
        // 1) transactionId
        // 2)slot
        // 3)subSlot
        // 4)Index
        // 5)API
        // 6)read data
        // 7)Response codes
        // 8)service error
        // 9)error info
        public static ProfinetReadResponse Cast(TransactionResponse genericTransaction)
        {
            // Rebuilds a typed read response from a base TransactionResponse whose parameters were
            // filled under the keys above. Every key is fetched first and the operation is checked
            // only afterwards, so an exception Get raises for any other key surfaces before an
            // operation mismatch would.
            string transactionId;
            uint slot;
            uint subSlot;
            uint index;
            uint api;
            byte[] replyData;
            byte[] responseCodes;
            int serviceError;
            CommunicationError errorInfo;

            transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(TransactionBase.ParamKeyTransactionId), TransactionBase.ParamKeyTransactionId);

            // The operation is fetched only for the check below; it is not passed on, because the
            // constructor writes "READ" itself.
            var operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);

            slot = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySlot), ParamKeySlot);
            subSlot = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySubSlot), ParamKeySubSlot);
            index = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
            api = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyApi), ParamKeyApi);
            replyData = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyReplyData), ParamKeyReplyData);
            responseCodes = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyResponseCodes), ParamKeyResponseCodes);
            serviceError = CommunicationParameter<int>.Get(genericTransaction.GetParameter(ParamKeyServiceError), ParamKeyServiceError);
            // Error info is the only value here fetched with the extra true argument; it goes to
            // the base constructor instead of being stored through SetParameter in this class.
            errorInfo = CommunicationParameter<CommunicationError>.Get(genericTransaction.GetParameter(ParamKeyErrorInfo), ParamKeyErrorInfo, true);

            // C# string inequality is ordinal and case-sensitive, so "read" or "READ " fails this
            // test. A null operation also fails, and string.Format prints it as an empty value,
            // giving "Communication parameter 'OPERATION' has invalid value '' (expected 'READ')".
            if (operation != "READ")
            {
                throw new ArgumentException(string.Format("Communication parameter '{0}' has invalid value '{1}' (expected '{2}')",
                    ParamKeyOperation, operation, "READ"));
            }
            return new ProfinetReadResponse(transactionId, slot, subSlot, index, api, replyData, responseCodes, serviceError, errorInfo);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transactionId"></param>
        /// <param name="slot"></param>
        /// <param name="subSlot"></param>
        /// <param name="index"></param>
        /// <param name="api"></param>
        /// <param name="replyData"></param>
        /// <param name="responseCodes"></param>
        /// <param name="serviceError"></param>
        /// <param name="errorInfo"></param>
        public ProfinetReadResponse(string transactionId, uint slot, uint subSlot, uint index, uint api, byte[] replyData, byte[] responseCodes, int serviceError, CommunicationError errorInfo) :
            base(transactionId, CommunicationProtocol.PROFINET, errorInfo)
        {
            // The operation is fixed rather than taken as an argument, so every instance built by
            // this constructor, including each one returned by Cast, is stored as READ.
            SetParameter(ParamKeyOperation, "READ");
            // Values are stored with the parameter types uint, byte[] and int, and the getters
            // below cast back to exactly these types; storing another numeric type under one of
            // these keys would make the matching getter's cast fail.
            SetParameter(ParamKeySlot, slot);
            SetParameter(ParamKeySubSlot, subSlot);
            SetParameter(ParamKeyIndex, index);
            SetParameter(ParamKeyApi, api);
            SetParameter(ParamKeyReplyData, replyData);
            SetParameter(ParamKeyResponseCodes, responseCodes);
            SetParameter(ParamKeyServiceError, serviceError);
        }
        /// <summary>
        /// Reads back the operation that the constructor set to "READ".
        /// </summary>
        public string GetOperation()
        {
            return (string)GetParameter(ParamKeyOperation);
        }

        /// <summary>
        /// Each getter reads its key from the base parameter store and casts the result; none
        /// checks for a missing value or a different type before casting.
        /// </summary>
        public uint GetSlot()
        {
            return (uint)GetParameter(ParamKeySlot);
        }

        /// <summary>
        /// Returns the sub-slot stored under "SUBSLOT" as a uint.
        /// </summary>
        public uint GetSubSlot()
        {
            return (uint)GetParameter(ParamKeySubSlot);
        }

        /// <summary>
        /// Returns the index stored under "INDEX" as a uint.
        /// </summary>
        public uint GetIndex()
        {
            return (uint)GetParameter(ParamKeyIndex);
        }

        /// <summary>
        /// Returns the API number stored under "API" as a uint.
        /// </summary>
        public uint GetApi()
        {
            return (uint)GetParameter(ParamKeyApi);
        }

        /// <summary>
        /// Returns the read payload stored under "REPLY", which Cast took from the base response
        /// unchanged.
        /// </summary>
        public byte[] GetReplyData()
        {
            return (byte[])GetParameter(ParamKeyReplyData);
        }

        /// <summary>
        /// Returns the response-code bytes stored under "RESPONSE_CODES".
        /// </summary>
        public byte[] GetResponseCodes()
        {
            return (byte[])GetParameter(ParamKeyResponseCodes);
        }

        /// <summary>
        /// Returns the service error as the int the constructor stored; the value is not
        /// interpreted here.
        /// </summary>
        public int GetServiceError()
        {
            return (int)GetParameter(ParamKeyServiceError);
        }
    }


    /// <summary>
    /// Class for Profinet Write request
    /// </summary>
    public class ProfinetWriteRequest : TransactionRequest
    {
        /// <summary>
        /// Repeats the key strings of the PROFINET response classes. Each class keeps its own copy,
        /// so a rename must be made in each class that uses the key.
        /// </summary>
        private static string ParamKeyOperation = "OPERATION";
        private static string ParamKeySlot = "SLOT";
        private static string ParamKeySubSlot = "SUBSLOT";
        private static string ParamKeyIndex = "INDEX";
        private static string ParamKeyApi = "API";
        private static string ParamKeyRequestData = "REQUEST";

        /// <summary>
        /// Reads the six values from a base TransactionRequest, then rejects it unless its
        /// operation is exactly "WRITE". Unlike the response classes there is no error info to
        /// fetch, and the base constructor takes only the id and the protocol.
        /// </summary>
        public static ProfinetWriteRequest Cast(TransactionRequest genericTransaction)
        {
            string transactionId;
            uint slot;
            uint subSlot;
            uint index;
            uint api;
            byte[] requestData;

            transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(TransactionBase.ParamKeyTransactionId), TransactionBase.ParamKeyTransactionId);

            // Fetched only for the check below; the constructor always writes "WRITE" regardless
            // of this value.
            var operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);

            slot = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySlot), ParamKeySlot);
            subSlot = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySubSlot), ParamKeySubSlot);
            index = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
            api = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyApi), ParamKeyApi);
            requestData = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyRequestData), ParamKeyRequestData);

            // The same ordinal, case-sensitive test as in ProfinetReadResponse.Cast, here against
            // "WRITE"; a transaction marked READ ends in an ArgumentException that names both the
            // found and the expected value.
            if (operation != "WRITE")
            {
                throw new ArgumentException(string.Format("Communication parameter '{0}' has invalid value '{1}' (expected '{2}')",
                    ParamKeyOperation, operation, "WRITE"));
            }
            return new ProfinetWriteRequest(transactionId, slot, subSlot, index, api, requestData);
        }

        /// <summary>
        /// Fixes the protocol to PROFINET and the operation to WRITE; the remaining arguments are
        /// stored under their keys in the order given.
        /// </summary>
        public ProfinetWriteRequest(string transactionId, uint slot, uint subSlot, uint index, uint api, byte[] requestData) :
            base(transactionId, CommunicationProtocol.PROFINET)
        {
            SetParameter(ParamKeyOperation, "WRITE");
            SetParameter(ParamKeySlot, slot);
            SetParameter(ParamKeySubSlot, subSlot);
            SetParameter(ParamKeyIndex, index);
            SetParameter(ParamKeyApi, api);
            SetParameter(ParamKeyRequestData, requestData);
        }

        /// <summary>
        /// Reads back the operation that the constructor set to "WRITE".
        /// </summary>
        public string GetOperation()
        {
            return (string)GetParameter(ParamKeyOperation);
        }
        /// <summary>
        /// Returns the payload stored under "REQUEST", cast back to byte[].
        /// </summary>
        public byte[] GetRequestData()
        {
            return (byte[])GetParameter(ParamKeyRequestData);
        }

        /// <summary>
        /// Returns the slot stored under "SLOT" as a uint.
        /// </summary>
        public uint GetSlot()
        {
            return (uint)GetParameter(ParamKeySlot);
        }

        /// <summary>
        /// Returns the sub-slot stored under "SUBSLOT" as a uint.
        /// </summary>
        public uint GetSubSlot()
        {
            return (uint)GetParameter(ParamKeySubSlot);
        }

        /// <summary>
        /// Returns the index stored under "INDEX" as a uint.
        /// </summary>
        public uint GetIndex()
        {
            return (uint)GetParameter(ParamKeyIndex);
        }

        /// <summary>
        /// Returns the API number stored under "API" as a uint.
        /// </summary>
        public uint GetApi()
        {
            return (uint)GetParameter(ParamKeyApi);
        }

    }

    /// <summary>
    /// Class for ProfinetWriteResponse
    /// </summary>
    public class ProfinetWriteResponse : TransactionResponse
    {
        /// <summary>
        /// Same key strings as ProfinetReadResponse without "REPLY"; a write response carries
        /// response codes and a service error but no data payload.
        /// </summary>
        private static string ParamKeyOperation = "OPERATION";
        private static string ParamKeySlot = "SLOT";
        private static string ParamKeySubSlot = "SUBSLOT";
        private static string ParamKeyIndex = "INDEX";
        private static string ParamKeyApi = "API";
        private static string ParamKeyResponseCodes = "RESPONSE_CODES";
        private static string ParamKeyServiceError = "ServiceError";

        /// <summary>
        /// Mirrors ProfinetReadResponse.Cast without the reply data: every value is fetched from
        /// the base response, then the operation must be exactly "WRITE" before a new instance is
        /// built.
        /// </summary>
        public static ProfinetWriteResponse Cast(TransactionResponse genericTransaction)
        {
            string transactionId;
            uint slot;
            uint subSlot;
            uint index;
            uint api;
            byte[] responseCodes;
            int serviceError;
            CommunicationError errorInfo;

            transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(TransactionBase.ParamKeyTransactionId), TransactionBase.ParamKeyTransactionId);

            // Used only for the check below; the constructor writes "WRITE" on its own.
            var operation = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);

            slot = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySlot), ParamKeySlot);
            subSlot = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeySubSlot), ParamKeySubSlot);
            index = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyIndex), ParamKeyIndex);
            api = CommunicationParameter<uint>.Get(genericTransaction.GetParameter(ParamKeyApi), ParamKeyApi);
            responseCodes = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyResponseCodes), ParamKeyResponseCodes);
            serviceError = CommunicationParameter<int>.Get(genericTransaction.GetParameter(ParamKeyServiceError), ParamKeyServiceError);
            // Only error info is fetched with the extra true argument; it is handed to the base
            // constructor, not stored here.
            errorInfo = CommunicationParameter<CommunicationError>.Get(genericTransaction.GetParameter(ParamKeyErrorInfo), ParamKeyErrorInfo, true);

            // Ordinal, case-sensitive test; a response marked READ, or one with no operation,
            // raises an ArgumentException.
            if (operation != "WRITE")
            {
                throw new ArgumentException(string.Format("Communication parameter '{0}' has invalid value '{1}' (expected '{2}')",
                    ParamKeyOperation, operation, "WRITE"));
            }
            return new ProfinetWriteResponse(transactionId, slot, subSlot, index, api, responseCodes, serviceError, errorInfo);
        }

        /// <summary>
        /// Fixes the protocol to PROFINET and the operation to WRITE, and passes error info to the
        /// base instead of storing it under a key of its own.
        /// </summary>
        public ProfinetWriteResponse(string transactionId, uint slot, uint subSlot, uint index, uint api, byte[] responseCodes, int serviceError, CommunicationError errorInfo) :
            base(transactionId, CommunicationProtocol.PROFINET, errorInfo)
        {
            SetParameter(ParamKeyOperation, "WRITE");
            SetParameter(ParamKeySlot, slot);
            SetParameter(ParamKeySubSlot, subSlot);
            SetParameter(ParamKeyIndex, index);
            SetParameter(ParamKeyApi, api);
            SetParameter(ParamKeyResponseCodes, responseCodes);
            SetParameter(ParamKeyServiceError, serviceError);
        }

        /// <summary>
        /// Reads back the operation that the constructor set to "WRITE".
        /// </summary>
        public string GetOperation()
        {
            return (string)GetParameter(ParamKeyOperation);
        }

        /// <summary>
        /// Returns the slot stored under "SLOT" as a uint.
        /// </summary>
        public uint GetSlot()
        {
            return (uint)GetParameter(ParamKeySlot);
        }

        public uint GetSubSlot()
        {
            return (uint)GetParameter(ParamKeySubSlot);
        }

        public uint GetIndex()
        {
            return (uint)GetParameter(ParamKeyIndex);
        }

        public uint GetApi()
        {
            return (uint)GetParameter(ParamKeyApi);
        }

        /// <summary>
        /// Returns the response-code bytes stored under "RESPONSE_CODES".
        /// </summary>
        public byte[] GetResponseCodes()
        {
            return (byte[])GetParameter(ParamKeyResponseCodes);
        }

        /// <summary>
        /// Returns the stored service error as an int.
        /// </summary>
        public int GetServiceError()
        {
            return (int)GetParameter(ParamKeyServiceError);
        }
    }

    /// <summary>
    /// Class for Generic Transaction request
    /// </summary>
    public class GenericTransactionRequest : TransactionRequest
    {
        /// <summary>
        /// The keys are protected so derived classes reach the same strings. They use a different
        /// spelling style from the PROFINET keys, e.g. "RequestData" here against "REQUEST" there,
        /// so the two families never share a key.
        /// </summary>
        protected static string ParamKeyRequestDataTypes = "RequestDataTypes";
        protected static string ParamKeyResponseDataTypes = "ResponseDataTypes";
        protected static string ParamKeyHeader = "Header";
        protected static string ParamKeyRequestData = "RequestData";

        /// <summary>
        /// Copies the id, both data-type arrays, the header string and the request bytes into a new
        /// instance. There is no operation key and so no check; the result depends only on what Get
        /// returns for each key.
        /// </summary>
        public static GenericTransactionRequest Cast(TransactionRequest genericTransaction)
        {
            string transactionId;
            EddDataTypeInfo[] requestDataTypes;
            EddDataTypeInfo[] responseDataTypes;
            string headerString;
            byte[] requestData;

            transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(TransactionBase.ParamKeyTransactionId), TransactionBase.ParamKeyTransactionId);
            requestDataTypes = CommunicationParameter<EddDataTypeInfo[]>.Get(genericTransaction.GetParameter(ParamKeyRequestDataTypes), ParamKeyRequestDataTypes);
            responseDataTypes = CommunicationParameter<EddDataTypeInfo[]>.Get(genericTransaction.GetParameter(ParamKeyResponseDataTypes), ParamKeyResponseDataTypes);
            headerString = CommunicationParameter<string>.Get(genericTransaction.GetParameter(ParamKeyHeader), ParamKeyHeader);
            requestData = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyRequestData), ParamKeyRequestData);

            return new GenericTransactionRequest(transactionId, requestDataTypes, responseDataTypes, headerString, requestData);
        }

        /// <summary>
        /// The protocol is fixed to GENERIC. The request carries the data-type lists for both
        /// directions beside the header and the raw request bytes.
        /// </summary>
        public GenericTransactionRequest(string transactionId, EddDataTypeInfo[] requestDataTypes, EddDataTypeInfo[] responseDataTypes, string headerString, byte[] requestData) :
            base(transactionId, CommunicationProtocol.GENERIC)
        {
            SetParameter(ParamKeyRequestDataTypes, requestDataTypes);
            SetParameter(ParamKeyResponseDataTypes, responseDataTypes);
            SetParameter(ParamKeyHeader, headerString);
            SetParameter(ParamKeyRequestData, requestData);
        }

        /// <summary>
        /// Returns the request data-type array as stored; the getter does not check its length
        /// against the request bytes.
        /// </summary>
        public EddDataTypeInfo[] GetRequestDataTypes()
        {
            return (EddDataTypeInfo[])GetParameter(ParamKeyRequestDataTypes);
        }

        /// <summary>
        /// Returns the response data-type array that was stored on the request.
        /// </summary>
        public EddDataTypeInfo[] GetResponseDataTypes()
        {
            return (EddDataTypeInfo[])GetParameter(ParamKeyResponseDataTypes);
        }

        /// <summary>
        /// Returns the header stored under "Header" as a string.
        /// </summary>
        public string GetHeader()
        {
            return (string)GetParameter(ParamKeyHeader);
        }

        /// <summary>
        /// Returns the bytes stored under "RequestData".
        /// </summary>
        public byte[] GetRequestData()
        {
            return (byte[])GetParameter(ParamKeyRequestData);
        }
    }

    /// <summary>
    /// Class for Generic Transaction Response
    /// </summary>
    public class GenericTransactionResponse : TransactionResponse
    {
        /// <summary>
        /// "ResponseCodes" here differs from "RESPONSE_CODES" in the PROFINET classes, so a generic
        /// response and a PROFINET response keep their codes under different keys.
        /// </summary>
        protected static string ParamKeyResponseData = "ResponseData";
        protected static string ParamKeyResponseCodes = "ResponseCodes";
        protected static string ParamKeyServiceError = "ServiceError";

        /// <summary>
        /// Fetches the id, response data, response codes, service error and error info, with error
        /// info again the only value read with the extra true argument; no operation is checked.
        /// </summary>
        public static GenericTransactionResponse Cast(TransactionResponse genericTransaction)
        {
            string transactionId;
            byte[] responseData;
            byte[] responseCodes;
            int serviceError;
            CommunicationError errorInfo;

            transactionId = CommunicationParameter<string>.Get(genericTransaction.GetParameter(TransactionBase.ParamKeyTransactionId), TransactionBase.ParamKeyTransactionId);
            responseData = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyResponseData), ParamKeyResponseData);
            responseCodes = CommunicationParameter<byte[]>.Get(genericTransaction.GetParameter(ParamKeyResponseCodes), ParamKeyResponseCodes);
            serviceError = CommunicationParameter<int>.Get(genericTransaction.GetParameter(ParamKeyServiceError), ParamKeyServiceError);
            errorInfo = CommunicationParameter<CommunicationError>.Get(genericTransaction.GetParameter(ParamKeyErrorInfo), ParamKeyErrorInfo, true);

            return new GenericTransactionResponse(transactionId, responseData, responseCodes, serviceError, errorInfo);
        }

        /// <summary>
        /// Fixes the protocol to GENERIC and hands error info to the base constructor; the other
        /// three values are stored under the keys above.
        /// </summary>
        public GenericTransactionResponse(string transactionId, byte[] responseData, byte[] responseCodes, int serviceError, CommunicationError errorInfo) :
            base(transactionId, CommunicationProtocol.GENERIC, errorInfo)
        {
            SetParameter(ParamKeyResponseData, responseData);
            SetParameter(ParamKeyResponseCodes, responseCodes);
            SetParameter(ParamKeyServiceError, serviceError);
        }
        /// <summary>
        /// Returns the bytes stored under "ResponseData".
        /// </summary>
        public byte[] GetResponseData()
        {
            return (byte[])GetParameter(ParamKeyResponseData);
        }

        /// <summary>
        /// Returns the bytes stored under "ResponseCodes".
        /// </summary>
        public byte[] GetResponseCodes()
        {
            return (byte[])GetParameter(ParamKeyResponseCodes);
        }

        /// <summary>
        /// Returns the stored service error as an int.
        /// </summary>
        public int GetServiceError()
        {
            return (int)GetParameter(ParamKeyServiceError);
        }
    }

    /// <summary>
    /// Bundles arrays of comm-server read and write items into one request, registered with
    /// CommunicationProtocol.Undefined rather than a specific protocol.
    /// </summary>
    public class CommServerTransactionRequest : TransactionRequest
    {

        protected static string ParamKeyReadRequestItems = "ReadRequestItems";
        protected static string ParamKeyWriteRequestItems = "WriteRequestItems";

        /// <summary>
        /// Reads the id and both item arrays and rebuilds the request; neither array read passes
        /// the extra true argument, and there is no operation check.
        /// </summary>
        public static CommServerTransactionRequest Cast(TransactionRequest baseTransaction)
        {
            string transactionid;
            CommServerReadRequestItem[] readRequestItems;
            CommServerWriteRequestItem[] writeRequestItems;

            transactionid = CommunicationParameter<string>.Get(baseTransaction.GetParameter(TransactionBase.ParamKeyTransactionId), TransactionBase.ParamKeyTransactionId);
            readRequestItems = CommunicationParameter<CommServerReadRequestItem[]>.Get(baseTransaction.GetParameter(ParamKeyReadRequestItems), ParamKeyReadRequestItems);
            writeRequestItems = CommunicationParameter<CommServerWriteRequestItem[]>.Get(baseTransaction.GetParameter(ParamKeyWriteRequestItems), ParamKeyWriteRequestItems);
            return new CommServerTransactionRequest(transactionid, readRequestItems, writeRequestItems);
        }

        /// <summary>
        /// Stores both item arrays as given under their keys; the protocol is Undefined.
        /// </summary>
        public CommServerTransactionRequest(string transactionid, CommServerReadRequestItem[] readRequestItems, CommServerWriteRequestItem[] writeRequestItems) :
            base(transactionid, CommunicationProtocol.Undefined)
        {
            SetParameter(ParamKeyReadRequestItems, readRequestItems);
            SetParameter(ParamKeyWriteRequestItems, writeRequestItems);
        }

        /// <summary>
        /// Returns the read items cast back to CommServerReadRequestItem[].
        /// </summary>
        public CommServerReadRequestItem[] GetReadRequestItems()
        {
            return (CommServerReadRequestItem[])GetParameter(ParamKeyReadRequestItems);
        }

        /// <summary>
        /// Returns the write items cast back to CommServerWriteRequestItem[].
        /// </summary>
        public CommServerWriteRequestItem[] GetWriteRequestItems()
        {
            return (CommServerWriteRequestItem[])GetParameter(ParamKeyWriteRequestItems);
        }
    }

    /// <summary>
    /// The response passes null as error info to its base and its Cast never reads the error-info
    /// key, so a response rebuilt by Cast always has null error info whatever the source
    /// transaction held.
    /// </summary>
    public class CommServerTransactionResponse : TransactionResponse
    {
        protected static string ParamKeyReadResponseItems = "ReadResponseItems";
        protected static string ParamKeyWriteResponseItems = "WriteResponseItems";

        /// <summary>
        /// Reads the id and both response-item arrays and rebuilds the response without any check.
        /// </summary>
        public static CommServerTransactionResponse Cast(TransactionResponse baseTransaction)
        {
            string transactionId;
            CommServerReadResponseItem[] readResponseItems;
            CommServerWriteResponseItem[] writeResponseItems;

            transactionId = CommunicationParameter<string>.Get(baseTransaction.GetParameter(TransactionBase.ParamKeyTransactionId), TransactionBase.ParamKeyTransactionId);
            readResponseItems = CommunicationParameter<CommServerReadResponseItem[]>.Get(baseTransaction.GetParameter(ParamKeyReadResponseItems), ParamKeyReadResponseItems);
            writeResponseItems = CommunicationParameter<CommServerWriteResponseItem[]>.Get(baseTransaction.GetParameter(ParamKeyWriteResponseItems), ParamKeyWriteResponseItems);
            return new CommServerTransactionResponse(transactionId, readResponseItems, writeResponseItems);
        }

        /// <summary>
        /// Stores the two response-item arrays under their keys; the protocol is Undefined.
        /// </summary>
        public CommServerTransactionResponse(string transactionId, CommServerReadResponseItem[] readResponseItems, CommServerWriteResponseItem[] writeResponseItems) :
            base(transactionId, CommunicationProtocol.Undefined, null)
        {
            SetParameter(ParamKeyReadResponseItems, readResponseItems);
            SetParameter(ParamKeyWriteResponseItems, writeResponseItems);
        }

        /// <summary>
        /// Returns the read response items cast back to their array type.
        /// </summary>
        public CommServerReadResponseItem[] GetReadResponseItems()
        {
            return (CommServerReadResponseItem[])GetParameter(ParamKeyReadResponseItems);
        }

        /// <summary>
        /// Returns the write response items cast back to their array type.
        /// </summary>
        public CommServerWriteResponseItem[] GetWriteResponseItems()
        {
            return (CommServerWriteResponseItem[])GetParameter(ParamKeyWriteResponseItems);
        }

    }

    /// <summary>
    /// Class for Isa100 Read request
    /// </summary>
    public class Isa100ReadRequest : TransactionRequest
    {
        /// <summary>
        /// The ISA100 identifiers are ushort values, unlike the uint slot and index values of the
        /// PROFINET classes.
        /// </summary>
        private static string ParamKeyOperation = "OPERATION";
        private static string ParamKeyAppID = "AppID";
        private static string ParamKeyObjectID = "ObjectID";
        private static string ParamKeyAttributeID = "AttributeID";
        private static string ParamKeySubIndex = "SUB_INDEX";

        /// <summary>
        /// Reads all values from a base TransactionRequest, then demands an operation of exactly
        /// "READ". The sub-index is the one value fetched with the extra true argument, like error
        /// info in the response classes.
        /// </summary>
        public static Isa100ReadRequest Cast(TransactionRequest baseTransaction)
        {
            string transactionId;
            ushort appID;
            ushort objectID;
            ushort attributeID;
            ushort subIndex;

            transactionId = CommunicationParameter<string>.Get(baseTransaction.GetParameter(TransactionBase.ParamKeyTransactionId), TransactionBase.ParamKeyTransactionId);

            // Used only for the check below; the constructor writes "READ" on its own.
            var operation = CommunicationParameter<string>.Get(baseTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);

            appID = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeyAppID), ParamKeyAppID);
            objectID = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeyObjectID), ParamKeyObjectID);
            attributeID = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeyAttributeID), ParamKeyAttributeID);
            subIndex = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeySubIndex), ParamKeySubIndex, true);

            // Ordinal, case-sensitive test; a WRITE transaction passed here is rejected with an
            // ArgumentException.
            if (operation != "READ")
            {
                throw new ArgumentException(string.Format("Communication parameter '{0}' has invalid value '{1}' (expected '{2}')",
                    ParamKeyOperation, operation, "READ"));
            }
            return new Isa100ReadRequest(transactionId, appID, objectID, attributeID, subIndex);
        }

        /// <summary>
        /// Stores the given sub-index as it is; passing 0 gives the same state as the four-argument
        /// overload.
        /// </summary>
        public Isa100ReadRequest(string transactionId, ushort appID, ushort objectID, ushort attributeID, ushort subIndex) :
            base(transactionId, CommunicationProtocol.ISA100)
        {
            SetParameter(ParamKeyOperation, "READ");
            SetParameter(ParamKeyAppID, appID);
            SetParameter(ParamKeyObjectID, objectID);
            SetParameter(ParamKeyAttributeID, attributeID);
            SetParameter(ParamKeySubIndex, subIndex);
        }

        /// <summary>
        /// Overload without a sub-index; it stores 0, which IsSubIndexValid treats as no sub-index.
        /// </summary>
        public Isa100ReadRequest(string transactionId, ushort appID, ushort objectID, ushort attributeID) :
            base(transactionId, CommunicationProtocol.ISA100)
        {
            SetParameter(ParamKeyOperation, "READ");
            SetParameter(ParamKeyAppID, appID);
            SetParameter(ParamKeyObjectID, objectID);
            SetParameter(ParamKeyAttributeID, attributeID);
            // The (ushort) cast keeps the stored value a ushort; a bare 0 is an int and would not
            // match the (ushort) cast in GetSubIndex.
            SetParameter(ParamKeySubIndex, (ushort)0);
        }

        /// <summary>
        /// Reads back the operation that the constructor set to "READ".
        /// </summary>
        public string GetOperation()
        {
            return (string)GetParameter(ParamKeyOperation);
        }
        /// <summary>
        /// Returns the application id stored under "AppID" as a ushort.
        /// </summary>
        public ushort GetAppID()
        {
            return (ushort)GetParameter(ParamKeyAppID);
        }

        /// <summary>
        /// Returns the object id stored under "ObjectID" as a ushort.
        /// </summary>
        public ushort GetObjectID()
        {
            return (ushort)GetParameter(ParamKeyObjectID);
        }

        /// <summary>
        /// Returns the attribute id stored under "AttributeID" as a ushort.
        /// </summary>
        public ushort GetAttributeID()
        {
            return (ushort)GetParameter(ParamKeyAttributeID);
        }

        /// <summary>
        /// Returns the raw sub-index, which is 0 when none was given.
        /// </summary>
        public ushort GetSubIndex()
        {
            return (ushort)GetParameter(ParamKeySubIndex);
        }

        /// <summary>
        /// Treats 0 as no sub-index: a request built with subIndex 3 gives true, while one from the
        /// four-argument constructor stores 0 and gives false. A sub-index that is really 0 cannot
        /// be told apart from none.
        /// </summary>
        public bool IsSubIndexValid()
        {
            var value = GetSubIndex();
            return value != 0;
        }
    }


    /// <summary>
    /// Class for Isa100ReadResponse
    /// </summary>
    public class Isa100ReadResponse : TransactionResponse
    {
        /// <summary>
        /// Same identifier keys as Isa100ReadRequest, plus "ReadData" for the payload and
        /// "ServiceError" for the error code.
        /// </summary>
        private static string ParamKeyOperation = "OPERATION";
        private static string ParamKeyAppID = "AppID";
        private static string ParamKeyObjectID = "ObjectID";
        private static string ParamKeyAttributeID = "AttributeID";
        private static string ParamKeySubIndex = "SUB_INDEX";
        private static string ParamKeyReadData = "ReadData";
        private static string ParamKeyServiceError = "ServiceError";

        /// <summary>
        /// Reads every value from a base TransactionResponse, then requires the operation "READ".
        /// Sub-index and error info are fetched with the extra true argument, the other values
        /// without it.
        /// </summary>
        public static Isa100ReadResponse Cast(TransactionResponse baseTransaction)
        {
            string transactionId;
            ushort appID;
            ushort objectID;
            ushort attributeID;
            ushort subIndex;

            byte[] readData;
            int serviceError;
            CommunicationError errorInfo;

            transactionId = CommunicationParameter<string>.Get(baseTransaction.GetParameter(TransactionBase.ParamKeyTransactionId), TransactionBase.ParamKeyTransactionId);

            // Fetched only for the check below; the constructor sets "READ" itself.
            var operation = CommunicationParameter<string>.Get(baseTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);

            appID = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeyAppID), ParamKeyAppID);
            objectID = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeyObjectID), ParamKeyObjectID);
            attributeID = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeyAttributeID), ParamKeyAttributeID);
            subIndex = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeySubIndex), ParamKeySubIndex, true);

            readData = CommunicationParameter<byte[]>.Get(baseTransaction.GetParameter(ParamKeyReadData), ParamKeyReadData);
            serviceError = CommunicationParameter<int>.Get(baseTransaction.GetParameter(ParamKeyServiceError), ParamKeyServiceError);
            errorInfo = CommunicationParameter<CommunicationError>.Get(baseTransaction.GetParameter(ParamKeyErrorInfo), ParamKeyErrorInfo, true);

            // Ordinal, case-sensitive test against "READ"; any other value, including null, raises
            // an ArgumentException.
            if (operation != "READ")
            {
                throw new ArgumentException(string.Format("Communication parameter '{0}' has invalid value '{1}' (expected '{2}')",
                    ParamKeyOperation, operation, "READ"));
            }
            return new Isa100ReadResponse(transactionId, appID, objectID, attributeID, subIndex, readData, serviceError, errorInfo);
        }

        /// <summary>
        /// Passes error info to the base constructor and stores the rest, including the given
        /// sub-index, under their keys.
        /// </summary>
        public Isa100ReadResponse(string transactionId, ushort appID, ushort objectID, ushort attributeID, ushort subIndex, byte[] readData, int serviceError, CommunicationError errorInfo) :
            base(transactionId, CommunicationProtocol.ISA100, errorInfo)
        {
            SetParameter(ParamKeyOperation, "READ");
            SetParameter(ParamKeyAppID, appID);
            SetParameter(ParamKeyObjectID, objectID);
            SetParameter(ParamKeyAttributeID, attributeID);
            SetParameter(ParamKeySubIndex, subIndex);
            SetParameter(ParamKeyReadData, readData);
            SetParameter(ParamKeyServiceError, serviceError);
        }

        /// <summary>
        /// Overload without a sub-index; it stores a ushort 0 so that GetSubIndex's cast succeeds
        /// and IsSubIndexValid returns false.
        /// </summary>
        public Isa100ReadResponse(string transactionId, ushort appID, ushort objectID, ushort attributeID, byte[] readData, int serviceError, CommunicationError errorInfo) :
            base(transactionId, CommunicationProtocol.ISA100, errorInfo)
        {
            SetParameter(ParamKeyOperation, "READ");
            SetParameter(ParamKeyAppID, appID);
            SetParameter(ParamKeyObjectID, objectID);
            SetParameter(ParamKeyAttributeID, attributeID);
            SetParameter(ParamKeySubIndex, (ushort)0);
            SetParameter(ParamKeyReadData, readData);
            SetParameter(ParamKeyServiceError, serviceError);
        }
        /// <summary>
        /// Reads back the operation that the constructor set to "READ".
        /// </summary>
        public string GetOperation()
        {
            return (string)GetParameter(ParamKeyOperation);
        }
        /// <summary>
        /// Returns the application id stored under "AppID" as a ushort.
        /// </summary>
        public ushort GetAppID()
        {
            return (ushort)GetParameter(ParamKeyAppID);
        }

        public ushort GetObjectID()
        {
            return (ushort)GetParameter(ParamKeyObjectID);
        }

        public ushort GetAttributeID()
        {
            return (ushort)GetParameter(ParamKeyAttributeID);
        }

        /// <summary>
        /// Returns the raw sub-index, which is 0 when the shorter constructor was used.
        /// </summary>
        public ushort GetSubIndex()
        {
            return (ushort)GetParameter(ParamKeySubIndex);
        }

        /// <summary>
        /// Same rule as in the request: a stored 3 gives true and a stored 0 gives false, so an
        /// actual sub-index of 0 reads as absent.
        /// </summary>
        public bool IsSubIndexValid()
        {
            var value = GetSubIndex();
            return value != 0;
        }
        /// <summary>
        /// Returns the payload stored under "ReadData".
        /// </summary>
        public byte[] GetReadData()
        {
            return (byte[])GetParameter(ParamKeyReadData);
        }

        /// <summary>
        /// Returns the stored service error as an int.
        /// </summary>
        public int GetServiceError()
        {
            return (int)GetParameter(ParamKeyServiceError);
        }

    }  // Isa100ReadResponse

    /// <summary>
    /// Class for Isa100WriteRequest
    /// </summary>
    public class Isa100WriteRequest : TransactionRequest
    {
        /// <summary>
        /// Same identifier keys as the ISA100 read classes, with "WriteData" holding the payload to
        /// write.
        /// </summary>
        private static string ParamKeyOperation = "OPERATION";
        private static string ParamKeyAppID = "AppID";
        private static string ParamKeyObjectID = "ObjectID";
        private static string ParamKeyAttributeID = "AttributeID";
        private static string ParamKeySubIndex = "SUB_INDEX";
        private static string ParamKeyWriteData = "WriteData";

        /// <summary>
        /// Reads all values from a base TransactionRequest and requires the operation "WRITE"; only
        /// the sub-index is fetched with the extra true argument.
        /// </summary>
        public static Isa100WriteRequest Cast(TransactionRequest baseTransaction)
        {
            string transactionId;
            ushort appID;
            ushort objectID;
            ushort attributeID;
            ushort subIndex;
            byte[] writeData;

            transactionId = CommunicationParameter<string>.Get(baseTransaction.GetParameter(TransactionBase.ParamKeyTransactionId), TransactionBase.ParamKeyTransactionId);

            // Used only for the check below; the constructor writes "WRITE" on its own.
            var operation = CommunicationParameter<string>.Get(baseTransaction.GetParameter(ParamKeyOperation), ParamKeyOperation);

            appID = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeyAppID), ParamKeyAppID);
            objectID = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeyObjectID), ParamKeyObjectID);
            attributeID = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeyAttributeID), ParamKeyAttributeID);
            subIndex = CommunicationParameter<ushort>.Get(baseTransaction.GetParameter(ParamKeySubIndex), ParamKeySubIndex, true);

            writeData = CommunicationParameter<byte[]>.Get(baseTransaction.GetParameter(ParamKeyWriteData), ParamKeyWriteData);


            // Ordinal, case-sensitive test; a READ transaction or a missing operation ends in an
            // ArgumentException naming the key and both values.
            if (operation != "WRITE")
            {
                throw new ArgumentException(string.Format("Communication parameter '{0}' has invalid value '{1}' (expected '{2}')",
                    ParamKeyOperation, operation, "WRITE"));
            }
            return new Isa100WriteRequest(transactionId, appID, objectID, attributeID, subIndex, writeData);
        }

        /// <summary>
        /// Stores the given sub-index as it is; 0 here means the same as using the overload without
        /// one.
        /// </summary>
        public Isa100WriteRequest(string transactionId, ushort appID, ushort objectID, ushort attributeID, ushort subIndex, byte[] writeData) :
            base(transactionId, CommunicationProtocol.ISA100)
        {
            SetParameter(ParamKeyOperation, "WRITE");
            SetParameter(ParamKeyAppID, appID);
            SetParameter(ParamKeyObjectID, objectID);
            SetParameter(ParamKeyAttributeID, attributeID);
            SetParameter(ParamKeySubIndex, subIndex);
            SetParameter(ParamKeyWriteData, writeData);
        }

        /// <summary>
        /// Overload without a sub-index; it stores 0 so that IsSubIndexValid reports false.
        /// </summary>
        public Isa100WriteRequest(string transactionId, ushort appID, ushort objectID, ushort attributeID, byte[] writeData) :
            base(transactionId, CommunicationProtocol.ISA100)
        {
            SetParameter(ParamKeyOperation, "WRITE");
            SetParameter(ParamKeyAppID, appID);
            SetParameter(ParamKeyObjectID, objectID);
            SetParameter(ParamKeyAttributeID, attributeID);
            // The (ushort) cast keeps the stored type matching the (ushort) cast in GetSubIndex.
            SetParameter(ParamKeySubIndex, (ushort)0);
            SetParameter(ParamKeyWriteData, writeData);
        }

        /// <summary>
        /// Reads back the operation that the constructor set to "WRITE".
        /// </summary>
        public string GetOperation()
        {
            return (string)GetParameter(ParamKeyOperation);
        }
        /// <summary>
        /// Returns the application id stored under "AppID" as a ushort.
        /// </summary>
        public ushort GetAppID()
        {
            return (ushort)GetParameter(ParamKeyAppID);
        }

        public ushort GetObjectID()
        {
            return (ushort)GetParameter(ParamKeyObjectID);
        }

        public ushort GetAttributeID()
        {
            return (ushort)GetParameter(ParamKeyAttributeID);
        }

        /// <summary>
        /// Returns the raw sub-index, which is 0 when none was given.
        /// </summary>
        public ushort GetSubIndex()
        {
            return (ushort)GetParameter(ParamKeySubIndex);
        }

        /// <summary>
        /// Returns true only for a non-zero sub-index, e.g. 5 gives true and 0 gives false.
        /// </summary>
        public bool IsSubIndexValid()
        {
            var value = GetSubIndex();
            return value != 0;
        }
        /// <summary>
        /// Returns the payload stored under "WriteData".
        /// </summary>
        public byte[] GetWriteData()
        {
            return (byte[])GetParameter(ParamKeyWriteData);
        }
    }
}
