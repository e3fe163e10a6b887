/*
 * Defines visitor interfaces for double dispatch over JSON-RPC messages. Each message class's
 * Accept calls the matching Visit method, so callers branch first on request versus response and
 * then on parameter shape or response kind, with no type checks.
 */
namespace Fenvaza.Ui.Web.Backend.JsonRpc.Messages
{
    internal interface IJsonRpcMessageVisitor<T>
    {
        T VisitRequest(JsonRpcRequest request);
        T VisitResponse(JsonRpcResponse response);
    }

    internal interface IJsonRpcRequestVisitor<T>
    {
        T VisitInvalidRequest(InvalidRequest request);
        T VisitNamedParamsRequest(NamedParamsRequest request);
        T VisitNoParamsRequest(NoParamsRequest request);
        T VisitPositionalParamsRequest(PositionalParamsRequest request);
    }

    internal interface IJsonRpcResponseVisitor<T>
    {
        T VisitError(ErrorResponse errorResponse);
        T VisitJTokenSuccess(JTokenSuccessResponse jtokenSuccessResponse);
        T VisitSuccess(SuccessResponse successResponse);
    }
}
