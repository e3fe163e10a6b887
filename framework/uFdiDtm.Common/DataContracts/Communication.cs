using System.Runtime.Serialization;

namespace uFdiDtm.DataContracts.Communication
{
    /// <summary>Errors of a communication transaction.</summary>
    public enum CSCommunicationErrors
    {
        /// <summary>The transaction succeeded.</summary>
        NoError = 0,

        /// <summary>The transaction was aborted.</summary>
        Abort,

        /// <summary>The device did not answer in time.</summary>
        Timeout,

        /// <summary>The connection to the device failed.</summary>
        ConnectionError,

        /// <summary>The device answered with a service error.</summary>
        ServiceError
    }

    /// <summary>Kind of an FF H1 FMS standard response.</summary>
    public enum CSFFH1ResponseType
    {
        /// <summary>Answer to a read.</summary>
        ReadVariable,

        /// <summary>Answer to a write.</summary>
        WriteVariable
    }

    /// <summary>A transaction the server asks the client to send to the device.</summary>
    [DataContract]
    [KnownType(typeof(CSHartTransactionRequest))]
    [KnownType(typeof(CSDpv1ReadRequest))]
    [KnownType(typeof(CSDpv1WriteRequest))]
    [KnownType(typeof(CSFFH1FmsReadRequest))]
    [KnownType(typeof(CSFFH1FmsWriteRequest))]
    [KnownType(typeof(CSFFH1FmsGetOdRequest))]
    public class CSTransactionRequest
    {
        /// <summary>Identifier that the response carries back.</summary>
        [DataMember]
        public string Id { get; set; }

        /// <summary>Bus address of the device.</summary>
        [DataMember]
        public string DeviceAddress { get; set; }
    }

    /// <summary>HART command request.</summary>
    [DataContract]
    public class CSHartTransactionRequest : CSTransactionRequest
    {
        /// <summary>HART command number.</summary>
        [DataMember]
        public int CommandNumber { get; set; }

        /// <summary>Request data bytes.</summary>
        [DataMember]
        public byte[] CommunicationData { get; set; }
    }

    /// <summary>PROFIBUS DPV1 read of a record.</summary>
    [DataContract]
    public class CSDpv1ReadRequest : CSTransactionRequest
    {
        /// <summary>Slot of the record.</summary>
        [DataMember]
        public int Slot { get; set; }

        /// <summary>Index of the record.</summary>
        [DataMember]
        public int Index { get; set; }
    }

    /// <summary>PROFIBUS DPV1 write of a record.</summary>
    [DataContract]
    public class CSDpv1WriteRequest : CSTransactionRequest
    {
        /// <summary>Slot of the record.</summary>
        [DataMember]
        public int Slot { get; set; }

        /// <summary>Index of the record.</summary>
        [DataMember]
        public int Index { get; set; }

        /// <summary>Record bytes to write.</summary>
        [DataMember]
        public byte[] CommunicationData { get; set; }
    }

    /// <summary>FF H1 FMS read.</summary>
    [DataContract]
    public class CSFFH1FmsReadRequest : CSTransactionRequest
    {
        /// <summary>Object index.</summary>
        [DataMember]
        public uint Index { get; set; }

        /// <summary>Sub-index within the object.</summary>
        [DataMember]
        public uint SubIndex { get; set; }
    }

    /// <summary>FF H1 FMS write.</summary>
    [DataContract]
    public class CSFFH1FmsWriteRequest : CSTransactionRequest
    {
        /// <summary>Object index.</summary>
        [DataMember]
        public uint Index { get; set; }

        /// <summary>Sub-index within the object.</summary>
        [DataMember]
        public uint SubIndex { get; set; }

        /// <summary>Bytes to write.</summary>
        [DataMember]
        public byte[] CommunicationData { get; set; }
    }

    /// <summary>Access specification of an FMS GetOD request.</summary>
    [DataContract]
    public class CSFFH1AccessSpecificationOd
    {
        /// <summary>Domain name.</summary>
        [DataMember]
        public string DomainName { get; set; }

        /// <summary>Event name.</summary>
        [DataMember]
        public string EventName { get; set; }

        /// <summary>Object index.</summary>
        [DataMember]
        public uint Index { get; set; }

        /// <summary>Program invocation name.</summary>
        [DataMember]
        public string PiName { get; set; }

        /// <summary>First index.</summary>
        [DataMember]
        public uint StartIndex { get; set; }

        /// <summary>Variable list name.</summary>
        [DataMember]
        public string VariableListName { get; set; }

        /// <summary>Variable name.</summary>
        [DataMember]
        public string VariableName { get; set; }
    }

    /// <summary>FF H1 FMS GetOD request.</summary>
    [DataContract]
    public class CSFFH1FmsGetOdRequest : CSTransactionRequest
    {
        /// <summary>Which object descriptions are asked for.</summary>
        [DataMember]
        public CSFFH1AccessSpecificationOd AccessSpecificationOd { get; set; }

        /// <summary>True to get all attributes.</summary>
        [DataMember]
        public bool AllAttributes { get; set; }

