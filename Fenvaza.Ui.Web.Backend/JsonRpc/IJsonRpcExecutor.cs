/*
 * Declares a single asynchronous step that turns a parsed JSON-RPC request into its response.
 */
using System.Threading.Tasks;
using Fenvaza.Ui.Web.Backend.JsonRpc.Messages;

namespace Fenvaza.Ui.Web.Backend.JsonRpc
{
    public interface IJsonRpcExecutor
    {
        Task<JsonRpcResponse> ExecuteAsync(JsonRpcRequest request);
    }
}
