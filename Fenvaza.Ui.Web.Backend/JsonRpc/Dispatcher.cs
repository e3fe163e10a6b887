/*
 * Lets two JSON-RPC peers call each other over one text channel. Outgoing calls get increasing
 * ids, and a completion handler is stored under each id in _responseHandlers before the request is
 * sent. OnMessageReceived parses each incoming payload. MessageReceivedVisitor then passes
 * requests to the executor and matches responses to stored handlers by id. Replies for incoming
 * requests are gathered and sent back through the same send delegate. _lock guards both the id
 * counter and the handler table.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fenvaza.Ui.Web.Backend.JsonRpc.Messages;

namespace Fenvaza.Ui.Web.Backend.JsonRpc
{
    public class Dispatcher : IDispatcher
    {
        private readonly IJsonRpcExecutor _executor;
        private readonly MessageReceivedVisitor _messageReceivedVisitor;
        private readonly Func<string, Task> _sendMessageAsync;

        /// <summary>
        /// Starts at 0 and is only read and incremented under _lock in GetNextMessageId.
        /// </summary>
        private int _nextMessageId;
        static readonly Formatting _jsonFormatting = Formatting.None;
        /// <summary>
        /// Built once because a parse failure leaves no request id to echo, so the reply always
        /// carries the null id.
        /// </summary>
        static readonly string _parseErrorResponse = JsonRpcResponse.CreateError(MessageId.Null, JsonRpcError.ParseError).Serialize().ToString();

        /// <summary>
        /// Serves both directions. Incoming requests yield the executor's response task. Incoming
        /// responses complete a waiting caller and yield a null response, which OnMessageReceived
        /// filters out so nothing is sent back for them.
        /// </summary>
        class MessageReceivedVisitor :
            IJsonRpcMessageVisitor<Task<JsonRpcResponse>>,
            IJsonRpcResponseVisitor<object>
        {
            static readonly Task<JsonRpcResponse> _nullTask =
                Task.FromResult<JsonRpcResponse>(null);

            private readonly Dispatcher _dispatcher;

            public MessageReceivedVisitor(Dispatcher dispatcher)
            {
                _dispatcher = dispatcher;
            }

            public object VisitError(ErrorResponse response)
            {
                // An error with the null id cannot be tied to any outgoing call, so it is dropped.
                if (response.Id != MessageId.Null)
                {
                    Action<JToken, JsonRpcError> action;

                    lock (_dispatcher._lock)
                    {
                        // Responses with an unknown or already-answered id are ignored. Removing
                        // the handler under the lock lets each id complete its caller at most
                        // once.
                        if (!_dispatcher._responseHandlers.TryGetValue(response.Id, out action))
                        {
                            return null;
                        }

                        _dispatcher._responseHandlers.Remove(response.Id);
                    }

                    // The handler runs after the lock is released, so continuations of the
                    // completed task never run while _lock is held.
                    action(null, response.Error);
                }

                return null;
            }

            public object VisitJTokenSuccess(JTokenSuccessResponse response)
            {
                Action<JToken, JsonRpcError> action;

                lock (_dispatcher._lock)
                {
                    if (!_dispatcher._responseHandlers.TryGetValue(response.Id, out action))
                    {
                        return null;
                    }

                    _dispatcher._responseHandlers.Remove(response.Id);
                }

                action(response.JsonResult, null);
                return null;
            }

            public Task<JsonRpcResponse> VisitRequest(JsonRpcRequest request) => _dispatcher._executor.ExecuteAsync(request);

            public Task<JsonRpcResponse> VisitResponse(JsonRpcResponse response)
            {
                response.Accept(this);
                return _nullTask;
            }

            /// <summary>
            /// Only JTokenSuccessResponse results are routed to waiting handlers; this kind throws
            /// NotSupportedException.
            /// </summary>
            public object VisitSuccess(SuccessResponse successResponse)
            {
                throw new NotSupportedException();
            }
        }

        private object _lock = new object();

        /// <summary>
        /// Entries are added by WaitForResponseAsync and removed only when a matching response
        /// arrives, so a call whose response never comes keeps its entry.
        /// </summary>
        private readonly Dictionary<MessageId, Action<JToken, JsonRpcError>> _responseHandlers = new Dictionary<MessageId, Action<JToken, JsonRpcError>>();

        public Dispatcher(IJsonRpcExecutor executor, Func<string, Task> sendMessageAsync)
        {
            _executor = executor ?? throw new ArgumentNullException(nameof(executor));
            _sendMessageAsync = sendMessageAsync ?? throw new ArgumentNullException(nameof(sendMessageAsync));
            _messageReceivedVisitor = new MessageReceivedVisitor(this);
        }

        public async Task<T> ExecuteRemoteMethodAsync<T>(string method, Func<JToken, T> deserializeResult)
        {
            return await ExecuteRemoteMethodAsync(JsonRpcRequest.Create(GetNextMessageId(), method), deserializeResult);
        }

        public async Task<T> ExecuteRemoteMethodAsync<T>(string method, IReadOnlyList<object> parameters, Func<JToken, T> deserializeResult)
        {
            return await ExecuteRemoteMethodAsync(JsonRpcRequest.Create(GetNextMessageId(), method, parameters), deserializeResult);
        }

        public async Task<T> ExecuteRemoteMethodAsync<T>(string method, IReadOnlyDictionary<string, object> parameters, Func<JToken, T> deserializeResult)
        {
            return await ExecuteRemoteMethodAsync(JsonRpcRequest.Create(GetNextMessageId(), method, parameters), deserializeResult);
        }

        public async Task NotifyRemoteAsync(string method)
        {
            // MessageId.Undefined marks the request as a notification, so no handler is registered
            // and no reply is awaited.
            var request = JsonRpcRequest.Create(MessageId.Undefined, method);
            await _sendMessageAsync(request.Serialize().ToString(_jsonFormatting));
        }

        public async Task NotifyRemoteAsync(string method, IReadOnlyList<object> parameters)
        {
            var request = JsonRpcRequest.Create(MessageId.Undefined, method, parameters);
            await _sendMessageAsync(request.Serialize().ToString(_jsonFormatting));
        }

        public async Task NotifyRemoteAsync(string method, IReadOnlyDictionary<string, object> parameters)
        {
            var request = JsonRpcRequest.Create(MessageId.Undefined, method, parameters);
            await _sendMessageAsync(request.Serialize().ToString(_jsonFormatting));
        }

        /// <summary>
        /// All messages in a batch are visited at once, and Task.WhenAll keeps their replies in
        /// input order. Example: a batch holding request id 5, a notification and a response to our
        /// id 0 yields [reply, null, null]. After the nulls are removed, the single reply is sent
        /// as a bare object.
        /// </summary>
        public async void OnMessageReceived(string json)
        {
            try
            {
                var responses = await Task.WhenAll(JsonRpcMessage.Parse(json).Select(msg => msg.Accept(_messageReceivedVisitor)));
                var responsesJson = ToJson(responses.Where(r => r != null).ToList());

                if (responsesJson != null)
                {
                    await _sendMessageAsync(responsesJson);
                }
            }
            catch (JsonReaderException)
            {
                await _sendMessageAsync(_parseErrorResponse);
            }
        }

        /// <summary>
        /// Zero responses give null, so the caller sends nothing. One response is sent as a bare
        /// object, and two or more as a JSON array.
        /// </summary>
        private static string ToJson(IList<JsonRpcResponse> responses)
        {
            if (responses.Count == 0)
            {
                return null;
            }

            if (responses.Count == 1)
            {
                return responses[0].Serialize().ToString(_jsonFormatting);
            }

            return new JArray(responses.Select(r => r.Serialize())).ToString(_jsonFormatting);
        }

        private async Task<T> ExecuteRemoteMethodAsync<T>(JsonRpcRequest request, Func<JToken, T> deserializeResult)
        {
            // The handler is registered before sending, so a reply that arrives before the send
            // completes still finds it.
            var responseTask = WaitForResponseAsync(request.Id, deserializeResult);

            await _sendMessageAsync(request.Serialize().ToString(_jsonFormatting));

            return await responseTask;
        }

        private MessageId GetNextMessageId()
        {
            lock (_lock)
            {
                return MessageId.Create(_nextMessageId++);
            }
        }

        private Task<T> WaitForResponseAsync<T>(MessageId messageId, Func<JToken, T> deserializeResult)
        {
            var tcs = new TaskCompletionSource<T>();

            lock (_lock)
            {
                // A null error means success; the token is passed to deserializeResult, and if
                // that throws, the exception faults the task.
                _responseHandlers[messageId] = (JToken token, JsonRpcError error) =>
                {
                    if (error != null)
                    {
                        tcs.SetException(new JsonRpcException(error));
                    }
                    else
                    {
                        T result;
                        try
                        {
                            result = deserializeResult(token);
                        }
                        catch (Exception ex)
                        {
                            tcs.SetException(ex);
                            return;
                        }

                        tcs.SetResult(result);
                    }
                };
            }

            return tcs.Task;
        }
    }
}
