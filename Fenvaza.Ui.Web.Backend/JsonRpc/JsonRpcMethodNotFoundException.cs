/*
 * Exception with the standard constructor set. JsonRpcExecutor throws it when a method name is not
 * registered for the request's parameter shape. It is then converted to the Method not found error
 * instead of reaching the caller.
 */
using System;
using System.Runtime.Serialization;

namespace Fenvaza.Ui.Web.Backend.JsonRpc
{
    [Serializable]
    public class JsonRpcMethodNotFoundException : Exception
    {
        public JsonRpcMethodNotFoundException()
        {
        }

        public JsonRpcMethodNotFoundException(string message) : base(message)
        {
        }

        public JsonRpcMethodNotFoundException(string message, Exception inner) : base(message, inner)
        {
        }

        protected JsonRpcMethodNotFoundException(
          SerializationInfo info,
          StreamingContext context) : base(info, context)
        {
        }
    }
}
