/*
 * Response carrying a JsonRpcError. It adds an "error" property to the serialized message and
 * routes visitors to VisitError. A null error is rejected at construction.
 */
using System;

namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    public class ErrorResponse : JsonRpcResponse
    {
        internal ErrorResponse(MessageId id, JsonRpcError error)
            : base(id)
        {
            Error = error ?? throw new ArgumentNullException(nameof(error));
        }

        public JsonRpcError Error { get; }

        protected override Newtonsoft.Json.Linq.JProperty GetJsonPayload()
        {
            return new Newtonsoft.Json.Linq.JProperty("error", Error.Serialize());
        }

        internal override T Accept<T>(IJsonRpcResponseVisitor<T> visitor)
        {
            return visitor.VisitError(this);
        }
    }
}
