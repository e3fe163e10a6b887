/*
 * Lets application code call or notify the remote side before a connection exists. Each call first
 * awaits a task that completes once SetDispatcher supplies a dispatcher, then forwards to it.
 * Executor holds the local methods offered to the remote side.
 */
using Fenvaza.Ui.Web.Backend.JsonRpc;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Fenvaza.Ui.Web.Backend.Services
{
    public class JsonRpcService
    {
        /// <summary>
        /// Starts null; the matching _taskCompletionSource is then still pending, so early calls
        /// wait.
        /// </summary>
        private IDispatcher _dispatcher;

        private TaskCompletionSource<IDispatcher> _taskCompletionSource = new TaskCompletionSource<IDispatcher>();

        public JsonRpcExecutor Executor { get; } = new JsonRpcExecutor();

        public async Task<T> ExecuteRemoteMethodAsync<T>(string method, Func<JToken, T> deserializeResult)
        {
            var dispatcher = await GetDispatcherAsync();
            return await dispatcher.ExecuteRemoteMethodAsync(method, deserializeResult);
        }

        public async Task<T> ExecuteRemoteMethodAsync<T>(
            string method, 
            IReadOnlyDictionary<string, object> parameters,
            Func<JToken, T> deserializeResult)
        {
            var dispatcher = await GetDispatcherAsync();
            return await dispatcher.ExecuteRemoteMethodAsync(method, parameters, deserializeResult);
        }

        public async Task<T> ExecuteRemoteMethodAsync<T>(
            string method,
            IReadOnlyList<object> parameters,
            Func<JToken, T> deserializeResult)
        {
            var dispatcher = await GetDispatcherAsync();
            return await dispatcher.ExecuteRemoteMethodAsync(method, parameters, deserializeResult);
        }

        public async Task NotifyRemoteAsync(string method)
        {
            var dispatcher = await GetDispatcherAsync();
            await dispatcher.NotifyRemoteAsync(method);
        }

        public async Task NotifyRemoteAsync(string method, IReadOnlyDictionary<string, object> parameters)
        {
            var dispatcher = await GetDispatcherAsync();
            await dispatcher.NotifyRemoteAsync(method, parameters);
        }

        public async Task NotifyRemoteAsync(string method, IReadOnlyList<object> parameters)
        {
            var dispatcher = await GetDispatcherAsync();
            await dispatcher.NotifyRemoteAsync(method, parameters);
        }

        /// <summary>
        /// Example: a call waits; SetDispatcher(d) completes the pending source and the call runs
        /// on d. SetDispatcher(null) then installs a new pending source, so later calls wait for
        /// the next dispatcher. Passing the current value again changes nothing.
        /// </summary>
        public void SetDispatcher(IDispatcher dispatcher)
        {
            if (dispatcher != _dispatcher)
            {
                _dispatcher = dispatcher;

                if (_dispatcher == null)
                {
                    _taskCompletionSource = new TaskCompletionSource<IDispatcher>();
                }
                else
                {
                    // Going from one non-null dispatcher straight to another installs a fresh
                    // source for the new dispatcher.
                    if (_taskCompletionSource.Task.IsCompleted)
                    {
                        _taskCompletionSource = new TaskCompletionSource<IDispatcher>();
                    }
                    // Completes a fresh or still-pending source, so SetResult is never reached on
                    // a completed one.
                    _taskCompletionSource.SetResult(dispatcher);
                }
            }
        }

        private Task<IDispatcher> GetDispatcherAsync()
        {
            // Returns the source current at call time; calls already awaiting keep the task they
            // received.
            return _taskCompletionSource.Task;
        }
    }
}
