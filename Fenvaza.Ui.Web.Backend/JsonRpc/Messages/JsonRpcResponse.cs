/*
 * Models JSON-RPC responses and converts them to and from JObject. Outgoing responses come from
 * CreateError or CreateSuccess, and Serialize writes jsonrpc, then the payload property the
 * subclass supplies, then id. Deserialize does not convert a result into a type: it keeps the raw
 * token in a JTokenSuccessResponse, which visitors can read but which throws if serialized again.
 */
using Newtonsoft.Json.Linq;

namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    public abstract class JsonRpcResponse : JsonRpcMessage
    {
        #region Public properties

        /// <summary>
        /// Built once and shared by every caller. Its id is MessageId.Null, so it serializes with
        /// "id": null.
        /// </summary>
        public static JsonRpcResponse InvalidRequest { get; } = CreateError(MessageId.Null, JsonRpcError.InvalidRequest);

        #endregion Public properties

        #region Public methods

        public static ErrorResponse CreateError(MessageId id, JsonRpcError error)
        {
            return new ErrorResponse(id, error);
        }

        public static SuccessResponse CreateSuccess(MessageId id, object result)
        {
            return new SuccessResponse(id, result);
        }

        public static JsonRpcResponse Deserialize(JObject json)
        {
            CheckJsonRpcVersion(json);

            var id = MessageId.Deserialize(json["id"]);

            // Any "result" key counts as success, even "result": null, because the indexer returns
            // a JSON null token rather than C# null. Only a missing key falls through to the error
            // branch.
            if (json["result"] != null)
            {
                return new JTokenSuccessResponse(id, json["result"]);
            }

            return CreateError(id, JsonRpcError.Deserialize(json["error"]));
        }

        public JObject Serialize()
        {
            return new JObject(
                new JProperty("jsonrpc", Version),
                GetJsonPayload(),
                new JProperty("id", Id.JValue));
        }

        #endregion Public methods

        #region Abstract methods

        internal abstract T Accept<T>(IJsonRpcResponseVisitor<T> visitor);
        protected abstract JProperty GetJsonPayload();

        #endregion

        #region JsonRpcMessage members

        internal override T Accept<T>(IJsonRpcMessageVisitor<T> visitor)
        {
            return visitor.VisitResponse(this);
        }

        #endregion JsonRpcMessage members

        #region Protected members

        protected JsonRpcResponse(MessageId id) : base(id)
        {
        }
        #endregion Protected members
    }

    /// <summary>
    /// Holds a result exactly as it was received and leaves converting it to whoever visits it.
    /// </summary>
    public class JTokenSuccessResponse : JsonRpcResponse
    {
        internal JTokenSuccessResponse(MessageId id, JToken jsonResult) : base(id)
        {
            JsonResult = jsonResult;
        }

        public JToken JsonResult { get; }

        internal override T Accept<T>(IJsonRpcResponseVisitor<T> visitor)
        {
            return visitor.VisitJTokenSuccess(this);
        }

        protected override JProperty GetJsonPayload()
        {
            // Because of this, calling Serialize on any response that came from Deserialize with a
            // result throws.
            throw new System.NotSupportedException("Cannot serialize unparsed success response.");
        }
    }
}
