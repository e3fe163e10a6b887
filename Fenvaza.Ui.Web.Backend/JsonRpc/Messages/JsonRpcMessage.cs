/*
 * Base for every parsed JSON-RPC message. Parse accepts a single object or a batch array. Each
 * object containing "method" is built as a request; every other object is built as a response.
 * Subclasses route themselves to visitors through Accept.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    public abstract class JsonRpcMessage
    {
        protected const string Version = "2.0";

        protected JsonRpcMessage(MessageId id)
        {
            // Rejects only a C# null; MessageId.Null and MessageId.Undefined are valid ids.
            Id = id ?? throw new ArgumentNullException(nameof(id));
        }

        public MessageId Id { get; }

        public static IEnumerable<JsonRpcMessage> Parse(string json)
        {
            // Malformed text throws JsonReaderException here, which Dispatcher.OnMessageReceived
            // catches.
            var jToken = JToken.Parse(json);

            if (jToken is JArray jArray)
            {
                // Select is lazy, so batch elements are deserialized only when the result is
                // enumerated.
                return jArray.Select(x => DeserializeObject((JObject)x));
            }

            else
            {
                return new[] { DeserializeObject((JObject)jToken) };
            }
        }

        internal abstract T Accept<T>(IJsonRpcMessageVisitor<T> visitor);

        protected static void CheckJsonRpcVersion(JObject json)
        {
            // A missing "jsonrpc" field yields null, which also fails the check.
            var version = json["jsonrpc"]?.Value<string>();

            if (version != Version)
            {
                throw new NotSupportedException($"JSON-RPC version {version} is not supported.");
            }
        }

        private static JsonRpcMessage DeserializeObject(JObject jObject)
        {
            if (jObject["method"] == null)
            {
                return JsonRpcResponse.Deserialize(jObject);
            }
            else
            {
                return JsonRpcRequest.Deserialize(jObject);
            }
        }
    }
}
