using uDTM.Common.Core;

namespace uDTM.Common.DataContracts
{
    /// <summary>
    /// The device's answer to a <see cref="TransactionRequest"/>.
    /// </summary>
    public class TransactionResponse
    {
        /// <summary>Identifier of the request answered.</summary>
        public string Id { get; set; }

        /// <summary>Error of the transaction; null or NoError when it succeeded.</summary>
        public CommunicationError ErrorInformation { get; set; }

        /// <summary>Describes the response for the log.</summary>
        public override string ToString()
        {
            return $"{GetType().Name} Id={Id} Error={ErrorInformation?.Error}";
        }
    }

    /// <summary>Error of a transaction, with the error that caused it.</summary>
    public class CommunicationError
    {
        /// <summary>Kind of error.</summary>
        public CommunicationErrors Error { get; set; }

        /// <summary>Error code of the bus or device.</summary>
        public string ErrorCode { get; set; }

        /// <summary>Text of the error.</summary>
        public string ErrorDescriptor { get; set; }

        /// <summary>Error that caused this one.</summary>
        public CommunicationError InnerError { get; set; }
    }

    /// <summary>Status bytes of a HART response.</summary>
    public class HartStatus
    {
        /// <summary>Command response code.</summary>
        public byte CommandStatus { get; set; }

        /// <summary>Communication status.</summary>
        public byte CommunicationStatus { get; set; }

        /// <summary>Field device status.</summary>
        public byte DeviceStatus { get; set; }
    }

    /// <summary>HART command response.</summary>
    public class HartTransactionResponse : TransactionResponse
    {
        /// <summary>HART command number.</summary>
        public ushort CommandNumber { get; set; }

        /// <summary>True for a burst frame.</summary>
        public bool BurstFrame { get; set; }

        /// <summary>Response data bytes.</summary>
        public byte[] CommunicationData { get; set; }

        /// <summary>True when the device reported a service error.</summary>
        public bool ServiceError { get; set; }

        /// <summary>Status bytes.</summary>
        public HartStatus Status { get; set; }
    }

    /// <summary>PROFIBUS DPV1 read response.</summary>
    public class ProfibusDpv1ReadResponse : TransactionResponse
    {
        /// <summary>Slot of the record.</summary>
        public int Slot { get; set; }

        /// <summary>Index of the record.</summary>
        public int Index { get; set; }

        /// <summary>Record bytes read.</summary>
        public byte[] CommunicationData { get; set; }

        /// <summary>DPV1 error (decode, code 1, code 2) as hex text; empty when none.</summary>
        public string ErrorCode { get; set; }
    }

    /// <summary>PROFIBUS DPV1 write response.</summary>
    public class ProfibusDpv1WriteResponse : TransactionResponse
    {
        /// <summary>Slot of the record.</summary>
        public int Slot { get; set; }

        /// <summary>Index of the record.</summary>
        public int Index { get; set; }

        /// <summary>DPV1 error (decode, code 1, code 2) as hex text; empty when none.</summary>
        public string ErrorCode { get; set; }
    }

    /// <summary>FOUNDATION fieldbus H1 read response.</summary>
    public class FFH1ReadResponse : TransactionResponse
    {
        /// <summary>Bytes read.</summary>
        public byte[] CommunicationData { get; set; }

        /// <summary>FMS error code; 0 when none.</summary>
        public int ErrorCode { get; set; }
    }

    /// <summary>FOUNDATION fieldbus H1 write response.</summary>
    public class FFH1WriteResponse : TransactionResponse
    {
    }

    /// <summary>FOUNDATION fieldbus H1 FMS GetOD response.</summary>
    public class FFH1FmsGetOdResponse : TransactionResponse
    {
        /// <summary>Object descriptions read.</summary>
        public byte[] CommunicationData { get; set; }

        /// <summary>True when more descriptions follow.</summary>
        public bool MoreFollows { get; set; }

        /// <summary>Number of object descriptions in the data.</summary>
        public uint NumberOfObjectDescriptions { get; set; }
    }
}
