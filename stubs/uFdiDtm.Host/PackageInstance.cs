// Stand-in for the FDI server uFdiDtm.Host.exe (part of it): a loaded package instance with its
// data set, edit contexts, subscriptions, locks and the device access through the client.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using uFDI.Infrastructure;
using uFDI.Infrastructure.Datatypes;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.Communication;
using uFdiDtm.DataContracts.Exceptions;

namespace uFdiDtm.Host
{
    /// <summary>
    /// A loaded instance of a device package. Offline values live in the data set; online values
    /// are read from and written to the device with DPV1 transactions that the client of the
    /// calling session relays to its frame.
    /// </summary>
    internal class PackageInstance
    {
        private readonly Dictionary<(int Slot, int Index), (byte[] Data, DateTime Time)> _Cache = new Dictionary<(int Slot, int Index), (byte[] Data, DateTime Time)>();
        private readonly List<PendingWork> _PendingWork = new List<PendingWork>();
        private uint _LastSubscriptionId;
        private uint _LastItemId;

        /// <summary>Creates the instance with the package's initial values.</summary>
        public PackageInstance(DevicePackage package)
        {
            Id = Guid.NewGuid().ToString();
            Package = package;
            foreach (PackageNode variable in package.Variables.Where(variable => variable.Value != null))
            {
                DataSet[variable.Path] = variable.Convert(variable.Value);
            }
        }

        /// <summary>Identifier of the instance.</summary>
        public string Id { get; }

        /// <summary>The package.</summary>
        public DevicePackage Package { get; }

        /// <summary>Offline values by node path.</summary>
        public Dictionary<string, object> DataSet { get; } = new Dictionary<string, object>();

        /// <summary>Created edit contexts by identifier.</summary>
        public Dictionary<Guid, EditContext> EditContexts { get; } = new Dictionary<Guid, EditContext>();

        /// <summary>Subscriptions by number.</summary>
        public Dictionary<uint, Subscription> Subscriptions { get; } = new Dictionary<uint, Subscription>();

        /// <summary>Locked nodes and the session holding each lock.</summary>
        public Dictionary<string, Guid> Locks { get; } = new Dictionary<string, Guid>();

        /// <summary>Nodes in edit mode and the session editing each.</summary>
        public Dictionary<string, Guid> EditModes { get; } = new Dictionary<string, Guid>();

        /// <summary>Session with direct access to the device; null when none.</summary>
        public Guid? DirectAccessSession { get; set; }

        /// <summary>True while communication with the device is enabled.</summary>
        public bool CommunicationEnabled { get; set; }

        /// <summary>Finds a node; throws the fault for an unknown one.</summary>
        public PackageNode GetNode(string path)
        {
            if (path == null || !Package.Nodes.TryGetValue(path, out PackageNode node))
            {
                throw new FaultException<FdiInvalidNodeException>(new FdiInvalidNodeException($"Unknown node '{path}'"), $"Unknown node '{path}'");
            }
            return node;
        }

        /// <summary>
        /// Gets a variable's value in an edit context; <paramref name="modified"/> tells whether it
        /// comes from a change of a created context.
        /// </summary>
        public object GetValue(Session session, EditContextReference context, PackageNode node, uint maxAge, out bool modified)
        {
            modified = false;
            if (context != null && EditContexts.TryGetValue(context.Id, out EditContext editContext))
            {
                lock (editContext)
                {
                    if (editContext.Changes.TryGetValue(node.Path, out object change))
                    {
                        modified = true;
                        return change;
                    }
                }
                return GetValue(session, editContext.Parent, node, maxAge, out bool parentModified);
            }
            CheckFixedContext(context);
            if (context?.EditContextType == EditContextType.OnlineParameters && node.Slot != null)
            {
                return node.Decode(ReadRecord(session, node.Slot.Value, node.Index, maxAge));
            }
            lock (DataSet)
            {
                return DataSet.TryGetValue(node.Path, out object value) ? value : null;
            }
        }

