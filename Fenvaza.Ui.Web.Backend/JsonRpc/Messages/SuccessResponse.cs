/*
 * Carries the result of an outgoing successful response, which Serialize writes under "result"
 * through GetJsonPayload.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    public class SuccessResponse : JsonRpcResponse
    {
        #region JsonRpcResponse members

        protected override JProperty GetJsonPayload()
        {
            // A null result becomes JSON null. Anything else goes through JToken.FromObject with
            // default settings, not through the camel-case serializer used for request parameters.
            return new JProperty("result", Result == null ? JValue.CreateNull() : JToken.FromObject(Result));
        }

        internal override T Accept<T>(IJsonRpcResponseVisitor<T> visitor)
        {
            return visitor.VisitSuccess(this);
        }

        #endregion JsonRpcResponse members

        #region Public properties

        public object Result { get; }

        #endregion Public properties

        #region Internal constructors

        internal SuccessResponse(MessageId id, object result) : base(id)
        {
            // Ids compare by variant, so these checks match any Null or Undefined instance. A
            // success can therefore never be created for a notification or for a null id.
            if (id == MessageId.Null || id == MessageId.Undefined)
            {
                throw new ArgumentException("Id must be numeric or string.");
            }

            Result = result;
        }

        #endregion Internal constructors
    }
}
