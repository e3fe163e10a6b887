/*
 * Exception carrying a JsonRpcError. Dispatcher uses it to fault a caller's task when the remote
 * side answers with an error. The protected constructor and GetObjectData store the error under
 * the key "JsonRpcError", so it survives binary serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Fenvaza.Ui.Web.Backend.JsonRpc
{
    [Serializable]
    public class JsonRpcException : Exception
    {
        public JsonRpcException(JsonRpcError error)
            : base(error.Message)
        {
            JsonRpcError = error;
        }

        public JsonRpcException(JsonRpcError error, string message) : base(message)
        {
            JsonRpcError = error;
        }

        public JsonRpcException(JsonRpcError error, string message, Exception inner) : base(message, inner)
        {
            JsonRpcError = error;
        }

        protected JsonRpcException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            JsonRpcError = (JsonRpcError)info.GetValue(nameof(JsonRpcError), typeof(JsonRpcError));
        }

        public JsonRpcError JsonRpcError { get; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(JsonRpcError), JsonRpcError);
        }
    }
}
