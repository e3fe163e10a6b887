/*
 * Immutable JSON-RPC error value holding a code, a required message and optional data. The
 * reserved JSON-RPC 2.0 codes are exposed as shared instances, and callers derive variants with
 * With or WithData instead of mutating them. Equality and hashing compare all three fields.
 * Json.NET attributes fix the serialized order as code, message, data.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Fenvaza.Ui.Web.Backend.JsonRpc
{
    [Serializable]
    public class JsonRpcError : IEquatable<JsonRpcError>
    {
        public JsonRpcError(int code, string message, object data = null)
        {
            // Only the message is validated; any integer is accepted as a code.
            if (String.IsNullOrEmpty(message))
            {
                throw new ArgumentException("message must not be null or empty.", "message");
            }

            Code = code;
            Message = message;
            Data = data;
        }

        public static JsonRpcError InternalError { get; } = new JsonRpcError(-32603, "Internal Error");
        public static JsonRpcError InvalidParams { get; } = new JsonRpcError(-32602, "Invalid method parameters");
        public static JsonRpcError InvalidRequest { get; } = new JsonRpcError(-32600, "Invalid Request");
        public static JsonRpcError MethodNotFound { get; } = new JsonRpcError(-32601, "Method not found");
        public static JsonRpcError ParseError { get; } = new JsonRpcError(-32700, "Parse error.");

        [JsonProperty("code", Order = 0)]
        public int Code { get; }

        /// <summary>
        /// Omitted from the serialized JSON when null.
        /// </summary>
        [JsonProperty("data", NullValueHandling = NullValueHandling.Ignore, Order = 2)]
        public object Data { get; }

        [JsonProperty("message", Order = 1)]
        public string Message { get; }

        public static bool operator !=(JsonRpcError error1, JsonRpcError error2) => !(error1 == error2);
        /// <summary>
        /// Goes through EqualityComparer so that null operands on either side are handled before
        /// Equals(JsonRpcError) runs.
        /// </summary>
        public static bool operator ==(JsonRpcError error1, JsonRpcError error2) => System.Collections.Generic.EqualityComparer<JsonRpcError>.Default.Equals(error1, error2);

        public override bool Equals(object obj)
        {
            return Equals(obj as JsonRpcError);
        }

        public bool Equals(JsonRpcError other)
        {
            return other != null &&
                   Code == other.Code &&
                   Message == other.Message &&
                   System.Collections.Generic.EqualityComparer<object>.Default.Equals(Data, other.Data);
        }

        /// <summary>
        /// Combines the same three fields that Equals compares, so equal errors hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 1815279677;
            hashCode = hashCode * -1521134295 + Code.GetHashCode();
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(Message);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<object>.Default.GetHashCode(Data);
            return hashCode;
        }

        /// <summary>
        /// A null argument keeps the current value, so With cannot clear Data; use WithData for
        /// that.
        /// </summary>
        public JsonRpcError With(int? code = null, string message = null, object data = null)
        {
            return new JsonRpcError(
                code ?? Code,
                message ?? Message,
                data ?? Data);
        }

        /// <summary>
        /// Used by JsonRpcExecutor to attach an exception message, e.g. InvalidParams.WithData("bad
        /// x") keeps -32602 and the message.
        /// </summary>
        public JsonRpcError WithData(object data)
        {
            return new JsonRpcError(Code, Message, data);
        }

        internal static JsonRpcError Deserialize(JToken jToken)
        {
            // The type has no parameterless constructor, so Json.NET creates it through the
            // constructor, matching code, message and data by name.
            return jToken.ToObject<JsonRpcError>();
        }

        public JObject Serialize()
        {
            return JObject.FromObject(this);
        }
    }
}
