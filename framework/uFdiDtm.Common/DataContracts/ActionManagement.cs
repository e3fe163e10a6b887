using System;
using System.Runtime.Serialization;

namespace uFdiDtm.DataContracts.ActionManagement
{
    /// <summary>
    /// Asks the client to answer an action's request; the answer goes back with
    /// SendActionResponse and the request's transaction id.
    /// </summary>
    public delegate void HandleActionRequest(object sender, BuiltinArgs builtinArgs);

    /// <summary>The request an action makes to the user.</summary>
    [DataContract]
    public class BuiltinArgs
    {
        /// <summary>Identifier to answer with.</summary>
        [DataMember]
        public Guid TransactionId { get; set; }

        /// <summary>The package instance running the action.</summary>
        [DataMember]
        public string InstanceId { get; set; }

        /// <summary>Label of the action.</summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>Text shown to the user.</summary>
        [DataMember]
        public string Message { get; set; }
    }

    /// <summary>The user's answer to an action request.</summary>
    [DataContract]
    public class ActionResponseInfo
    {
        /// <summary>True when the user accepted.</summary>
        [DataMember]
        public bool Accepted { get; set; }

        /// <summary>Value the user entered, if any.</summary>
        [DataMember]
        public string Value { get; set; }
    }
}
