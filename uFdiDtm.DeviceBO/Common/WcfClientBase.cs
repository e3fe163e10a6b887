/*
 * Opens a duplex WCF channel over TCP to a service and later aborts it. Initialize builds the
 * endpoint address from a host, a port and the subclass's service name, and takes the TCP binding
 * from WcfConfigHelper. InitializeService then opens a channel with this object as the callback
 * target. Subclasses supply the service name, the channel factory and the channel through the
 * three abstract methods, so the concrete proxy type stays inside them. Initialize must run,
 * either directly or through the two-argument constructor, before a channel is opened, because
 * CreateTcpProxy reads the address and binding it stores.
 */
using System;
using System.ServiceModel;
using System.Threading;

namespace uFdiDtm.DeviceBO.Common
{
    /// <summary>
    /// Multiple lets WCF deliver callbacks to this instance concurrently, so callback handlers must
    /// not assume they run one at a time.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal abstract class WcfClientBase
    {
        #region Variables

        /// <summary>
        /// An Flag to indicate the whether it is disposed
        /// </summary>
        private bool _IsDisposed;

        /// <summary>
        /// The End Point Address of the service.
        /// </summary>
        private string _EndPointAddress;

        /// <summary>
        /// The Net Tcp binding of type NetTcpBinding.
        /// </summary>
        private NetTcpBinding _NetTcpBinding;

        /// <summary>
        /// The Communication Channel Object.
        /// </summary>
        protected object _TcpProxy;
        #endregion

        #region Constructors

        public WcfClientBase()
        {
            _IsDisposed = false;
        }

        /// <summary>
        /// The Tcp Ws Client Constructor.
        /// </summary>
        /// <param name="hostAddress"> The host address of the Tcp Ws Request. </param>
        /// <param name="port"> The port number of the service. </param>
        public WcfClientBase(string hostAddress, string port)
        {
            _IsDisposed = false;
            Initialize(hostAddress, port);
        }

        /// <summary>
        /// The catch only rethrows, so a failure in the helpers or while opening the channel
        /// reaches the caller unchanged.
        /// </summary>
        public void Initialize(string hostAddress, string port)
        {
            try
            {
                // Get the service name.
                string serviceName = GetServiceName();

                // Get the End Point Address.
                _EndPointAddress = WcfConfigHelper.GetEndPointAddress(BindingType.TCP, hostAddress, port, serviceName);

                // Get the Net Tcp binding.
                WcfConfigHelper.GetNetTcpBinding(out _NetTcpBinding);
                InitializeService();
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Close the proxy. It closes the connection.
        /// </summary>
        public void Dispose()
        {
            // Dispose all the objects.
            Dispose(_IsDisposed);
            // The flag is set after the call, so the first Dispose aborts the channel and later
            // calls pass true and do nothing.
            _IsDisposed = true;
        }

        /// <summary>
        /// A channel already in the Opened state is kept. Anything else, including a faulted or
        /// closed channel, is replaced by a new proxy. The InstanceContext wraps this object so
        /// that service callbacks are dispatched to it.
        /// </summary>
        protected virtual void InitializeService()
        {
            // Create the proxy only if it is not already opened.
            if (!(_TcpProxy is ICommunicationObject) ||
                (_TcpProxy as ICommunicationObject).State != CommunicationState.Opened)
            {
                try
                {
                    this.CreateTcpProxy(new InstanceContext(this));
                }
                catch
                {
                    throw;
                }
            }
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Protected wrapper proxy object dispose method.
        /// </summary>
        /// <param name="isDisposed"> Parameter to indicate if the object has been disposed </param>
        protected virtual void Dispose(bool isDisposed)
        {
            // Check if the Proxy is already disposed
            if (isDisposed == false)
            {
                // A channel is aborted only if it is not already Closed and it is an
                // IClientChannel; any error from Abort is discarded.
                if (_TcpProxy is ICommunicationObject &&
                   (_TcpProxy as ICommunicationObject).State != CommunicationState.Closed &&
                   _TcpProxy is IClientChannel)
                {
                    try
                    {
                        // Abort, not Close: Mono's duplex channel never finishes a Close.
                        (_TcpProxy as IClientChannel).Abort();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Makes up to four attempts with a single factory. An EndpointNotFoundException or other
        /// CommunicationException on attempts one to three leads to a 350 ms pause and another try;
        /// on the fourth attempt it is rethrown. Any other exception leaves the loop at once. In
        /// the worst case, three pauses add 1050 ms to the open attempts.
        /// </summary>
        protected virtual void CreateTcpProxy(object instanceContext)
        {
            bool exit = false;

            // Get the channel factory for the tcp 
            var factory = CreateTcpFactory(_EndPointAddress, _NetTcpBinding);

            // For each retry
            for (int retry = 0; retry < 4; ++retry)
            {
                try
                {
                    // Try and create the proxy for further communication
                    _TcpProxy = CreateChannel(factory, instanceContext as InstanceContext);

                    // Calling EndOpen straight after BeginOpen waits for the open to complete,
                    // just as a synchronous Open would.
                    IAsyncResult result = (_TcpProxy as ICommunicationObject).BeginOpen(null, null);
                    (_TcpProxy as ICommunicationObject).EndOpen(result);

                    exit = true;

                }
                catch (EndpointNotFoundException)
                {
                    if (retry >= 3)
                    {
                        throw;
                    }
                }
                catch (CommunicationException)
                {
                    if (retry >= 3)
                    {
                        throw;
                    }
                }

                // Success breaks out here, before the sleep, so only failed attempts pause.
                if (exit)
                    break;

                Thread.Sleep(350);
            }
        }

        #endregion

        #region Abstract methods

        protected abstract string GetServiceName();

        /// <summary>
        /// Returns object so the subclass picks the contract type; CreateChannel receives this
        /// value unchanged.
        /// </summary>
        protected abstract object CreateTcpFactory(string endPointAddress, NetTcpBinding netTcpBinding);

        protected abstract object CreateChannel(object tcpFactory, InstanceContext instanceContext);

        #endregion
    }
}
