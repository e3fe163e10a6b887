namespace uDTM.Common.DataContracts
{
    /// <summary>
    /// A request the DTM sends to the device through the frame's online communication.
    /// </summary>
    public class TransactionRequest
    {
        /// <summary>Identifier that the response carries back.</summary>
        public string Id { get; set; }

        /// <summary>Bus address of the device.</summary>
        public string DeviceAddress { get; set; }

        /// <summary>Describes the request for the log.</summary>
        public override string ToString()
        {
            return $"{GetType().Name} Id={Id} DeviceAddress={DeviceAddress}";
        }
    }

    /// <summary>HART command request.</summary>
    public class HartTransactionRequest : TransactionRequest
    {
        /// <summary>HART command number.</summary>
        public ushort CommandNumber { get; set; }

        /// <summary>Request data bytes.</summary>
        public byte[] CommunicationData { get; set; }
    }

    /// <summary>PROFIBUS DPV1 read of a record (slot, index).</summary>
    public class ProfibusDpv1ReadRequest : TransactionRequest
    {
        /// <summary>Slot of the record.</summary>
        public int Slot { get; set; }

        /// <summary>Index of the record.</summary>
        public int Index { get; set; }
    }

    /// <summary>PROFIBUS DPV1 write of a record (slot, index).</summary>
    public class ProfibusDpv1WriteRequest : TransactionRequest
    {
        /// <summary>Slot of the record.</summary>
        public int Slot { get; set; }

        /// <summary>Index of the record.</summary>
        public int Index { get; set; }

        /// <summary>Record bytes to write.</summary>
        public byte[] CommunicationData { get; set; }
    }

    /// <summary>FOUNDATION fieldbus H1 read of an object (index, sub-index).</summary>
    public class FFH1ReadRequest : TransactionRequest
    {
        /// <summary>Object index.</summary>
        public uint Index { get; set; }

        /// <summary>Sub-index within the object.</summary>
        public uint SubIndex { get; set; }
    }

    /// <summary>FOUNDATION fieldbus H1 write of an object (index, sub-index).</summary>
    public class FFH1WriteRequest : TransactionRequest
    {
        /// <summary>Object index.</summary>
        public uint Index { get; set; }

        /// <summary>Sub-index within the object.</summary>
        public uint SubIndex { get; set; }

        /// <summary>Bytes to write.</summary>
        public byte[] CommunicationData { get; set; }
    }

    /// <summary>FOUNDATION fieldbus H1 FMS GetOD (object dictionary) request.</summary>
    public class FFH1FmsGetOdRequest : TransactionRequest
    {
        /// <summary>Which object descriptions are asked for.</summary>
        public FFH1AccessSpecificationOd AccessSpecificationOd { get; set; }

        /// <summary>True to get all attributes.</summary>
        public bool AllAttributes { get; set; }

        /// <summary>Node of the device.</summary>
        public uint NodeId { get; set; }

        /// <summary>True to start at the given index.</summary>
        public bool StartFlag { get; set; }
    }

    /// <summary>Access specification of an FMS GetOD request.</summary>
    public class FFH1AccessSpecificationOd
    {
        /// <summary>Domain name.</summary>
        public string DomainName { get; set; }

        /// <summary>Event name.</summary>
        public string EventName { get; set; }

        /// <summary>Object index.</summary>
        public uint Index { get; set; }

        /// <summary>Program invocation name.</summary>
        public string PiName { get; set; }

        /// <summary>First index.</summary>
        public uint StartIndex { get; set; }

        /// <summary>Variable list name.</summary>
        public string VariableListName { get; set; }

        /// <summary>Variable name.</summary>
        public string VariableName { get; set; }
    }
}
