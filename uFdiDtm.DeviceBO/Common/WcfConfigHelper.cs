/*
 * Builds the WCF settings for a TCP client connection: a NetTcpBinding with security off,
 * open-ended timeouts and maximum message quotas, plus a net.tcp endpoint address made from host,
 * port and service name.
 */
using System;
using System.ServiceModel;
using System.Net;

namespace uFdiDtm.DeviceBO.Common
{
    internal enum BindingType
    {
        NetPipe,

        TCP,

        HTTP
    }

    internal class WcfConfigHelper
    {
        /// <summary>
        /// ReceiveTimeout, OpenTimeout and the reliable-session inactivity timeout become
        /// unlimited. SendTimeout is Int32.MaxValue milliseconds, about 24.8 days. Message size and
        /// reader quotas are raised to Int32.MaxValue.
        /// </summary>
        public static void GetNetTcpBinding(out NetTcpBinding netTcpBinding)
        {
            netTcpBinding = new NetTcpBinding();
            netTcpBinding.Security.Mode = SecurityMode.None;
            netTcpBinding.ReceiveTimeout = TimeSpan.MaxValue;
            netTcpBinding.OpenTimeout = TimeSpan.MaxValue;
            if (netTcpBinding.ReliableSession != null) netTcpBinding.ReliableSession.InactivityTimeout = TimeSpan.MaxValue;
            netTcpBinding.SendTimeout = TimeSpan.FromMilliseconds(Int32.MaxValue);
            netTcpBinding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            netTcpBinding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            netTcpBinding.MaxReceivedMessageSize = Int32.MaxValue;
        }

        public static string GetEndPointAddress(BindingType bindingType, string hostAddress, string portNumber, string serviceName)
        {
            string binding = "";
            if (bindingType == BindingType.TCP)
            {
                binding = "net.tcp";
            }
            string ipAddress = GetAddress(hostAddress);
            return string.Format("{0}://{1}:{2}/{3}", binding, ipAddress, portNumber, serviceName);
        }

        /// <summary>
        /// IPv6 literals are wrapped in brackets so their colons are not read as the port
        /// separator. IPv4 literals and host names pass through unchanged.
        /// </summary>
        private static string GetAddress(string hostAddress)
        {
            IPAddress ipAddress;
            if (IPAddress.TryParse(hostAddress, out ipAddress))
            {
                switch (ipAddress.AddressFamily)
                {
                    case System.Net.Sockets.AddressFamily.InterNetwork:
                        return hostAddress;
                    case System.Net.Sockets.AddressFamily.InterNetworkV6:
                        return "[" + hostAddress + "]";
                    default:
                        break;
                }
            }
            return hostAddress;
        }
    }



}
