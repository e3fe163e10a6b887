/*
 * A request variant whose parameters are a JSON object keyed by name. It is built either from
 * deserialized JSON or by JsonRpcRequest.Create, and it hands that object back for serialization.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    public class NamedParamsRequest : JsonRpcRequest
    {
        #region Public properties

        public JObject Parameters { get; }

        #endregion Public properties

        #region JsonRpcRequest members

        internal override T Accept<T>(IJsonRpcRequestVisitor<T> visitor)
        {
            return visitor.VisitNamedParamsRequest(this);
        }

        protected override JContainer SerializeParameters()
        {
            return Parameters;
        }
    
    #endregion JsonRpcRequest members

        #region Internal constructors

        internal NamedParamsRequest(MessageId id, string method, JObject parameters)
            : base(id, method)
        {
            // Rejecting null here ensures that Serialize always writes "params" for this variant.
            Parameters = parameters ?? throw new ArgumentNullException(nameof(parameters));
        }

        #endregion Internal constructors
    }
}
