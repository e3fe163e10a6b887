// Stand-in for the FDI server uFdiDtm.Host.exe (part of it): the session and device model services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using uFDI.Infrastructure;
using uFDI.Infrastructure.Datatypes;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.Common;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DataContracts.Catalog;
using uFdiDtm.DataContracts.Communication;
using uFdiDtm.DataContracts.Exceptions;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DataContracts.UpDownload;
using uFdiDtm.Interfaces;

namespace uFdiDtm.Host
{
    /// <summary>
    /// The server's services: sessions with keep-alive, and the device model of the loaded package
    /// instances. Every instance is reported with a trial (Temporary) licence.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    internal class FdiServer : ISessionService, IFdiDeviceModelService
    {
        private readonly string _PackageFolder;
        private readonly Dictionary<Guid, Session> _Sessions = new Dictionary<Guid, Session>();
        private readonly Dictionary<string, PackageInstance> _Instances = new Dictionary<string, PackageInstance>();
        private readonly Dictionary<Guid, string> _CustomUips = new Dictionary<Guid, string>();
        private readonly Timer _ExpiryTimer;
        private DateTime _EmptySince = DateTime.UtcNow.AddSeconds(29);

        /// <summary>Creates the server for the packages in <paramref name="packageFolder"/>.</summary>
        public FdiServer(string packageFolder)
        {
            _PackageFolder = packageFolder;
            _ExpiryTimer = new Timer(state => DropExpiredSessions(), null, 1000, 1000);
        }

        /// <summary>Set when the last session has ended or the server is told to stop.</summary>
        public ManualResetEvent Stopped { get; } = new ManualResetEvent(false);

        /// <summary>Stops the server.</summary>
        public void Stop()
        {
            Stopped.Set();
        }

        /// <summary>Tells the clients still registered that the server shuts down.</summary>
        public void NotifyShutdown()
        {
            lock (_Sessions)
            {
                foreach (Session session in _Sessions.Values)
                {
                    try
                    {
                        session.SessionCallback?.OnServiceShutdown();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        #region Sessions

        /// <summary>Registers a client (not once the server stops); grants the interval it asks for.</summary>
        public Guid Register(ClientAppInfo clientAppInfo, ref int activeSignalInterval)
        {
            var session = new Session()
            {
                Id = Guid.NewGuid(),
                Client = clientAppInfo,
                ActiveSignalInterval = activeSignalInterval,
                LastSignal = DateTime.UtcNow,
                SessionCallback = OperationContext.Current.GetCallbackChannel<ISessionServicesCallback>()
            };
            lock (_Sessions)
            {
                if (Stopped.WaitOne(0))
                {
                    throw new FaultException<FdiException>(new FdiException("The server is stopping"), "The server is stopping");
                }
                _Sessions[session.Id] = session;
            }
            Console.WriteLine($"uFdiDtm.Host: session {session.Id} of {clientAppInfo?.ClientId} registered");
            return session.Id;
        }

        /// <summary>Ends a session; the server stops with its last session.</summary>
        public void Unregister(Guid sessionId)
        {
            GetSession(sessionId);
            EndSession(sessionId);
        }

        /// <summary>Records a sign of life of the session.</summary>
        public void SignalActiveSession(Guid sessionId)
        {
            GetSession(sessionId).LastSignal = DateTime.UtcNow;
        }

        /// <summary>Binds the calling device model channel to the session.</summary>
        public void Initialize(Guid sessionId)
        {
            GetSession(sessionId).DeviceCallback = OperationContext.Current.GetCallbackChannel<IFdiDeviceModelServiceCallback>();
        }

        #endregion

        #region Catalog and package instances

        /// <summary>Gets the catalog entry of a package.</summary>
        public CatalogItem GetCatalog(Guid sessionId, string packageId, string pkgRepositoryPath)
        {
            GetSession(sessionId);
            return ToCatalogItem(LoadPackage(packageId, pkgRepositoryPath));
        }

        /// <summary>Lists the packages of the repository.</summary>
        public IAsyncResult BeginGetCatalogs(Guid sessionId, string pkgRepositoryPath, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                GetSession(sessionId);
                return Directory.GetFiles(RepositoryFolder(pkgRepositoryPath), "*.xml").OrderBy(file => file).Select(file => ToCatalogItem(DevicePackage.Load(file))).ToArray().AsEnumerable();
            }, callback, asyncState);
        }

        /// <summary>Ends BeginGetCatalogs.</summary>
        public IEnumerable<CatalogItem> EndGetCatalogs(IAsyncResult asyncResult)
        {
            return End<IEnumerable<CatalogItem>>(asyncResult);
        }

        /// <summary>Gets a UIP package of a device package (or one introduced by a client).</summary>
        public IAsyncResult BeginGetUipStream(Guid sessionId, Guid uuid, string packageId, string pkgRepositoryPath, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                GetSession(sessionId);
                string file;
                lock (_CustomUips)
                {
                    _CustomUips.TryGetValue(uuid, out file);
                }
                if (file == null && !LoadPackage(packageId, pkgRepositoryPath).Uips.TryGetValue(uuid, out file))
                {
                    throw new FaultException<InvalidInstanceIdException>(new InvalidInstanceIdException($"Unknown UIP {uuid}"), $"Unknown UIP {uuid}");
                }
                return new UipDownloadResult() { Uuid = uuid, FileName = Path.GetFileName(file), Content = File.ReadAllBytes(file) };
            }, callback, asyncState);
        }

        /// <summary>Ends BeginGetUipStream.</summary>
        public UipDownloadResult EndGetUipStream(IAsyncResult asyncResult)
        {
            return End<UipDownloadResult>(asyncResult);
        }

        /// <summary>Adds a UIP package file.</summary>
        public Guid IntroduceCustomUipPackage(string uipPackageFile, out string errorMessage)
        {
            if (!File.Exists(uipPackageFile))
            {
                errorMessage = $"UIP package '{uipPackageFile}' not found";
                return Guid.Empty;
            }
            errorMessage = null;
            Guid uuid = Guid.NewGuid();
            lock (_CustomUips)
            {
                _CustomUips[uuid] = uipPackageFile;
            }
            return uuid;
        }

        /// <summary>Loads an instance of a package; its licence is always a trial one.</summary>
        public IAsyncResult BeginLoadPackageInstance(Guid sessionId, LoadPackageInfo loadPackageInfo, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                GetSession(sessionId);
                DevicePackage package;
                try
                {
                    package = LoadPackage(loadPackageInfo?.PackageId, null);
                }
                catch (FaultException<InvalidInstanceIdException> ex)
                {
                    throw new FaultException<LoadPackageFailedException>(new LoadPackageFailedException(ex.Detail.Message), ex.Detail.Message);
                }
                var instance = new PackageInstance(package);
                lock (_Instances)
                {
                    _Instances[instance.Id] = instance;
                }
                return new PackageInstanceInfo()
                {
                    InstanceId = instance.Id,
                    PackageId = package.Id,
                    LicenseType = LicenseType.Temporary,
                    EntryPoints = package.Nodes.Values.Where(node => node.IsRoot).Select(node => new EntryPoint() { NodePath = node.Path, RootMenuPath = node.Path, Label = node.Label }).ToList()
                };
            }, callback, asyncState);
        }

        /// <summary>Ends BeginLoadPackageInstance.</summary>
        public PackageInstanceInfo EndLoadPackageInstance(IAsyncResult asyncResult)
        {
            return End<PackageInstanceInfo>(asyncResult);
        }

        /// <summary>Unloads a package instance.</summary>
        public IAsyncResult BeginUnloadPackageInstance(Guid sessionId, string instanceId, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() =>
            {
                GetSession(sessionId);
                lock (_Instances)
                {
                    if (instanceId == null || !_Instances.Remove(instanceId))
                    {
                        throw new FaultException<UnloadPackageFailedException>(new UnloadPackageFailedException($"Unknown instance '{instanceId}'"), $"Unknown instance '{instanceId}'");
                    }
                }
                return null;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginUnloadPackageInstance.</summary>
        public void EndUnloadPackageInstance(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        /// <summary>A package has no device variants here.</summary>
        public IAsyncResult BeginGetDeviceVariants(Guid sessionId, LoadPackageInfo loadPackageInfo, AsyncCallback callback, object asyncState)
        {
            return Run(() => new ComponentFolder(), callback, asyncState);
        }

        /// <summary>Ends BeginGetDeviceVariants.</summary>
        public ComponentFolder EndGetDeviceVariants(IAsyncResult asyncResult)
        {
            return End<ComponentFolder>(asyncResult);
        }

        #endregion

        #region Communication

        /// <summary>Enables communication with the device.</summary>
        public IAsyncResult BeginEnableCommunication(Guid sessionId, string instanceId, AsyncCallback callback, object asyncState)
        {
            return Run(() => GetInstance(sessionId, instanceId, out Session session).CommunicationEnabled = true, callback, asyncState);
        }

        /// <summary>Ends BeginEnableCommunication.</summary>
        public bool EndEnableCommunication(IAsyncResult asyncResult)
        {
            return End<bool>(asyncResult);
        }

        /// <summary>Disables communication with the device.</summary>
        public IAsyncResult BeginDisableCommunication(Guid sessionId, string instanceId, DisableReason disableReason, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                GetInstance(sessionId, instanceId, out Session session).CommunicationEnabled = false;
                return true;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginDisableCommunication.</summary>
        public bool EndDisableCommunication(IAsyncResult asyncResult)
        {
            return End<bool>(asyncResult);
        }

        /// <summary>Reads the identification of the device and compares it with the package's.</summary>
        public IAsyncResult BeginValidateDeviceType(Guid sessionId, string instanceId, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                DevicePackage package = instance.Package;
                if (package.IdentificationPath != null)
                {
                    PackageNode node = instance.GetNode(package.IdentificationPath);
                    object identification = DeviceCall(() => instance.GetValue(session, EditContextReference.OnlineParameters, node, 0, out bool modified));
                    if (!Equals(identification, node.Convert(package.IdentificationValue)))
                    {
                        throw new FaultException<FdiException>(new FdiException($"The device ({identification}) is not a {package.Model} ({package.IdentificationValue})"), "Wrong device type");
                    }
                }
                return package.Model;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginValidateDeviceType.</summary>
        public string EndValidateDeviceType(IAsyncResult asyncResult)
        {
            return End<string>(asyncResult);
        }

        /// <summary>Drops the values cached from the device.</summary>
        public IAsyncResult BeginInvalidateDeviceParameters(Guid sessionId, string instanceId, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() =>
            {
                GetInstance(sessionId, instanceId, out Session session).InvalidateCache();
                return null;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginInvalidateDeviceParameters.</summary>
        public void EndInvalidateDeviceParameters(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        #endregion

        #region Browse, read, write

        /// <summary>Lists the child nodes of a node ("/" for the top nodes).</summary>
        public IAsyncResult BeginBrowse(Guid sessionId, string instanceId, EditContextReference editContext, NodeSpecifier nodeToBrowse, Guid transactionId, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                string path = nodeToBrowse?.NodePath ?? "/";
                if (path != "/")
                {
                    instance.GetNode(path);
                }
                return new uDTMList<BrowseResult>(instance.Package.Nodes.Values.Where(node => DevicePackage.ParentPath(node.Path) == path)
                    .Select(node => new BrowseResult() { Node = new NodeSpecifier(node.Path, nodeToBrowse?.UseOnline ?? false), Label = node.Label, NodeClass = node.Kind.ToString() }));
            }, callback, asyncState);
        }

        /// <summary>Ends BeginBrowse.</summary>
        public uDTMList<BrowseResult> EndBrowse(IAsyncResult asyncResult)
        {
            return End<uDTMList<BrowseResult>>(asyncResult);
        }

        /// <summary>Reads attributes of nodes; a failed read is told in its result.</summary>
        public IAsyncResult BeginRead(Guid sessionId, string instanceId, EditContextReference editContext, uDTMList<ReadSpecifier> attributesToRead, bool returnInnerErrorInfo, uint maxAge, Guid transactionId, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                if (attributesToRead == null || attributesToRead.Count == 0)
                {
                    throw new FaultException<FdiNothingToDoException>(new FdiNothingToDoException("Nothing to read"), "Nothing to read");
                }
                return new uDTMList<ReadResult>(attributesToRead.Select(specifier => Read(instance, session, ContextOf(editContext, specifier.Node), specifier, returnInnerErrorInfo, maxAge)));
            }, callback, asyncState);
        }

        /// <summary>Ends BeginRead.</summary>
        public uDTMList<ReadResult> EndRead(IAsyncResult asyncResult)
        {
            return End<uDTMList<ReadResult>>(asyncResult);
        }

        /// <summary>Writes values of nodes; a failed write is told in its result.</summary>
        public IAsyncResult BeginWrite(Guid sessionId, string instanceId, EditContextReference editContext, uDTMList<WriteSpecifier> variablesToWrite, bool returnInnerErrorInfo, Guid transactionId, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                if (variablesToWrite == null || variablesToWrite.Count == 0)
                {
                    throw new FaultException<FdiNothingToDoException>(new FdiNothingToDoException("Nothing to write"), "Nothing to write");
                }
                return new uDTMList<WriteResult>(variablesToWrite.Select(specifier => Write(instance, session, ContextOf(editContext, specifier.Node), specifier.Node, specifier.Value?.Value, returnInnerErrorInfo)));
            }, callback, asyncState);
        }

        /// <summary>Ends BeginWrite.</summary>
        public uDTMList<WriteResult> EndWrite(IAsyncResult asyncResult)
        {
            return End<uDTMList<WriteResult>>(asyncResult);
        }

        #endregion

        #region Edit contexts, parameters, templates

        /// <summary>Creates an edit context on top of another; an online one needs communication.</summary>
        public IAsyncResult BeginCreateEditContext(Guid sessionId, string instanceId, EditContextReference parentEditContext, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                EditContextReference parent = parentEditContext ?? EditContextReference.OfflineParameters;
                if (parent.EditContextType == EditContextType.OnlineParameters && !instance.CommunicationEnabled)
                {
                    throw new FaultException<EnableCommunicationException>(new EnableCommunicationException("Communication with the device is not enabled"), "Communication with the device is not enabled");
                }
                var reference = new EditContextReference() { Id = Guid.NewGuid(), EditContextType = parent.EditContextType };
                lock (instance.EditContexts)
                {
                    instance.EditContexts[reference.Id] = new EditContext() { Parent = parent };
                }
                return reference;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginCreateEditContext.</summary>
        public EditContextReference EndCreateEditContext(IAsyncResult asyncResult)
        {
            return End<EditContextReference>(asyncResult);
        }

        /// <summary>Applies the changes of an edit context to its parent, or drops them.</summary>
        public IAsyncResult BeginCommitEditContext(Guid sessionId, string instanceId, EditContextReference editContext, bool applyChanges, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                EditContext context = GetEditContext(instance, editContext);
                List<KeyValuePair<string, object>> changes;
                lock (context)
                {
                    changes = context.Changes.ToList();
                    context.Changes.Clear();
                }
                var results = new uDTMList<WriteResult>(applyChanges ? changes.Select(change => Write(instance, session, context.Parent, new NodeSpecifier(change.Key, context.Parent.EditContextType == EditContextType.OnlineParameters), change.Value, true)) : new WriteResult[0]);
                return new CommitResult() { StatusCode = results.Any(result => result.StatusCode != StatusCode.Good) ? StatusCode.Bad : StatusCode.Good, WriteResults = results };
            }, callback, asyncState);
        }

        /// <summary>Ends BeginCommitEditContext.</summary>
        public CommitResult EndCommitEditContext(IAsyncResult asyncResult)
        {
            return End<CommitResult>(asyncResult);
        }

        /// <summary>Closes an edit context, dropping its changes.</summary>
        public IAsyncResult BeginCloseEditContext(Guid sessionId, string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                GetEditContext(instance, editContext);
                lock (instance.EditContexts)
                {
                    instance.EditContexts.Remove(editContext.Id);
                }
                return null;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginCloseEditContext.</summary>
        public void EndCloseEditContext(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        /// <summary>Gets the device parameters of an edit context (all, or only the changed ones).</summary>
        public IAsyncResult BeginGetParameter(Guid sessionId, string instanceId, EditContextReference editContext, ParameterFilter paramFilter, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                var parameters = new List<FdiParameter>();
                foreach (PackageNode variable in instance.Package.Variables)
                {
                    bool modified = false;
                    object value = DeviceCall(() => instance.GetValue(session, editContext ?? EditContextReference.OfflineParameters, variable, 0, out modified));
                    if (value != null && (paramFilter == ParameterFilter.All || modified))
                    {
                        parameters.Add(new FdiParameter() { NodePath = variable.Path, Label = variable.Label, Value = new DataValue(value) });
                    }
                }
                return parameters.ToArray().AsEnumerable();
            }, callback, asyncState);
        }

        /// <summary>Ends BeginGetParameter.</summary>
        public IEnumerable<FdiParameter> EndGetParameter(IAsyncResult asyncResult)
        {
            return End<IEnumerable<FdiParameter>>(asyncResult);
        }

        /// <summary>Sets device parameters in the data set.</summary>
        public IAsyncResult BeginSetParameter(Guid sessionId, string instanceId, IEnumerable<FdiParameter> parameters, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                return (parameters ?? new FdiParameter[0]).Select(parameter => new SetParameterResult()
                {
                    NodePath = parameter.NodePath,
                    StatusCode = Write(instance, session, EditContextReference.OfflineParameters, new NodeSpecifier(parameter.NodePath, false), parameter.Value?.Value, false).StatusCode
                }).ToArray().AsEnumerable();
            }, callback, asyncState);
        }

        /// <summary>Ends BeginSetParameter.</summary>
        public IEnumerable<SetParameterResult> EndSetParameter(IAsyncResult asyncResult)
        {
            return End<IEnumerable<SetParameterResult>>(asyncResult);
        }

        /// <summary>Lists the templates of the package.</summary>
        public IAsyncResult BeginGetListOfTemplates(Guid sessionId, string instanceId, AsyncCallback callback, object asyncState)
        {
            return Run(() => GetInstance(sessionId, instanceId, out Session session).Package.Templates.Select(template => new Template() { Name = template.Key, ValueCount = template.Value.Count }).ToArray().AsEnumerable(), callback, asyncState);
        }

        /// <summary>Ends BeginGetListOfTemplates.</summary>
        public IEnumerable<Template> EndGetListOfTemplates(IAsyncResult asyncResult)
        {
            return End<IEnumerable<Template>>(asyncResult);
        }

        /// <summary>Sets the values of a template in the data set.</summary>
        public IAsyncResult BeginApplyValuesOfTemplate(Guid sessionId, string instanceId, string templateName, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                if (templateName == null || !instance.Package.Templates.TryGetValue(templateName, out Dictionary<string, string> values))
                {
                    throw new FaultException<FdiException>(new FdiException($"Unknown template '{templateName}'"), $"Unknown template '{templateName}'");
                }
                foreach (KeyValuePair<string, string> value in values)
                {
                    PackageNode node = instance.GetNode(value.Key);
                    instance.SetValue(session, EditContextReference.OfflineParameters, node, node.Convert(value.Value));
                }
                return null;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginApplyValuesOfTemplate.</summary>
        public void EndApplyValuesOfTemplate(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        #endregion

        #region Subscriptions

        /// <summary>Creates a subscription of the session.</summary>
        public IAsyncResult BeginCreateSubscription(Guid sessionId, string instanceId, EditContextReference editContext, uint requestedUpdateRate, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                Subscription subscription = instance.CreateSubscription(session, editContext);
                return new SubscriptionData() { SubscriptionId = new SubscriptionId() { Id = subscription.Id }, RevisedUpdateRate = requestedUpdateRate };
            }, callback, asyncState);
        }

        /// <summary>Ends BeginCreateSubscription.</summary>
        public SubscriptionData EndCreateSubscription(IAsyncResult asyncResult)
        {
            return End<SubscriptionData>(asyncResult);
        }

        /// <summary>Deletes a subscription.</summary>
        public IAsyncResult BeginDeleteSubscription(Guid sessionId, string instanceId, SubscriptionId subscriptionId, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                instance.GetSubscription(subscriptionId);
                lock (instance.Subscriptions)
                {
                    instance.Subscriptions.Remove(subscriptionId.Id);
                }
                return null;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginDeleteSubscription.</summary>
        public void EndDeleteSubscription(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        /// <summary>Adds monitored nodes to a subscription.</summary>
        public IAsyncResult BeginSubscribe(Guid sessionId, string instanceId, SubscriptionId subscriptionId, uDTMList<MonitoredItemSpecifier> monitoredItemsToAdd, bool returnInnerErrorInfo, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                Subscription subscription = instance.GetSubscription(subscriptionId);
                if (monitoredItemsToAdd == null || monitoredItemsToAdd.Count == 0)
                {
                    throw new FaultException<FdiNothingToDoException>(new FdiNothingToDoException("Nothing to subscribe"), "Nothing to subscribe");
                }
                var results = new uDTMList<SubscribeResult>();
                foreach (MonitoredItemSpecifier item in monitoredItemsToAdd)
                {
                    if (item?.Node?.NodePath == null || !instance.Package.Nodes.ContainsKey(item.Node.NodePath))
                    {
                        results.Add(new SubscribeResult() { Node = item?.Node, StatusCode = StatusCode.BadNodeIdUnknown });
                        continue;
                    }
                    uint itemId = instance.NextItemId();
                    lock (instance.Subscriptions)
                    {
                        subscription.Items[itemId] = item.Node;
                    }
                    results.Add(new SubscribeResult() { Node = item.Node, MonitoredItemId = new MonitoredItemId() { Id = itemId }, StatusCode = StatusCode.Good });
                }
                return results;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginSubscribe.</summary>
        public uDTMList<SubscribeResult> EndSubscribe(IAsyncResult asyncResult)
        {
            return End<uDTMList<SubscribeResult>>(asyncResult);
        }

        /// <summary>Removes monitored nodes from a subscription.</summary>
        public IAsyncResult BeginUnsubscribe(Guid sessionId, string instanceId, SubscriptionId subscriptionId, uDTMList<MonitoredItemId> monitoredItemIds, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                Subscription subscription = instance.GetSubscription(subscriptionId);
                lock (instance.Subscriptions)
                {
                    return new uDTMList<UnsubscribeResult>((monitoredItemIds ?? new uDTMList<MonitoredItemId>()).Select(item => new UnsubscribeResult()
                    {
                        MonitoredItemId = item,
                        StatusCode = item != null && subscription.Items.Remove(item.Id) ? StatusCode.Good : StatusCode.BadNodeIdUnknown
                    }));
                }
            }, callback, asyncState);
        }

        /// <summary>Ends BeginUnsubscribe.</summary>
        public uDTMList<UnsubscribeResult> EndUnsubscribe(IAsyncResult asyncResult)
        {
            return End<uDTMList<UnsubscribeResult>>(asyncResult);
        }

        #endregion

        #region Actions, upload and download

        /// <summary>
        /// Runs an action: sends its request to the client's user and returns the value the
        /// action writes to its target when the user accepts (an empty value when it has none).
        /// The answer comes in as a separate message, which Mono's dispatcher handles only after
        /// this operation; so the write is done when the answer is there, at the session's next
        /// call on the instance.
        /// </summary>
        public IAsyncResult BeginInvokeAction(Guid sessionId, string instanceId, EditContextReference editContext, Guid invokeId, NodeSpecifier node, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                PackageNode action = instance.GetNode(node?.NodePath);
                if (action.Kind != NodeKind.Action)
                {
                    throw new FaultException<FdiException>(new FdiException($"'{action.Path}' is not an action"), $"'{action.Path}' is not an action");
                }
                if (action.Target == null)
                {
                    return new DataValue();
                }
                PackageNode target = instance.GetNode(action.Target);
                CheckLock(instance, session, target.Path);
                var request = new BuiltinArgs() { TransactionId = Guid.NewGuid(), InstanceId = instanceId, Label = action.Label, Message = action.Prompt };
                instance.AddPendingWork(new PendingWork(session, request.TransactionId, invokeId, answer =>
                {
                    var response = (ActionResponseInfo)answer;
                    if (response.Accepted)
                    {
                        instance.SetValue(session, editContext ?? EditContextReference.OfflineParameters, target, target.Convert(response.Value ?? action.Value));
                    }
                }));
                session.DeviceCallback.OnHandleActionRequestCallback(null, request);
                return new DataValue(target.Convert(action.Value));
            }, callback, asyncState);
        }

        /// <summary>Ends BeginInvokeAction.</summary>
        public DataValue EndInvokeAction(IAsyncResult asyncResult)
        {
            return End<DataValue>(asyncResult);
        }

        /// <summary>Takes the client's answer to an action request.</summary>
        public void SendActionResponse(Guid sessionId, string instanceId, Guid transactionId, ActionResponseInfo response)
        {
            FindInstance(instanceId)?.Answer(transactionId, response ?? new ActionResponseInfo());
        }

        /// <summary>
        /// Reads the device parameters and asks the user to confirm; they go into the data set (or
        /// edit context) when the user accepts. The result counts the parameters read.
        /// </summary>
        public IAsyncResult BeginUpload(Guid sessionId, string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                var values = new Dictionary<PackageNode, object>();
                foreach (PackageNode variable in instance.Package.Variables.Where(variable => variable.Slot != null))
                {
                    values[variable] = DeviceCall(() => instance.GetValue(session, EditContextReference.OnlineParameters, variable, 0, out bool modified));
                }
                Confirm(instance, session, true, $"Upload the parameters of the {instance.Package.Model} from the device?", () =>
                {
                    foreach (KeyValuePair<PackageNode, object> value in values)
                    {
                        instance.SetValue(session, editContext ?? EditContextReference.OfflineParameters, value.Key, value.Value);
                    }
                });
                return new UploadResult() { StatusCode = StatusCode.Good, ParameterCount = values.Count };
            }, callback, asyncState);
        }

        /// <summary>Ends BeginUpload.</summary>
        public UploadResult EndUpload(IAsyncResult asyncResult)
        {
            return End<UploadResult>(asyncResult);
        }

        /// <summary>
        /// Asks the user to confirm, then writes the data set (or edit context) to the device. The
        /// result counts the parameters to write.
        /// </summary>
        public IAsyncResult BeginDownload(Guid sessionId, string instanceId, EditContextReference editContext, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                var values = new Dictionary<PackageNode, object>();
                foreach (PackageNode variable in instance.Package.Variables.Where(variable => variable.Slot != null))
                {
                    object value = instance.GetValue(session, editContext ?? EditContextReference.OfflineParameters, variable, 0, out bool modified);
                    if (value != null)
                    {
                        values[variable] = value;
                    }
                }
                Confirm(instance, session, false, $"Download the parameters of the {instance.Package.Model} to the device?", () =>
                {
                    foreach (KeyValuePair<PackageNode, object> value in values)
                    {
                        instance.SetValue(session, EditContextReference.OnlineParameters, value.Key, value.Value);
                    }
                });
                return new DownloadResult() { StatusCode = StatusCode.Good, ParameterCount = values.Count };
            }, callback, asyncState);
        }

        /// <summary>Ends BeginDownload.</summary>
        public DownloadResult EndDownload(IAsyncResult asyncResult)
        {
            return End<DownloadResult>(asyncResult);
        }

        /// <summary>Takes the client's answer to an upload or download question.</summary>
        public void SendUpDownloadDialogResponse(Guid sessionId, string instanceId, Guid transactionId, DialogResponse response)
        {
            FindInstance(instanceId)?.Answer(transactionId, response ?? new DialogResponse());
        }

        #endregion

        #region Cancel

        /// <summary>Cancels a browse (browsing does not wait, so there is nothing to stop).</summary>
        public void CancelBrowse(string instanceId, Guid transactionId)
        {
            Cancel(instanceId, transactionId);
        }

        /// <summary>Cancels an action waiting for its answer.</summary>
        public void CancelInvokeAction(string instanceId, Guid transactionId)
        {
            Cancel(instanceId, transactionId);
        }

        /// <summary>Cancels a read.</summary>
        public void CancelRead(string instanceId, Guid transactionId)
        {
            Cancel(instanceId, transactionId);
        }

        /// <summary>Cancels a write.</summary>
        public void CancelWrite(string instanceId, Guid transactionId)
        {
            Cancel(instanceId, transactionId);
        }

        /// <summary>Drops the work waiting for an answer of the user.</summary>
        public void Cancel(string instanceId, Guid transactionId)
        {
            FindInstance(instanceId)?.Answer(transactionId, null);
        }

        #endregion

        #region Locks, edit mode, direct access

        /// <summary>Locks a node for the session.</summary>
        public IAsyncResult BeginInitLock(Guid sessionId, string instanceId, NodeSpecifier node, string context, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                string path = KnownNode(instance, node);
                lock (instance.Locks)
                {
                    if (instance.Locks.TryGetValue(path, out Guid holder))
                    {
                        if (holder == sessionId)
                        {
                            throw new FaultException<FdiInvalidStateException>(new FdiInvalidStateException($"'{path}' is already locked by this session"), "Already locked");
                        }
                        throw new FaultException<FdiAlreadyLockedException>(new FdiAlreadyLockedException($"'{path}' is locked by another session"), "Locked");
                    }
                    instance.Locks[path] = sessionId;
                }
                return null;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginInitLock.</summary>
        public void EndInitLock(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        /// <summary>Releases the session's lock of a node.</summary>
        public IAsyncResult BeginExitLock(Guid sessionId, string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                string path = KnownNode(instance, node);
                lock (instance.Locks)
                {
                    if (!instance.Locks.TryGetValue(path, out Guid holder) || holder != sessionId)
                    {
                        throw new FaultException<FdiInvalidStateException>(new FdiInvalidStateException($"'{path}' is not locked by this session"), "Not locked");
                    }
                    instance.Locks.Remove(path);
                }
                return null;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginExitLock.</summary>
        public void EndExitLock(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        /// <summary>Puts a node into edit mode for the session.</summary>
        public IAsyncResult BeginEnterEditMode(Guid sessionId, string instanceId, NodeSpecifier node, string context, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                string path = KnownNode(instance, node);
                lock (instance.EditModes)
                {
                    if (instance.EditModes.ContainsKey(path))
                    {
                        throw new FaultException<uFdiDtmHostException>(new uFdiDtmHostException($"'{path}' is already in edit mode"), "Already in edit mode");
                    }
                    instance.EditModes[path] = sessionId;
                }
                return null;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginEnterEditMode.</summary>
        public void EndEnterEditMode(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        /// <summary>Takes a node out of edit mode.</summary>
        public IAsyncResult BeginExitEditMode(Guid sessionId, string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() => LeaveEditMode(sessionId, instanceId, node), callback, asyncState);
        }

        /// <summary>Ends BeginExitEditMode.</summary>
        public void EndExitEditMode(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        /// <summary>Takes a node out of edit mode, dropping the edit.</summary>
        public IAsyncResult BeginAbortEditMode(Guid sessionId, string instanceId, NodeSpecifier node, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() => LeaveEditMode(sessionId, instanceId, node), callback, asyncState);
        }

        /// <summary>Ends BeginAbortEditMode.</summary>
        public void EndAbortEditMode(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        /// <summary>Gives the session direct access to the device.</summary>
        public IAsyncResult BeginInitDirectAccess(Guid sessionId, string instanceId, string context, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                lock (instance)
                {
                    if (instance.DirectAccessSession == sessionId)
                    {
                        throw new FaultException<FdiInvalidStateException>(new FdiInvalidStateException("Direct access is already open"), "Direct access is already open");
                    }
                    if (instance.DirectAccessSession != null)
                    {
                        throw new FaultException<FdiAlreadyLockedException>(new FdiAlreadyLockedException("Another session has direct access"), "Another session has direct access");
                    }
                    instance.DirectAccessSession = sessionId;
                }
                return null;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginInitDirectAccess.</summary>
        public void EndInitDirectAccess(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        /// <summary>Ends the session's direct access, dropping the cache when asked.</summary>
        public IAsyncResult BeginExitDirectAccess(Guid sessionId, string instanceId, bool invalidateCache, AsyncCallback callback, object asyncState)
        {
            return Run<object>(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                lock (instance)
                {
                    if (instance.DirectAccessSession != sessionId)
                    {
                        throw new FaultException<FdiInvalidStateException>(new FdiInvalidStateException("Direct access is not open"), "Direct access is not open");
                    }
                    instance.DirectAccessSession = null;
                }
                if (invalidateCache)
                {
                    instance.InvalidateCache();
                }
                return null;
            }, callback, asyncState);
        }

        /// <summary>Ends BeginExitDirectAccess.</summary>
        public void EndExitDirectAccess(IAsyncResult asyncResult)
        {
            End<object>(asyncResult);
        }

        /// <summary>
        /// Sends one request to the device under direct access and returns its answer as hex text
        /// ("ERROR ..." when the device failed). Requests: "DPV1R slot index", "DPV1W slot index
        /// hex", "HART command [hex]", "FFR index subindex", "FFW index subindex hex",
        /// "GETOD index".
        /// </summary>
        public IAsyncResult BeginTransfer(Guid sessionId, string instanceId, string sendData, AsyncCallback callback, object asyncState)
        {
            return Run(() =>
            {
                PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
                if (sendData == null)
                {
                    throw new FaultException<ArgumentNullException>(new ArgumentNullException(nameof(sendData)), "No data to send");
                }
                if (instance.DirectAccessSession != sessionId)
                {
                    throw new FaultException<FdiLockRequiredException>(new FdiLockRequiredException("Direct access is not open"), "Direct access is not open");
                }
                try
                {
                    return ToText(instance.Transact(session, ParseTransfer(sendData)));
                }
                catch (DeviceException ex)
                {
                    return "ERROR " + ex.Message;
                }
            }, callback, asyncState);
        }

        /// <summary>Ends BeginTransfer.</summary>
        public string EndTransfer(IAsyncResult asyncResult)
        {
            return End<string>(asyncResult);
        }

        #endregion

        #region Helpers

        /// <summary>Runs an operation on the thread pool; its result or fault goes to End.</summary>
        private static IAsyncResult Run<T>(Func<T> work, AsyncCallback callback, object asyncState)
        {
            var completion = new TaskCompletionSource<T>(asyncState);
            Task.Run(work).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    completion.SetException(task.Exception.InnerException);
                }
                else
                {
                    completion.SetResult(task.Result);
                }
                callback?.Invoke(completion.Task);
            });
            return completion.Task;
        }

        /// <summary>Gets the result of an operation, throwing its fault.</summary>
        private static T End<T>(IAsyncResult asyncResult)
        {
            try
            {
                return ((Task<T>)asyncResult).Result;
            }
            catch (AggregateException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>Runs a device access, turning a failed transaction into a fault.</summary>
        private static T DeviceCall<T>(Func<T> access)
        {
            try
            {
                return access();
            }
            catch (DeviceException ex)
            {
                throw new FaultException<FdiException>(new FdiException(ex.Message), ex.Message);
            }
        }

        /// <summary>Finds a session; throws the fault for an unknown one.</summary>
        private Session GetSession(Guid sessionId)
        {
            lock (_Sessions)
            {
                if (!_Sessions.TryGetValue(sessionId, out Session session))
                {
                    throw new FaultException<InvalidSessionException>(new InvalidSessionException($"Unknown session {sessionId}"), $"Unknown session {sessionId}");
                }
                return session;
            }
        }

        /// <summary>
        /// Finds a package instance of a valid session (throws the fault for an unknown one) and runs
        /// the session's work whose answer has come in.
        /// </summary>
        private PackageInstance GetInstance(Guid sessionId, string instanceId, out Session session)
        {
            session = GetSession(sessionId);
            PackageInstance instance;
            lock (_Instances)
            {
                if (instanceId == null || !_Instances.TryGetValue(instanceId, out instance))
                {
                    throw new FaultException<InvalidInstanceIdException>(new InvalidInstanceIdException($"Unknown instance '{instanceId}'"), $"Unknown instance '{instanceId}'");
                }
            }
            instance.RunAnsweredWork(session);
            return instance;
        }

        /// <summary>Finds a created edit context; throws the fault for an unknown one.</summary>
        private static EditContext GetEditContext(PackageInstance instance, EditContextReference reference)
        {
            lock (instance.EditContexts)
            {
                if (reference == null || !instance.EditContexts.TryGetValue(reference.Id, out EditContext context))
                {
                    throw new FaultException<FdiException>(new FdiException("Unknown edit context"), "Unknown edit context");
                }
                return context;
            }
        }

        /// <summary>The edit context of an access: the one given, else online or offline by the node.</summary>
        private static EditContextReference ContextOf(EditContextReference editContext, NodeSpecifier node)
        {
            return editContext ?? (node?.UseOnline == true ? EditContextReference.OnlineParameters : EditContextReference.OfflineParameters);
        }

        /// <summary>Reads one attribute of a node.</summary>
        private static ReadResult Read(PackageInstance instance, Session session, EditContextReference context, ReadSpecifier specifier, bool returnInnerErrorInfo, uint maxAge)
        {
            var result = new ReadResult() { Node = specifier.Node };
            if (specifier.Node?.NodePath == null || !instance.Package.Nodes.TryGetValue(specifier.Node.NodePath, out PackageNode node))
            {
                result.StatusCode = StatusCode.BadNodeIdUnknown;
                result.ErrorInfo = returnInnerErrorInfo ? $"Unknown node '{specifier.Node?.NodePath}'" : null;
                return result;
            }
            bool modified = false;
            try
            {
                result.Value = ReadAttribute(instance, session, context, node, specifier.Attribute, maxAge, out modified);
            }
            catch (DeviceException ex)
            {
                result.StatusCode = StatusCode.BadCommunicationError;
                result.ErrorInfo = returnInnerErrorInfo ? ex.Message : null;
                return result;
            }
            result.StatusCode = result.Value == null ? StatusCode.BadAttributeIdInvalid : modified ? StatusCode.Modified : StatusCode.Good;
            return result;
        }

        /// <summary>The value of one attribute of a node; null when the node has no such attribute.</summary>
        private static DataValue ReadAttribute(PackageInstance instance, Session session, EditContextReference context, PackageNode node, AttributeType attribute, uint maxAge, out bool modified)
        {
            modified = false;
            switch (attribute)
            {
                case AttributeType.Value:
                    if (node.Kind == NodeKind.Menu)
                    {
                        return new StringValue(node.Layout);
                    }
                    return node.Kind == NodeKind.Variable ? new DataValue(instance.GetValue(session, context, node, maxAge, out modified)) : null;
                case AttributeType.Label:
                    return new StringValue(node.Label);
                case AttributeType.Description:
                    return new StringValue(node.Help);
                case AttributeType.Unit:
                case AttributeType.UnitRelationItem:
                    return node.Unit == null ? null : new DataValue(new EUInfo() { UnitId = node.UnitCode, DisplayName = new LocalizedText(node.Unit) });
                case AttributeType.Enumeration:
                case AttributeType.EnumeratorValues:
                    return node.Enumeration.Count == 0 ? null : new ArrayValue<DataValue>(new uDTMList<DataValue>(node.Enumeration.Select(entry => new EnumValue(new EnumerationEntry() { Index = entry.Key, Label = new LocalizedText(entry.Value) }))));
                default:
                    return node.Minimum == null && node.Maximum == null ? null : new ArrayValue<DataValue>(new uDTMList<DataValue>() { new DataValue(RangeOf(node)) });
            }
        }

        /// <summary>The range of a variable in the type that fits it.</summary>
        private static object RangeOf(PackageNode node)
        {
            if (node.Type.StartsWith("Unsigned"))
            {
                return new Range<ulong>() { MinValue = new DataValue<ulong>(ulong.Parse(node.Minimum ?? "0", CultureInfo.InvariantCulture)), MaxValue = new DataValue<ulong>(ulong.Parse(node.Maximum ?? ulong.MaxValue.ToString(), CultureInfo.InvariantCulture)) };
            }
            if (node.Type.StartsWith("Integer"))
            {
                return new Range<long>() { MinValue = new DataValue<long>(long.Parse(node.Minimum ?? long.MinValue.ToString(), CultureInfo.InvariantCulture)), MaxValue = new DataValue<long>(long.Parse(node.Maximum ?? long.MaxValue.ToString(), CultureInfo.InvariantCulture)) };
            }
            return new Range<double>() { MinValue = new DataValue<double>(double.Parse(node.Minimum ?? "-Infinity", CultureInfo.InvariantCulture)), MaxValue = new DataValue<double>(double.Parse(node.Maximum ?? "Infinity", CultureInfo.InvariantCulture)) };
        }

        /// <summary>Writes one variable; a failure is told in the result.</summary>
        private static WriteResult Write(PackageInstance instance, Session session, EditContextReference context, NodeSpecifier specifier, object value, bool returnInnerErrorInfo)
        {
            var result = new WriteResult() { Node = specifier };
            if (specifier?.NodePath == null || !instance.Package.Nodes.TryGetValue(specifier.NodePath, out PackageNode node) || node.Kind != NodeKind.Variable)
            {
                result.StatusCode = StatusCode.BadNodeIdUnknown;
                return result;
            }
            CheckLock(instance, session, node.Path);
            object converted;
            try
            {
                converted = node.Convert(value);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is NullReferenceException)
            {
                result.StatusCode = StatusCode.BadTypeMismatch;
                result.ErrorInfo = returnInnerErrorInfo ? ex.Message : null;
                return result;
            }
            if (node.IsOutOfRange(converted))
            {
                result.StatusCode = StatusCode.BadOutOfRange;
                result.ErrorInfo = returnInnerErrorInfo ? $"{converted} is outside {node.Minimum}..{node.Maximum}" : null;
                return result;
            }
            try
            {
                instance.SetValue(session, context, node, converted);
                result.StatusCode = StatusCode.Good;
            }
            catch (DeviceException ex)
            {
                result.StatusCode = StatusCode.BadCommunicationError;
                result.ErrorInfo = returnInnerErrorInfo ? ex.Message : null;
            }
            return result;
        }

        /// <summary>Throws the fault when another session holds the node's lock.</summary>
        private static void CheckLock(PackageInstance instance, Session session, string path)
        {
            lock (instance.Locks)
            {
                if (instance.Locks.TryGetValue(path, out Guid holder) && holder != session.Id)
                {
                    throw new FaultException<FdiAlreadyLockedException>(new FdiAlreadyLockedException($"'{path}' is locked by another session"), "Locked");
                }
            }
        }

        /// <summary>The path of a known node; throws the host fault for an unknown one.</summary>
        private static string KnownNode(PackageInstance instance, NodeSpecifier node)
        {
            if (node?.NodePath == null || !instance.Package.Nodes.ContainsKey(node.NodePath))
            {
                throw new FaultException<uFdiDtmHostException>(new uFdiDtmHostException($"Unknown node '{node?.NodePath}'"), "Unknown node");
            }
            return node.NodePath;
        }

        /// <summary>Takes a node out of edit mode; throws the host fault when it is not in it.</summary>
        private object LeaveEditMode(Guid sessionId, string instanceId, NodeSpecifier node)
        {
            PackageInstance instance = GetInstance(sessionId, instanceId, out Session session);
            string path = KnownNode(instance, node);
            lock (instance.EditModes)
            {
                if (!instance.EditModes.TryGetValue(path, out Guid editor) || editor != sessionId)
                {
                    throw new FaultException<uFdiDtmHostException>(new uFdiDtmHostException($"'{path}' is not in edit mode"), "Not in edit mode");
                }
                instance.EditModes.Remove(path);
            }
            return null;
        }

        /// <summary>Asks the user to confirm an upload or download; <paramref name="work"/> runs when accepted.</summary>
        private static void Confirm(PackageInstance instance, Session session, bool isUpload, string message, Action work)
        {
            Guid transactionId = Guid.NewGuid();
            instance.AddPendingWork(new PendingWork(session, transactionId, transactionId, answer =>
            {
                if (((DialogResponse)answer).Accepted)
                {
                    work();
                }
            }));
            session.DeviceCallback.OnHandleUpDownloadDialogRequestCallback(transactionId, new DialogRequest() { IsUpload = isUpload, Message = message });
        }

        /// <summary>Finds a package instance; null when unknown.</summary>
        private PackageInstance FindInstance(string instanceId)
        {
            lock (_Instances)
            {
                return instanceId != null && _Instances.TryGetValue(instanceId, out PackageInstance instance) ? instance : null;
            }
        }

        /// <summary>Builds the transaction of a direct-access request.</summary>
        private static CSTransactionRequest ParseTransfer(string sendData)
        {
            string[] parts = sendData.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (parts[0].ToUpperInvariant())
                {
                    case "DPV1R": return new CSDpv1ReadRequest() { Slot = int.Parse(parts[1]), Index = int.Parse(parts[2]) };
                    case "DPV1W": return new CSDpv1WriteRequest() { Slot = int.Parse(parts[1]), Index = int.Parse(parts[2]), CommunicationData = FromHex(parts[3]) };
                    case "HART": return new CSHartTransactionRequest() { CommandNumber = int.Parse(parts[1]), CommunicationData = parts.Length > 2 ? FromHex(parts[2]) : new byte[0] };
                    case "FFR": return new CSFFH1FmsReadRequest() { Index = uint.Parse(parts[1]), SubIndex = uint.Parse(parts[2]) };
                    case "FFW": return new CSFFH1FmsWriteRequest() { Index = uint.Parse(parts[1]), SubIndex = uint.Parse(parts[2]), CommunicationData = FromHex(parts[3]) };
                    case "GETOD": return new CSFFH1FmsGetOdRequest() { AccessSpecificationOd = new CSFFH1AccessSpecificationOd() { Index = uint.Parse(parts[1]) }, StartFlag = true };
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is OverflowException)
            {
            }
            throw new FaultException<uFdiDtmHostException>(new uFdiDtmHostException($"Request '{sendData}' not understood"), "Request not understood");
        }

        /// <summary>The data of a device answer as hex text.</summary>
        private static string ToText(CSTransactionResponse response)
        {
            byte[] data = (response as CSDpv1ReadResponse)?.CommunicationData ?? (response as CSHartTransactionResponse)?.CommunicationData
                ?? (response as CSFFH1FmsReadResponse)?.CommunicationData ?? (response as CSFFH1FmsGetOdResponse)?.CommunicationData ?? new byte[0];
            return BitConverter.ToString(data).Replace("-", string.Empty);
        }

        /// <summary>Bytes of hex text.</summary>
        private static byte[] FromHex(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(index => Convert.ToByte(hex.Substring(index * 2, 2), 16)).ToArray();
        }

        /// <summary>Folder of the package repository: the one given when it exists, else the server's.</summary>
        private string RepositoryFolder(string pkgRepositoryPath)
        {
            return !string.IsNullOrEmpty(pkgRepositoryPath) && Directory.Exists(pkgRepositoryPath) ? pkgRepositoryPath : _PackageFolder;
        }

        /// <summary>Reads a package file; throws the fault for an unknown package.</summary>
        private DevicePackage LoadPackage(string packageId, string pkgRepositoryPath)
        {
            string file = packageId == null ? null : Path.Combine(RepositoryFolder(pkgRepositoryPath), packageId + ".xml");
            if (file == null || !File.Exists(file))
            {
                throw new FaultException<InvalidInstanceIdException>(new InvalidInstanceIdException($"Unknown package '{packageId}'"), $"Unknown package '{packageId}'");
            }
            return DevicePackage.Load(file);
        }

        /// <summary>The catalog entry of a package.</summary>
        private static CatalogItem ToCatalogItem(DevicePackage package)
        {
            return new CatalogItem() { PackageId = package.Id, DeviceModel = package.Model, ManufacturerName = package.Manufacturer, Version = package.Version };
        }

        /// <summary>
        /// Drops sessions silent for three keep-alive intervals, and stops the server when it has
        /// had no session for a second (30 seconds after its start), so that a client connecting
        /// just as the last one leaves keeps it.
        /// </summary>
        private void DropExpiredSessions()
        {
            List<Guid> expired;
            lock (_Sessions)
            {
                expired = _Sessions.Values.Where(session => session.ActiveSignalInterval > 0 && DateTime.UtcNow - session.LastSignal > TimeSpan.FromMilliseconds(3 * session.ActiveSignalInterval)).Select(session => session.Id).ToList();
            }
            expired.ForEach(EndSession);
            lock (_Sessions)
            {
                if (_Sessions.Count == 0 && DateTime.UtcNow - _EmptySince > TimeSpan.FromSeconds(1))
                {
                    Stop();
                }
            }
        }

        /// <summary>Ends a session; the server stops soon after its last session.</summary>
        private void EndSession(Guid sessionId)
        {
            lock (_Sessions)
            {
                _Sessions.Remove(sessionId);
                Console.WriteLine($"uFdiDtm.Host: session {sessionId} ended");
                if (_Sessions.Count == 0)
                {
                    _EmptySince = DateTime.UtcNow;
                }
            }
        }

        #endregion
    }
}
