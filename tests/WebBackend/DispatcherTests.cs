/*
 * Checks JSON-RPC dispatching by joining a client and a server Dispatcher in memory, so each one's
 * send delegate feeds the other's OnMessageReceived. Calls, notifications, batches, error codes
 * and parse failures are all checked on the JSON that comes back. Some tests build a server whose
 * send delegate only records replies, which lets them see exactly what it emits. The last test
 * shows that JsonRpcService holds calls until a dispatcher is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fenvaza.Ui.Web.Backend.JsonRpc;
using Fenvaza.Ui.Web.Backend.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.WebBackend
{
    public class DispatcherTests
    {
        /// <summary>
        /// Kept as a field so tests that build their own server Dispatcher reuse the same
        /// registered methods.
        /// </summary>
        private readonly JsonRpcExecutor _ServerExecutor = new JsonRpcExecutor();
        /// <summary>
        /// Records every message a client sends, so tests can inspect the request JSON itself.
        /// </summary>
        private readonly List<string> _Sent = new List<string>();
        private readonly Dispatcher _Client;
        private readonly Dispatcher _Server;

        public DispatcherTests()
        {
            // Starts as null because the client's lambda needs the server before the server
            // exists. The lambda reads it only when a message is sent, which happens after the
            // assignment below.
            Dispatcher server = null;
            _Client = new Dispatcher(new JsonRpcExecutor(), json => { _Sent.Add(json); server.OnMessageReceived(json); return Task.CompletedTask; });
            _Server = server = new Dispatcher(_ServerExecutor, json => { _Client.OnMessageReceived(json); return Task.CompletedTask; });
            _ServerExecutor.RegisterMethod("now", () => Task.FromResult<object>("noon"));
            _ServerExecutor.RegisterMethod("add", (JArray p) => Task.FromResult<object>(p.Sum(t => t.Value<int>())));
            _ServerExecutor.RegisterMethod("greet", (JObject p) => Task.FromResult<object>("hi " + p["name"]));
            // Throws ArgumentException, which the theory below expects to surface as -32602.
            _ServerExecutor.RegisterMethod("check", (JArray p) => throw new ArgumentException("bad value"));
            _ServerExecutor.RegisterMethod("fail", (JArray p) => throw new InvalidOperationException("broken"));
            // Returns an anonymous object, so the client sees it as a JSON object with Low and
            // High properties.
            _ServerExecutor.RegisterMethod("range", () => Task.FromResult<object>(new { Low = 1, High = 9 }));
        }

        [Fact]
        public async Task CallsWithEachParameterShapeReturnResults()
        {
            Assert.Equal("noon", await _Client.ExecuteRemoteMethodAsync("now", t => t.Value<string>()));
            Assert.Equal(5, await _Client.ExecuteRemoteMethodAsync("add", new object[] { 2, 3 }, t => t.Value<int>()));
            Assert.Equal("hi ann", await _Client.ExecuteRemoteMethodAsync("greet", new Dictionary<string, object> { ["name"] = "ann" }, t => t.Value<string>()));
        }

        [Fact]
        public void ObjectResultsAreSentAndUnreadableResultsFaultTheCall()
        {
            var range = _Client.ExecuteRemoteMethodAsync("range", t => t["High"].Value<int>());
            // The server returns "noon", and converting that to int throws inside the reader, so
            // this task faults.
            var unreadable = _Client.ExecuteRemoteMethodAsync("now", t => t.Value<int>());

            // Waits with a timeout, so a lost reply fails the test instead of hanging it.
            Assert.True(range.Wait(5000));
            Assert.Equal(9, range.Result);
            // The FormatException from the reader faults the task, and Wait wraps it in an
            // AggregateException.
            Assert.IsType<FormatException>(Assert.Throws<AggregateException>(() => unreadable.Wait(5000)).InnerException);
        }

        [Theory]
        [InlineData("missing", -32601)]
        [InlineData("check", -32602)]
        [InlineData("fail", -32603)]
        public async Task RemoteErrorsComeBackAsJsonRpcException(string method, int code)
        {
            // The codes are the standard JSON-RPC ones: unknown method, invalid params from
            // ArgumentException, and internal error from any other exception.
            var exception = await Assert.ThrowsAsync<JsonRpcException>(() => _Client.ExecuteRemoteMethodAsync(method, new object[] { 1 }, t => t));

            Assert.Equal(code, exception.JsonRpcError.Code);
        }

        [Fact]
        public async Task NotificationCarriesNoIdAndGetsNoReply()
        {
            var replies = new List<string>();
            // This server only records its output, so any reply to a notification would show up in
            // the list.
            var server = new Dispatcher(_ServerExecutor, json => { replies.Add(json); return Task.CompletedTask; });
            var client = new Dispatcher(new JsonRpcExecutor(), json => { _Sent.Add(json); server.OnMessageReceived(json); return Task.CompletedTask; });

            await client.NotifyRemoteAsync("add", new object[] { 1 });
            await client.NotifyRemoteAsync("missing");

            // Only this test's client has sent anything, so every entry in the list is a
            // notification.
            Assert.All(_Sent, json => Assert.Null(JObject.Parse(json)["id"]));
            // Even the unknown method produces no error reply, because notifications are never
            // answered.
            Assert.Empty(replies);
        }

        [Fact]
        public void IncomingBatchIsAnsweredAsArrayInOrderWithIds()
        {
            var replies = new List<string>();
            var server = new Dispatcher(_ServerExecutor, json => { replies.Add(json); return Task.CompletedTask; });

            // The middle entry has no id, which makes it a notification, so only two of the three
            // entries get answers.
            server.OnMessageReceived("[{\"jsonrpc\":\"2.0\",\"method\":\"add\",\"params\":[1,2],\"id\":7},"
                + "{\"jsonrpc\":\"2.0\",\"method\":\"now\"},"
                + "{\"jsonrpc\":\"2.0\",\"method\":\"nope\",\"id\":\"x\"}]");

            var batch = JArray.Parse(Assert.Single(replies));
            Assert.Equal(2, batch.Count);
            // 1 + 2 gives 3. The id 7 and the string id "x" are echoed back with their original
            // types.
            Assert.Equal(3, batch[0]["result"].Value<int>());
            Assert.Equal(7, batch[0]["id"].Value<int>());
            Assert.Equal(-32601, batch[1]["error"]["code"].Value<int>());
            Assert.Equal("x", batch[1]["id"].Value<string>());
        }

        [Fact]
        public void UnparsableJsonIsAnsweredWithParseErrorAndNullId()
        {
            var replies = new List<string>();
            var server = new Dispatcher(_ServerExecutor, json => { replies.Add(json); return Task.CompletedTask; });

            server.OnMessageReceived("{\"jsonrpc\":");

            var reply = JObject.Parse(Assert.Single(replies));
            Assert.Equal(-32700, reply["error"]["code"].Value<int>());
            // The id could not be read from the broken JSON, so the reply carries an explicit null
            // id.
            Assert.Equal(JTokenType.Null, reply["id"].Type);
        }

        [Fact]
        public async Task ServiceHoldsCallsUntilDispatcherIsSet()
        {
            var service = new JsonRpcService();
            var pending = service.ExecuteRemoteMethodAsync("add", new object[] { 4, 4 }, t => t.Value<int>());

            // No dispatcher is attached yet, so the call stays pending instead of failing.
            Assert.False(pending.IsCompleted);
            service.SetDispatcher(_Client);

            Assert.Equal(8, await pending);

            var replies = new List<string>();
            // Replacing the dispatcher sends later messages through the new one, which records
            // exactly one outgoing notification.
            service.SetDispatcher(new Dispatcher(_ServerExecutor, json => { replies.Add(json); return Task.CompletedTask; }));
            await service.NotifyRemoteAsync("now");

            Assert.Single(replies);
        }
    }
}
