// Stand-in for the FDI server uFdiDtm.Host.exe that 008 (uFdiDtm.DeviceBO) starts and talks to: one
// WCF service host on net.tcp://localhost:6664 with the SessionServices and DeviceModelServices
// endpoints, serving device packages read from the Packages folder beside this program.
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace uFdiDtm.Host
{
    /// <summary>
    /// Starts the server and runs it until its last session ends or it gets Ctrl+C.
    /// Arguments: [package folder] (default: "Packages" beside this program).
    /// </summary>
    internal static class Program
    {
        /// <summary>Address of the service host.</summary>
        private const string _BaseAddress = "net.tcp://localhost:6664/";

        /// <summary>Runs the server.</summary>
        private static int Main(string[] args)
        {
            string packageFolder = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Packages");
            var server = new FdiServer(packageFolder);
            ServiceHost host = Open(server);
            if (host == null)
            {
                Console.Error.WriteLine($"uFdiDtm.Host: {_BaseAddress} is in use; another server runs.");
                return 1;
            }
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                server.Stop();
            };
            Console.WriteLine($"uFdiDtm.Host: listening on {_BaseAddress}, packages in {packageFolder}");
            server.Stopped.WaitOne();
            server.NotifyShutdown();
            // Lets the reply to the last Unregister leave before the host closes.
            Thread.Sleep(300);
            host.Abort();
            Console.WriteLine("uFdiDtm.Host: stopped");
            return 0;
        }

        /// <summary>The binding the client uses: net.tcp without security, large messages.</summary>
        private static NetTcpBinding CreateBinding()
        {
            var binding = new NetTcpBinding(SecurityMode.None);
            binding.ReceiveTimeout = TimeSpan.FromDays(1);
            binding.SendTimeout = TimeSpan.FromMinutes(10);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            return binding;
        }

        /// <summary>
        /// Opens the host with both endpoints, waiting a few seconds for a server that is stopping
        /// to free the port; null when the port stays in use.
        /// </summary>
        private static ServiceHost Open(FdiServer server)
        {
            for (int attempt = 0; attempt < 20; attempt++)
            {
                var host = new ServiceHost(server, new Uri(_BaseAddress));
                NetTcpBinding binding = CreateBinding();
                host.AddServiceEndpoint(typeof(uFdiDtm.Interfaces.ISessionService), binding, "SessionServices");
                host.AddServiceEndpoint(typeof(uFdiDtm.Interfaces.IFdiDeviceModelService), binding, "DeviceModelServices");
                host.Description.Behaviors.Add(new MonoFaultWriter());
                try
                {
                    host.Open();
                    return host;
                }
                catch (Exception ex) when (ex is CommunicationException || ex is System.Net.Sockets.SocketException)
                {
                    host.Abort();
                    Thread.Sleep(250);
                }
            }
            return null;
        }
    }
}
