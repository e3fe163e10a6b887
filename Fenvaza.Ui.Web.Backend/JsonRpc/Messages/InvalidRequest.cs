/*
 * Request with a null id and empty method; JsonRpcExecutor answers it with Invalid Request.
 */
namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    public class InvalidRequest : JsonRpcRequest
    {
        internal InvalidRequest()
            : base(MessageId.Null, string.Empty)
        {
        }

        internal override T Accept<T>(IJsonRpcRequestVisitor<T> visitor)
        {
            return visitor.VisitInvalidRequest(this);
        }
    }
}
