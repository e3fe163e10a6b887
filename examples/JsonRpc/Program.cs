/*
 * Connects a client and a server JSON-RPC dispatcher in memory. Each dispatcher's send delegate
 * prints the JSON text and passes it to the other dispatcher's OnMessageReceived. The server's
 * executor registers methods that take no parameters, positional parameters or named parameters.
 * The client calls each of them, sends a notification, and calls an unregistered method to show
 * how a JSON-RPC error reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fenvaza.Ui.Web.Backend.JsonRpc;
using Newtonsoft.Json.Linq;

namespace Examples.JsonRpc
{
    /// <summary>
    /// Joins two dispatchers back to back: the server side registers methods, the client side
    /// calls them with each parameter shape, notifies, and calls a method that does not exist.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            var serverExecutor = new JsonRpcExecutor();
            // Both variables are declared before either dispatcher exists because each send lambda
            // refers to the other dispatcher. The lambdas only run when a message is sent, and by
            // then both have been assigned.
            Dispatcher client = null;
            Dispatcher server = null;
            client = new Dispatcher(new JsonRpcExecutor(), json =>
            {
                Console.WriteLine($"  client -> server: {json}");
                server.OnMessageReceived(json);
                return Task.CompletedTask;
            });
            server = new Dispatcher(serverExecutor, json =>
            {
                Console.WriteLine($"  server -> client: {json}");
                client.OnMessageReceived(json);
                return Task.CompletedTask;
            });

            serverExecutor.RegisterMethod("version", () => Task.FromResult<object>("1.0"));
            // Positional parameters arrive as a JArray, so add(2, 3, 4) sums the three elements to
            // 9.
            serverExecutor.RegisterMethod("add", (JArray parameters) => Task.FromResult<object>(parameters.Sum(p => p.Value<int>())));
            // Named parameters arrive as a JObject and are looked up by key.
            serverExecutor.RegisterMethod("greet", (JObject parameters) => Task.FromResult<object>($"Hello, {parameters["name"]}"));
            serverExecutor.RegisterMethod("log", (JArray parameters) =>
            {
                Console.WriteLine($"  server got notification: {parameters}");
                return Task.FromResult<object>(null);
            });

            // Result blocks until the server's reply has gone back through the server's send
            // delegate into the client's OnMessageReceived.
            Console.WriteLine("version() = " + client.ExecuteRemoteMethodAsync("version", t => t.Value<string>()).Result);
            Console.WriteLine("add(2, 3, 4) = " + client.ExecuteRemoteMethodAsync("add", new object[] { 2, 3, 4 }, t => t.Value<int>()).Result);
            Console.WriteLine("greet(name: \"device\") = " + client.ExecuteRemoteMethodAsync("greet", new Dictionary<string, object> { ["name"] = "device" }, t => t.Value<string>()).Result);
            // A notification expects no reply, so the log handler returns null and the client only
            // waits for the send to finish.
            client.NotifyRemoteAsync("log", new object[] { "notified" }).Wait();
            try
            {
                client.ExecuteRemoteMethodAsync("unknown", t => t).Wait();
            }
            catch (AggregateException ex) when (ex.InnerException is JsonRpcException rpcException)
            {
                Console.WriteLine($"unknown() failed: {rpcException.JsonRpcError.Code} {rpcException.JsonRpcError.Message} ({rpcException.JsonRpcError.Data})");
            }

            return 0;
        }
    }
}
