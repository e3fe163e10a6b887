/*
 * Models incoming and outgoing JSON-RPC requests and converts them to and from JObject. The Create
 * overloads build outgoing requests and pass parameters through one shared camel-case serializer.
 * Deserialize inspects raw JSON and picks the subclass from the shape of "params". Serialize
 * writes the method, any parameters the subclass returns from SerializeParameters, and the id only
 * when the id has a JSON value, while Accept routes each instance to a visitor.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    public abstract class JsonRpcRequest : JsonRpcMessage
    {
        /// <summary>
        /// Shared by both Create overloads. Its camel-case resolver also renames dictionary keys,
        /// so a key "UserName" is sent as "userName", and object properties inside positional lists
        /// are renamed the same way.
        /// </summary>
        private static readonly JsonSerializer _jsonSerializer =
            JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });

        #region Public properties

        /// <summary>
        /// True only when no id was given. A request carrying "id": null deserializes to
        /// MessageId.Null and is not treated as a notification.
        /// </summary>
        public bool IsNotification => Id == MessageId.Undefined;

        public string Method { get; }

        #endregion Public properties

        #region Public methods

        public static NoParamsRequest Create(MessageId id, string method)
        {
            return new NoParamsRequest(id, method);
        }

        public static NamedParamsRequest Create(MessageId id, string method, IReadOnlyDictionary<string, object> parameters)
        {
            return new NamedParamsRequest(id, method, JObject.FromObject(parameters, _jsonSerializer));
        }

        public static PositionalParamsRequest Create(MessageId id, string method, IReadOnlyList<object> parameters)
        {
            return new PositionalParamsRequest(id, method, JArray.FromObject(parameters, _jsonSerializer));
        }

        public static JsonRpcRequest Deserialize(JObject json)
        {
            // A missing "jsonrpc" or "method" key yields an InvalidRequest object rather than an
            // exception, and this check runs before the version check.
            if (IsInvalidRequest(json))
            {
                return new InvalidRequest();
            }

            CheckJsonRpcVersion(json);

            var method = json["method"].Value<string>();
            var id = MessageId.Deserialize(json["id"]);
            var parameters = json["params"];

            // json["params"] is C# null only when the key is absent. A JSON null, string or number
            // lands in the default case, so {"params": 3} becomes an InvalidRequest.
            switch (parameters)
            {
                case null:
                    return new NoParamsRequest(id, method);

                case JArray positionalParameters:
                    return new PositionalParamsRequest(id, method, positionalParameters);

                case JObject namedParameters:
                    return new NamedParamsRequest(id, method, namedParameters);

                default:
                    return new InvalidRequest();
            }

        }

        public JObject Serialize()
        {
            var json = new JObject { { "jsonrpc", Version }, { "method", Method } };
            var parameters = SerializeParameters();
            if (parameters != null)
            {
                json.Add("params", parameters);
            }

            // UndefinedId carries no JValue, so notifications leave "id" out entirely, while
            // MessageId.Null writes "id": null.
            if (Id.JValue != null)
            {
                json.Add("id", Id.JValue);
            }

            return json;
        }

        #endregion Public methods

        #region Abstract methods

        internal abstract T Accept<T>(IJsonRpcRequestVisitor<T> visitor);

        #endregion Abstract methods

        #region JsonRpcMessage members

        internal override T Accept<T>(IJsonRpcMessageVisitor<T> visitor)
        {
            return visitor.VisitRequest(this);
        }

        #endregion JsonRpcMessage members

        #region Protected members

        protected JsonRpcRequest(MessageId id, string method) : base(id)
        {
            // A null method is rejected here, so every request built by any subclass has a method
            // name to serialize.
            Method = method ?? throw new ArgumentNullException(nameof(method));
        }

        #endregion Protected members

        #region Private methods

        private static bool IsInvalidRequest(JObject json)
        {
            return json["jsonrpc"] == null || json["method"] == null;
        }

        #endregion Private methods
        /// <summary>
        /// This is the default for requests without parameters. Returning null leaves "params" out
        /// of the Serialize output.
        /// </summary>
        protected virtual JContainer SerializeParameters()
        {
            return null;
        }
    }
}
