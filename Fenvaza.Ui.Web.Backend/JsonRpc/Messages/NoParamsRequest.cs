/*
 * A request variant with no "params" member. It keeps the base SerializeParameters, which returns
 * null, so serialized output omits parameters.
 */
namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    public class NoParamsRequest : JsonRpcRequest
    {
        #region JsonRpcRequest members

        internal override T Accept<T>(IJsonRpcRequestVisitor<T> visitor)
        {
            return visitor.VisitNoParamsRequest(this);
        }
    
        #endregion JsonRpcRequest members

        #region Public constructors

        public NoParamsRequest(MessageId id, string method) : base(id, method)
        {
        }

        #endregion Public constructors
    }
}