        /// <summary>
        /// Sets a variable's value in an edit context: a created context keeps it as a change, the
        /// online context writes it to the device, the offline context to the data set. An applied
        /// value is sent to the subscribers of the node.
        /// </summary>
        public void SetValue(Session session, EditContextReference context, PackageNode node, object value)
        {
            if (context != null && EditContexts.TryGetValue(context.Id, out EditContext editContext))
            {
                lock (editContext)
                {
                    editContext.Changes[node.Path] = value;
                }
                return;
            }
            CheckFixedContext(context);
            if (context?.EditContextType == EditContextType.OnlineParameters && node.Slot != null)
            {
                byte[] record = ReadRecord(session, node.Slot.Value, node.Index, 0);
                WriteRecord(session, node.Slot.Value, node.Index, node.Encode(record, value));
            }
            else
            {
                lock (DataSet)
                {
                    DataSet[node.Path] = value;
                }
            }
            Notify(node, value);
        }

        /// <summary>Creates a subscription of a session.</summary>
        public Subscription CreateSubscription(Session session, EditContextReference context)
        {
            lock (Subscriptions)
            {
                var subscription = new Subscription() { Id = ++_LastSubscriptionId, Session = session, Context = context };
                Subscriptions[subscription.Id] = subscription;
                return subscription;
            }
        }

        /// <summary>Finds a subscription; throws the fault for an unknown one.</summary>
        public Subscription GetSubscription(SubscriptionId subscriptionId)
        {
            lock (Subscriptions)
            {
                if (subscriptionId == null || !Subscriptions.TryGetValue(subscriptionId.Id, out Subscription subscription))
                {
                    throw new FaultException<FdiInvalidSubscriptionIdException>(new FdiInvalidSubscriptionIdException("Unknown subscription"), "Unknown subscription");
                }
                return subscription;
            }
        }

        /// <summary>Next number of a monitored item.</summary>
        public uint NextItemId()
        {
            lock (Subscriptions)
            {
                return ++_LastItemId;
            }
        }

        /// <summary>Keeps work that waits for an answer of the user.</summary>
        public void AddPendingWork(PendingWork work)
        {
            lock (_PendingWork)
            {
                _PendingWork.Add(work);
            }
        }

        /// <summary>
        /// Records the user's answer to the request <paramref name="transactionId"/>; a null answer
        /// (a cancel, also by the operation's id) drops the waiting work.
        /// </summary>
        public void Answer(Guid transactionId, object answer)
        {
            lock (_PendingWork)
            {
                PendingWork work = _PendingWork.FirstOrDefault(item => item.TransactionId == transactionId || item.CancelId == transactionId);
                if (work != null && answer == null)
                {
                    _PendingWork.Remove(work);
                }
                else if (work != null)
                {
                    work.Answer = answer;
                }
            }
        }

        /// <summary>
        /// Runs the session's work whose answer has come in. It runs within a later call of the
        /// session, where the session's client waits and can relay device transactions.
        /// </summary>
        public void RunAnsweredWork(Session session)
        {
            List<PendingWork> answered;
            lock (_PendingWork)
            {
                answered = _PendingWork.Where(item => item.Answer != null && item.Session.Id == session.Id).ToList();
                answered.ForEach(item => _PendingWork.Remove(item));
            }
            foreach (PendingWork work in answered)
            {
                try
                {
                    work.Work(work.Answer);
                }
                catch (DeviceException ex)
                {
                    Console.WriteLine($"uFdiDtm.Host: work after the user's answer failed: {ex.Message}");
                }
            }
        }

        /// <summary>Drops the values cached from the device.</summary>
        public void InvalidateCache()
        {
            lock (_Cache)
            {
                _Cache.Clear();
            }
        }

        /// <summary>
        /// Sends one transaction to the device through the session's client and returns its answer.
        /// </summary>
        public CSTransactionResponse Transact(Session session, CSTransactionRequest request)
        {
            if (!CommunicationEnabled)
            {
                throw new DeviceException("Communication with the device is not enabled");
            }
            request.Id = Guid.NewGuid().ToString();
            request.DeviceAddress = Package.DeviceAddress;
            var callback = session.DeviceCallback;
            List<CSTransactionResponse> responses = callback.EndTransaction(callback.BeginTransaction(Guid.NewGuid(), new List<CSTransactionRequest>() { request }, null, null));
            CSTransactionResponse response = responses?.FirstOrDefault();
            if (response == null)
            {
                throw new DeviceException("The device did not answer");
            }
            if (response.ErrorInformation != null)
            {
                throw new DeviceException($"{response.ErrorInformation.Error} {response.ErrorInformation.ErrorCode} {response.ErrorInformation.ErrorDescriptor}".Trim());
            }
            byte[] errorCode = (response as CSDpv1ReadResponse)?.ErrorCode ?? (response as CSDpv1WriteResponse)?.ErrorCode;
            if (errorCode != null && errorCode.Any(code => code != 0))
            {
                throw new DeviceException("DPV1 error " + BitConverter.ToString(errorCode));
            }
            return response;
        }

