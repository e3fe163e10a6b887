using System;
using System.Linq;
using System.Net;
using uDTM.Common;
using uDTM.Common.DtmCommunication;
using uFdiDtm.DataContracts;

namespace uFdiDtm.DeviceBO.Services
{
    /// <summary>
    /// Holds one registered session with the remote server; Initialize must succeed before
    /// DeviceModel is used, and after a shutdown notification every guarded call throws until a new
    /// instance is created.
    /// </summary>
    internal class FdiServiceProvider : IFdiServiceProvider
    {
        /// <summary>
        /// The instance Guid that uniquely identifies this client session.
        /// </summary>
        private Guid _SessionId;

        /// <summary>
        /// Resolved once in the constructor; if the name resolves to several addresses only the
        /// last one is kept, and it stays null when none are returned.
        /// </summary>
        private string _HostAddress; //IP Address of the remote server
        private string _HostPort; //machine port used to connect to remote service
        /// <summary>
        /// Set only by OnServiceShutdown and never cleared, so a shutdown makes this instance
        /// permanently unusable.
        /// </summary>
        private bool _IsServerShutdown;

        /// <summary>
        /// Contains the SessionService instance
        /// </summary>
        private SessionService _ClientSession;

        /// <summary>
        /// Contains the DeviceModelService instance
        /// </summary>
        private DeviceModelService _DeviceModelService;

        /// <summary>
        /// Reference to the online communication.
        /// </summary>
        private IOnlineCommunication _OnlineCommunication;

        /// <summary>
        /// Instance of class used to log data. 
        /// </summary>
        private ILogger _Log;

        /// <summary>
        /// Event to handle the server shutdown event
        /// </summary>
        public event ServiceShutdownEventHandler ServiceShutdownEvent;

        /// <summary>
        /// Initializes a new instance of the <see cref="FdiServiceProvider"/> class.
        /// </summary>
        /// <param name="serverName">Name of the server.</param>
        /// <param name="serverPort">The server port.</param>
        /// <param name="log">The log.</param>
        public FdiServiceProvider(string serverName, string serverPort, ILogger log)
        {
            _Log = log;
            // Dns.GetHostAddresses throws for an unresolvable name, so a bad server name fails
            // here rather than in Initialize.
            _HostAddress = Dns.GetHostAddresses(serverName).LastOrDefault()?.ToString();
            _HostPort = serverPort;
            _ClientSession = new SessionService(_Log);
            _IsServerShutdown = false;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="clientAppInfo">The client application information.</param>
        /// <param name="onlineCommunication">The online communication instance.</param>
        /// <param name="activeSignalInterval">The active signal interval.</param>
        public void Initialize(ClientAppInfo clientAppInfo, IOnlineCommunication onlineCommunication, ref int activeSignalInterval)
        {
            // Refuses to register a new session on a server that has already reported shutdown.
            CheckServiceClientValidity();
            try
            {
                _OnlineCommunication = onlineCommunication;
                // The channel must be opened before Register, because registration is the first
                // call sent over it.
                _ClientSession.Initialize(_HostAddress, _HostPort);
                _SessionId = _ClientSession.Register(clientAppInfo, ref activeSignalInterval);
                // Subscribed only after a successful Register, so a failed connection leaves no
                // handler attached.
                _ClientSession.ServiceShutdownEvent += OnServiceShutdown;
            }
            catch (Exception ex)
            {
                _Log.Error(string.Format("uFdiDtm.DeviceBO.FdiServiceProvider.Initialize {0}", ex));
                // The original failure is kept as the inner exception; only the message is
                // replaced.
                throw new Exception("Unable to make a connection with FDI Server", ex); 
            }
        }

        /// <summary>
        /// UnInitializes the instance.
        /// </summary>
        public void Uninitialize()
        {
            // The device model channel is closed before the session is unregistered, keeping
            // Unregister as the final request sent under this session.
            if (_DeviceModelService != null)
            {
                _DeviceModelService.Dispose();
            }

            if (_ClientSession != null)
            {
                try
                {
                    // A failed Unregister is only logged, so the session channel is still disposed
                    // and the fields still cleared.
                    _ClientSession.Unregister(_SessionId); //this request needs to be raised lastly 
                }
                catch (Exception ex)
                {
                    _Log.Error(string.Format("uFdiDtm.DeviceBO.FdiServiceProvider.Uninitialize {0}", ex)); 
                }
            }

            try
            {
                if (_ClientSession != null)
                {
                    // Detaching before Dispose stops a late shutdown notification from reaching
                    // this instance while it tears down.
                    _ClientSession.ServiceShutdownEvent -= OnServiceShutdown;
                    _ClientSession.Dispose();    
                }
            }
            catch (Exception ex)
            {
                _Log.Error(string.Format("uFdiDtm.DeviceBO.FdiServiceProvider.Uninitialize {0}", ex));
            }
            // Clearing both fields makes a second Uninitialize call a no-op apart from the logging
            // path.
            _ClientSession = null;
            _DeviceModelService = null;
        }

        /// <summary>
        /// Gets the Device model.
        /// </summary>
        /// <value>The device model.</value>
        public IDeviceModelClient DeviceModel
        {
            get
            {
                // Checked on every access, so each pass-through call in FdiService fails fast once
                // the server has shut down, even when the service already exists.
                CheckServiceClientValidity();
                if(_DeviceModelService == null)
                {
                    // Created lazily on first access and reused afterwards; it uses the session id
                    // from Register, so touching this property before Initialize builds it with an
                    // empty session id.
                    var deviceModelService = new DeviceModelService(_SessionId, _OnlineCommunication, _Log);
                    deviceModelService.Initialize(_HostAddress, _HostPort);
                    _DeviceModelService = deviceModelService;
                }

                return _DeviceModelService;
            }
        }

        private void OnServiceShutdown()
        {
            // Set before subscribers run so that any call they make back into this instance is
            // already rejected.
            _IsServerShutdown = true;
            if (ServiceShutdownEvent != null)
            {
                ServiceShutdownEvent();
            }
        }

        private void CheckServiceClientValidity()
        {
            if (_IsServerShutdown)
            {
                throw new Exception("Reference Run-time Environment Server service has been shutdown. Please restart the client.");
            }
        }
    }
}
