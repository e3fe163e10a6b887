/*
 * Runs incoming requests against locally registered async methods. There are three registries, one
 * per parameter shape: none, positional JArray and named JObject. ExecuteAsync sends a request
 * through ExecuteMethodVisitor, which looks up the method only in the registry matching the
 * request's shape and wraps its result. Exceptions become JSON-RPC error responses. Notifications
 * produce null, so nothing is sent back.
 */
using Fenvaza.Ui.Web.Backend.JsonRpc.Messages;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Fenvaza.Ui.Web.Backend.JsonRpc
{
    public class JsonRpcExecutor : IJsonRpcExecutor
    {
        /// <summary>
        /// Each Visit method picks the registry matching the request's parameter shape. A name
        /// registered only for named parameters is therefore not found when called positionally.
        /// </summary>
        private class ExecuteMethodVisitor : IJsonRpcRequestVisitor<Task<JsonRpcResponse>>
        {
            private readonly JsonRpcExecutor _executor;

            public ExecuteMethodVisitor(JsonRpcExecutor executor)
            {
                _executor = executor;
            }

            /// <summary>
            /// Returned as is, without the notification check that success and error replies get.
            /// </summary>
            public Task<JsonRpcResponse> VisitInvalidRequest(InvalidRequest request)
            {
                return Task.FromResult(JsonRpcResponse.InvalidRequest);
            }

            public async Task<JsonRpcResponse> VisitNamedParamsRequest(NamedParamsRequest request)
            {
                var func = GetFunc(_executor._namedParameterFuncs, request.Method);
                var result = await func(request.Parameters);

                return CreateSuccess(request, result);
            }

            public async Task<JsonRpcResponse> VisitNoParamsRequest(NoParamsRequest request)
            {
                var func = GetFunc(_executor._noParameterFuncs, request.Method);
                var result = await func();

                return CreateSuccess(request, result);
            }

            public async Task<JsonRpcResponse> VisitPositionalParamsRequest(PositionalParamsRequest request)
            {
                var func = GetFunc(_executor._positionalParameterFuncs, request.Method);
                var result = await func(request.Parameters);

                return CreateSuccess(request, result);
            }

            private static JsonRpcResponse CreateSuccess(JsonRpcRequest request, object result)
            {
                // A notification gets null even on success, so its result is discarded.
                return request.IsNotification ? null : JsonRpcResponse.CreateSuccess(request.Id, result);
            }

            private static T GetFunc<T>(Dictionary<string, T> dictionary, string name)
            {
                if (dictionary.TryGetValue(name, out var result))
                {
                    return result;
                }

                // ExecuteAsync turns this into a Method not found error, with this text as data.
                throw new JsonRpcMethodNotFoundException($"Method: {name} not found.");
            }
        }

        private readonly ExecuteMethodVisitor _executeMethodVisitor;
        private readonly Dictionary<string, Func<JArray, Task<object>>> _positionalParameterFuncs = 
            new Dictionary<string, Func<JArray, Task<object>>>();
        private readonly Dictionary<string, Func<Task<object>>> _noParameterFuncs = 
            new Dictionary<string, Func<Task<object>>>();
        private readonly Dictionary<string, Func<JObject, Task<object>>> _namedParameterFuncs = 
            new Dictionary<string, Func<JObject, Task<object>>>();

        public JsonRpcExecutor()
        {
            _executeMethodVisitor = new ExecuteMethodVisitor(this);
        }

        public async Task<JsonRpcResponse> ExecuteAsync(JsonRpcRequest request)
        {
            try
            {
                return await request.Accept(_executeMethodVisitor);
            }
            catch (JsonRpcMethodNotFoundException ex)
            {
                // This catch must stay first; the general Exception handler below would otherwise
                // catch it.
                return CreateError(request, JsonRpcError.MethodNotFound.WithData(ex.Message));
            }
            catch (ArgumentException ex)
            {
                return CreateError(request, JsonRpcError.InvalidParams.WithData(ex.Message));
            }
            catch (Exception ex)
            {
                return CreateError(request, JsonRpcError.InternalError.WithData(ex.Message));
            }
        }

        public void RegisterMethod(string name, Func<Task<object>> method)
        {
            // Assigning by indexer replaces an earlier method with the same name and shape rather
            // than throwing.
            _noParameterFuncs[name] = method;
        }

        public void RegisterMethod(string name, Func<JArray, Task<object>> method)
        {
            _positionalParameterFuncs[name] = method;
        }

        public void RegisterMethod(string name, Func<JObject, Task<object>> method)
        {
            _namedParameterFuncs[name] = method;
        }

        /// <summary>
        /// Removes the name from all three registries; names that are not registered are ignored.
        /// </summary>
        public void DeregisterMethod(string method)
        {
            _noParameterFuncs.Remove(method);
            _positionalParameterFuncs.Remove(method);
            _namedParameterFuncs.Remove(method);
        }

        private static JsonRpcResponse CreateError(JsonRpcRequest request, JsonRpcError error)
        {
            // Errors raised by notifications are not reported to the sender.
            return request.IsNotification ? null : JsonRpcResponse.CreateError(request.Id, error);
        }
    }
}
