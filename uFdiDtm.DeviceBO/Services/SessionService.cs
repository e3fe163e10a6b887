using System;
using System.Linq;
using uFdiDtm.DeviceBO.Common;
using uFdiDtm.Interfaces;
using System.ServiceModel;
using uFdiDtm.DataContracts;
using uFDI.Infrastructure;
using System.Threading;
using uFdiDtm.DataContracts.Exceptions;
using uDTM.Common;

namespace uFdiDtm.DeviceBO.Services
{
    /// <summary>
    /// Session service <see cref="T:uFdiDtm.DeviceBO.Services.SessionService"/> class.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, MaxItemsInObjectGraph = Int32.MaxValue, IncludeExceptionDetailInFaults = true, UseSynchronizationContext = false)]
    class SessionService : BaseServiceClient, IClientSession, ISessionServicesCallback
    {
        /// <summary>
        /// The signal active session timer.
        /// </summary>
        private Timer _SignalActiveSessionTimer;
        private ILogger _Log;

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionService"/> class.
        /// </summary>
        public SessionService(ILogger log)
            : base()
        {
            _Log = log;
        }
 
        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        /// <returns>
        /// Service name.
        /// </returns>
        protected override string GetServiceName()
        {
            return "SessionServices";
        }

        /// <summary>
        /// Overridden to dispose allocated resources
        /// </summary>
        protected override void Dispose(bool isDisposed)
        {
            // Stops the keep-alive timer before the base class tears down the channel, so no
            // further signal is sent over a closed proxy. Exceptions from disposing the timer are
            // swallowed so that base disposal always runs.
            if (_SignalActiveSessionTimer != null)
            {
                try
                {
                    _SignalActiveSessionTimer.Dispose();
                }
                catch { }
                _SignalActiveSessionTimer = null;
            }
            base.Dispose(isDisposed);
        }