        /// <summary>Node of the device.</summary>
        [DataMember]
        public uint NodeId { get; set; }

        /// <summary>True to start at the given index.</summary>
        [DataMember]
        public bool StartFlag { get; set; }
    }

    /// <summary>Error of a transaction, with the error that caused it.</summary>
    [DataContract]
    public class CSCommunicationError
    {
        /// <summary>Kind of error.</summary>
        [DataMember]
        public CSCommunicationErrors Error { get; set; }

        /// <summary>Error code of the bus or device.</summary>
        [DataMember]
        public string ErrorCode { get; set; }

        /// <summary>Text of the error.</summary>
        [DataMember]
        public string ErrorDescriptor { get; set; }

        /// <summary>Error that caused this one.</summary>
        [DataMember]
        public CSCommunicationError InnerError { get; set; }
    }

    /// <summary>The device's answer to a transaction.</summary>
    [DataContract]
    [KnownType(typeof(CSHartTransactionResponse))]
    [KnownType(typeof(CSDpv1ReadResponse))]
    [KnownType(typeof(CSDpv1WriteResponse))]
    [KnownType(typeof(CSFFH1FmsReadResponse))]
    [KnownType(typeof(CSFFH1FmsStandardResponse))]
    [KnownType(typeof(CSFFH1FmsGetOdResponse))]
    public class CSTransactionResponse
    {
        /// <summary>Identifier of the request answered.</summary>
        [DataMember]
        public string Id { get; set; }

        /// <summary>Error of the transaction; null when it succeeded.</summary>
        [DataMember]
        public CSCommunicationError ErrorInformation { get; set; }
    }

    /// <summary>Status bytes of a HART response.</summary>
    [DataContract]
    public class CSHartStatus
    {
        /// <summary>Command response code.</summary>
        [DataMember]
        public byte CommandStatus { get; set; }

        /// <summary>Communication status.</summary>
        [DataMember]
        public byte CommunicationStatus { get; set; }

        /// <summary>Field device status.</summary>
        [DataMember]
        public byte DeviceStatus { get; set; }
    }

    /// <summary>HART command response.</summary>
    [DataContract]
    public class CSHartTransactionResponse : CSTransactionResponse
    {
        /// <summary>HART command number.</summary>
        [DataMember]
        public int CommandNumber { get; set; }

        /// <summary>True for a burst frame.</summary>
        [DataMember]
        public bool BurstFrame { get; set; }

        /// <summary>Response data bytes.</summary>
        [DataMember]
        public byte[] CommunicationData { get; set; }

        /// <summary>True when the device reported a service error.</summary>
        [DataMember]
        public bool ServiceError { get; set; }

        /// <summary>Status bytes.</summary>
        [DataMember]
        public CSHartStatus Status { get; set; }
    }

    /// <summary>PROFIBUS DPV1 read response.</summary>
    [DataContract]
    public class CSDpv1ReadResponse : CSTransactionResponse
    {
        /// <summary>Slot of the record.</summary>
        [DataMember]
        public int Slot { get; set; }

        /// <summary>Index of the record.</summary>
        [DataMember]
        public int Index { get; set; }

        /// <summary>Record bytes read.</summary>
        [DataMember]
        public byte[] CommunicationData { get; set; }

        /// <summary>DPV1 error bytes (decode, code 1, code 2); null when none.</summary>
        [DataMember]
        public byte[] ErrorCode { get; set; }
    }

    /// <summary>PROFIBUS DPV1 write response.</summary>
    [DataContract]
    public class CSDpv1WriteResponse : CSTransactionResponse
    {
        /// <summary>Slot of the record.</summary>
        [DataMember]
        public int Slot { get; set; }

        /// <summary>Index of the record.</summary>
        [DataMember]
        public int Index { get; set; }

        /// <summary>DPV1 error bytes (decode, code 1, code 2); null when none.</summary>
        [DataMember]
        public byte[] ErrorCode { get; set; }
    }

    /// <summary>FF H1 FMS read response.</summary>
    [DataContract]
    public class CSFFH1FmsReadResponse : CSTransactionResponse
    {
        /// <summary>Bytes read.</summary>
        [DataMember]
        public byte[] CommunicationData { get; set; }
    }

    /// <summary>FF H1 FMS response without data (e.g. to a write).</summary>
    [DataContract]
    public class CSFFH1FmsStandardResponse : CSTransactionResponse
    {
        /// <summary>Which request it answers.</summary>
        [DataMember]
        public CSFFH1ResponseType ResponseType { get; set; }
    }

    /// <summary>FF H1 FMS GetOD response.</summary>
    [DataContract]
    public class CSFFH1FmsGetOdResponse : CSTransactionResponse
    {
        /// <summary>Object descriptions read.</summary>
        [DataMember]
        public byte[] CommunicationData { get; set; }

        /// <summary>True when more descriptions follow.</summary>
        [DataMember]
        public bool MoreFollows { get; set; }

        /// <summary>Number of object descriptions in the data.</summary>
        [DataMember]
        public uint NumberOfObjectDescriptions { get; set; }
    }
}
