/*
 * Declares the contract for calling remote JSON-RPC methods with positional, named or no
 * parameters, where a caller-supplied function turns the returned JToken into T. It also covers
 * sending notifications that await no result and handing received JSON text in through
 * OnMessageReceived.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Fenvaza.Ui.Web.Backend.JsonRpc
{
    public interface IDispatcher
    {
        Task<T> ExecuteRemoteMethodAsync<T>(string method, IReadOnlyList<object> parameters, Func<JToken, T> deserializeResult);
        Task<T> ExecuteRemoteMethodAsync<T>(string method, IReadOnlyDictionary<string, object> parameters, Func<JToken, T> deserializeResult);
        Task<T> ExecuteRemoteMethodAsync<T>(string method, Func<JToken, T> deserializeResult);
        void OnMessageReceived(string json);
        Task NotifyRemoteAsync(string method, IReadOnlyList<object> parameters);
        Task NotifyRemoteAsync(string method, IReadOnlyDictionary<string, object> parameters);
        Task NotifyRemoteAsync(string method);
    }
}