        /// <summary>Reads a record from the device, or from the cache when it is young enough.</summary>
        private byte[] ReadRecord(Session session, int slot, int index, uint maxAge)
        {
            lock (_Cache)
            {
                if (maxAge > 0 && _Cache.TryGetValue((slot, index), out var cached) && (DateTime.UtcNow - cached.Time).TotalMilliseconds <= maxAge)
                {
                    return cached.Data;
                }
            }
            var response = (CSDpv1ReadResponse)Transact(session, new CSDpv1ReadRequest() { Slot = slot, Index = index });
            lock (_Cache)
            {
                _Cache[(slot, index)] = (response.CommunicationData, DateTime.UtcNow);
            }
            return response.CommunicationData;
        }

        /// <summary>Writes a record to the device.</summary>
        private void WriteRecord(Session session, int slot, int index, byte[] data)
        {
            Transact(session, new CSDpv1WriteRequest() { Slot = slot, Index = index, CommunicationData = data });
            lock (_Cache)
            {
                _Cache[(slot, index)] = (data, DateTime.UtcNow);
            }
        }

        /// <summary>Sends a new value to the subscribers monitoring the node.</summary>
        private void Notify(PackageNode node, object value)
        {
            lock (Subscriptions)
            {
                foreach (Subscription subscription in Subscriptions.Values)
                {
                    var changes = new uDTMList<ChangeNotificationData>(subscription.Items.Where(item => item.Value.NodePath == node.Path)
                        .Select(item => new ChangeNotificationData() { MonitoredItemId = new MonitoredItemId() { Id = item.Key }, Node = item.Value, Value = new DataValue(value) }));
                    if (changes.Count > 0)
                    {
                        var callback = subscription.Session.DeviceCallback;
                        var subscriptionId = new SubscriptionId() { Id = subscription.Id };
                        Task.Run(() => callback?.OnDataChangeCallback(subscriptionId, changes));
                    }
                }
            }
        }

        /// <summary>Throws the fault for an edit context that is neither fixed nor created.</summary>
        private static void CheckFixedContext(EditContextReference context)
        {
            if (context != null && context != EditContextReference.OnlineParameters && context != EditContextReference.OfflineParameters)
            {
                throw new FaultException<FdiException>(new FdiException("Unknown edit context"), "Unknown edit context");
            }
        }
    }

    /// <summary>Work that waits for the user's answer to a request.</summary>
    internal class PendingWork
    {
        /// <summary>Creates the work.</summary>
        public PendingWork(Session session, Guid transactionId, Guid cancelId, Action<object> work)
        {
            Session = session;
            TransactionId = transactionId;
            CancelId = cancelId;
            Work = work;
        }

        /// <summary>Session that asked.</summary>
        public Session Session { get; }

        /// <summary>Identifier of the request to the user.</summary>
        public Guid TransactionId { get; }

        /// <summary>Identifier that cancels the work (the operation's).</summary>
        public Guid CancelId { get; }

        /// <summary>The work, given the answer.</summary>
        public Action<object> Work { get; }

        /// <summary>The answer; null while none came.</summary>
        public object Answer { get; set; }
    }

    /// <summary>An edit context created on top of another.</summary>
    internal class EditContext
    {
        /// <summary>The context it is based on.</summary>
        public EditContextReference Parent { get; set; }

        /// <summary>Changed values by node path.</summary>
        public Dictionary<string, object> Changes { get; } = new Dictionary<string, object>();
    }

    /// <summary>A subscription and its monitored nodes.</summary>
    internal class Subscription
    {
        /// <summary>Number of the subscription.</summary>
        public uint Id { get; set; }

        /// <summary>Session notified.</summary>
        public Session Session { get; set; }

        /// <summary>Edit context of the subscription.</summary>
        public EditContextReference Context { get; set; }

        /// <summary>Monitored nodes by item number.</summary>
        public Dictionary<uint, NodeSpecifier> Items { get; } = new Dictionary<uint, NodeSpecifier>();
    }

    /// <summary>A transaction with the device failed.</summary>
    internal class DeviceException : Exception
    {
        /// <summary>Creates the error.</summary>
        public DeviceException(string message)
            : base(message)
        {
        }
    }
}