        /// <summary>
        /// Creates the TCP factory.
        /// </summary>
        /// <param name="endPointAddress">The end point address.</param>
        /// <param name="netTcpBinding">The net TCP binding.</param>
        /// <returns>
        /// Tcp factory object.
        /// </returns>
        protected override object CreateTcpFactory(string endPointAddress, NetTcpBinding netTcpBinding)
        {
            DuplexChannelFactory<ISessionService> tcpFactory = null;
            try
            {
                tcpFactory = new DuplexChannelFactory<ISessionService>(this, netTcpBinding, endPointAddress);
            }
            catch(ArgumentNullException exp)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.CreateTcpFactory {exp}");
                throw;
            }
            catch(Exception exp)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.CreateTcpFactory {exp}");
                throw;
            }
            return tcpFactory;
        }

        /// <summary>
        ///  Creates the channel.
        /// </summary>
        /// <param name="tcpFactory">The TCP factory.</param>
        /// <param name="instanceContext">The instance context.</param>
        /// <returns>
        /// Tcp channel object.
        /// </returns>
        protected override object CreateChannel(object tcpFactory, InstanceContext instanceContext)
        {
            ISessionService tcpProxy = null;
            try
            {
                tcpProxy = (tcpFactory as DuplexChannelFactory<ISessionService>)?.CreateChannel(instanceContext);
            }
            catch(InvalidOperationException ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.CreateChannel {ex}");
                throw;
            }
            catch(Exception ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.CreateChannel {ex}");
                throw;
            }
            
            return tcpProxy;
        }

        /// <summary>
        /// Initializes the service.
        /// </summary>
        protected override void InitializeService()
        {
            try
            {
                // The proxy is rebuilt only when it is missing or not open, so calls made while it
                // is open reuse the same channel.
                if ((_TcpProxy == null) || (((ICommunicationObject)_TcpProxy).State != CommunicationState.Opened))
                {
                    // A faulted channel is not recreated here. The fault is thrown to the caller
                    // instead.
                    if ((_TcpProxy != null) && (((ICommunicationObject)_TcpProxy).State.Equals(CommunicationState.Faulted)))
                    {
                        throw new FaultException("uFdiDtm Service is faulted ");
                    }
                    // Callbacks are routed to this same instance, which is why the callback
                    // behaviour allows multiple concurrent calls without a synchronization
                    // context.
                    CreateTcpProxy(new InstanceContext(this));
                }
            }
            catch(Exception exp)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.InitializeService {exp}");
                throw;
            }
        }

        /// <summary>
        /// Gets the service reference.
        /// </summary>
        /// <returns>
        /// <see cref="T:uFdiDtm.Interfaces.ISessionService"/>.
        /// </returns>
        private ISessionService GetServiceReference()
        {
            try
            {
                InitializeService();
            }
            catch (Exception exp)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.GetServiceReference {exp}");
                throw;
            }
            return (ISessionService)_TcpProxy;
        }

        /// <summary>
        /// Registers the specified client application information.
        /// </summary>
        /// <param name="clientAppInfo">The client application information.</param>
        /// <param name="activeSignalInterval">The active signal interval.</param>
        /// <returns>
        /// Registered session identifier.
        /// </returns>
        public Guid Register(ClientAppInfo clientAppInfo, ref int activeSignalInterval)
        {
            try
            {
                // Whatever the caller passed in is replaced with a requested 10000 ms. The server
                // may change it, and the value it returns drives the timer.
                activeSignalInterval = 10000;
                _SessionId = GetServiceReference().Register(clientAppInfo, ref activeSignalInterval);
                StartAliveNotification(activeSignalInterval);
            }
            catch (FaultException<FdiException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.Register {ex}");
                // The WCF fault is unwrapped into FdiException so callers do not need to depend on
                // WCF types.
                throw new FdiException(ex.Message, ex.Detail);
            }
            catch (Exception exp)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.Register {exp}");
                throw;
            }
            return _SessionId;
        }

        /// <summary>
        /// Unregisters the specified session identifier.
        /// </summary>
        /// <param name="sessionId">The session identifier.</param>
        public void Unregister(Guid sessionId)
        {
            try
            {
                GetServiceReference().Unregister(sessionId);
            }
            catch (FaultException<InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.Unregister {ex}");
                throw new InvalidSessionException(ex.Message, ex);
            }
            catch (Exception exp)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.Unregister {exp}");
                throw;
            }
        }

        /// <summary>
        /// Occurs when [service shutdown event].
        /// </summary>
        public event ServiceShutdownDelegate ServiceShutdownEvent;

        /// <summary>
        /// Notifies any event messages raised from uF-Device DTM to the client
        /// </summary>
        /// <param name="message">The message.</param>
        public void NotifyServerEvents(string message)
        {
        }

        /// <summary>
        /// called when service is being shutdown
        /// </summary>
        public void OnServiceShutdown()
        {
            FireNotification(ServiceShutdownEvent);
        }

        /// <summary>
        /// Indicates an active session signal.
        /// </summary>
        /// <param name="sessionId">The session identifier.</param>
        public void SignalActiveSession(Guid sessionId)
        {
            try
            {
                GetServiceReference().SignalActiveSession(sessionId);
            }
            catch (FaultException<InvalidSessionException> ex)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.SignalActiveSession {ex}");
                throw new InvalidSessionException(ex.Message, ex);
            }
            catch (Exception exp)
            {
                _Log.Error($"uFdiDtm.DeviceBO.Services.SessionService.SignalActiveSession {exp}");
                throw;
            }
        }

        /// <summary>
        /// Starts the alive notification.
        /// </summary>
        /// <param name="notificationPeriod">The notification period.</param>
        private void StartAliveNotification(int notificationPeriod)
        {
            // An interval of 0 means no keep-alive, so no timer is created.
            if (notificationPeriod == 0)
            {
                return;
            }
            // The first signal is sent after one full period and then repeats every period. No
            // timer state is passed, because the callback never reads it.
            _SignalActiveSessionTimer = new Timer(SignalActiveSession, null, notificationPeriod, notificationPeriod);
        }

        /// <summary>
        /// Signals the active session.
        /// </summary>
        /// <param name="state">The object to signal.</param>
        private void SignalActiveSession(object state)
        {
            try
            {
                // Runs on a thread-pool thread. All exceptions are swallowed, because an exception
                // escaping a timer callback would end the process. A failed signal is therefore
                // silent and is retried on the next tick.
                GetServiceReference().SignalActiveSession(_SessionId);
            }
            catch { }
        }

        /// <summary>
        /// Called when [service shutdown].
        /// </summary>
        void ISessionServicesCallback.OnServiceShutdown()
        {
            FireNotification(ServiceShutdownEvent);
        }
    }
}
