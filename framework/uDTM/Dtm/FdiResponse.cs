using System.Runtime.Serialization;

namespace uDTM.Common.DataContracts
{
    /// <summary>
    /// The answer to one request of a DTM: its id, its kind and its data or error text.
    /// </summary>
    [DataContract]
    public class FdiResponse
    {
        /// <summary>
        /// The id of the request answered.
        /// </summary>
        [DataMember]
        public string InvokeId { get; set; }

        /// <summary>
        /// The kind of answer.
        /// </summary>
        [DataMember]
        public FdiResponseTypes ResponseType { get; set; }

        /// <summary>
        /// The result, or the error text when IsErrorResponse is set.
        /// </summary>
        [DataMember]
        public object ResponseData { get; set; }

        /// <summary>
        /// Whether the request failed.
        /// </summary>
        [DataMember]
        public bool IsErrorResponse { get; set; }
    }

    /// <summary>
    /// The kinds of answer.
    /// </summary>
    public enum FdiResponseTypes
    {
        /// <summary>The request succeeded.</summary>
        Succeeded,
        /// <summary>An answer of the business object.</summary>
        BoResponse
    }
}
