using System.Runtime.Serialization;
using uFDI.Infrastructure.Datatypes;

namespace uFDI.Infrastructure.DeviceAccess
{
    /// <summary>
    /// Called with the changed values of a subscription's monitored items.
    /// </summary>
    public delegate void DataChangeCallback(SubscriptionId subscriptionId, uDTMList<ChangeNotificationData> values);

    /// <summary>Identifies a subscription.</summary>
    [DataContract]
    public class SubscriptionId
    {
        /// <summary>Number of the subscription.</summary>
        [DataMember]
        public uint Id { get; set; }

        /// <summary>Equal when the numbers are.</summary>
        public override bool Equals(object obj)
        {
            return obj is SubscriptionId other && other.Id == Id;
        }

        /// <summary>Hash of the number.</summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }

    /// <summary>A created subscription.</summary>
    [DataContract]
    public class SubscriptionData
    {
        /// <summary>Its identifier.</summary>
        [DataMember]
        public SubscriptionId SubscriptionId { get; set; }

        /// <summary>Update rate granted, in milliseconds.</summary>
        [DataMember]
        public uint RevisedUpdateRate { get; set; }
    }

    /// <summary>Identifies a monitored item of a subscription.</summary>
    [DataContract]
    public class MonitoredItemId
    {
        /// <summary>Number of the item.</summary>
        [DataMember]
        public uint Id { get; set; }
    }

    /// <summary>A node to monitor.</summary>
    [DataContract]
    public class MonitoredItemSpecifier
    {
        /// <summary>Creates an empty specifier.</summary>
        public MonitoredItemSpecifier()
        {
        }

        /// <summary>Monitors <paramref name="node"/>.</summary>
        public MonitoredItemSpecifier(NodeSpecifier node)
        {
            Node = node;
        }

        /// <summary>The node.</summary>
        [DataMember]
        public NodeSpecifier Node { get; set; }
    }

    /// <summary>Result of adding one monitored item.</summary>
    [DataContract]
    public class SubscribeResult
    {
        /// <summary>The node.</summary>
        [DataMember]
        public NodeSpecifier Node { get; set; }

        /// <summary>The item created; null when it failed.</summary>
        [DataMember]
        public MonitoredItemId MonitoredItemId { get; set; }

        /// <summary>Result code.</summary>
        [DataMember]
        public StatusCode StatusCode { get; set; }
    }

    /// <summary>Result of removing one monitored item.</summary>
    [DataContract]
    public class UnsubscribeResult
    {
        /// <summary>The item.</summary>
        [DataMember]
        public MonitoredItemId MonitoredItemId { get; set; }

        /// <summary>Result code.</summary>
        [DataMember]
        public StatusCode StatusCode { get; set; }
    }

    /// <summary>A changed value of a monitored item.</summary>
    [DataContract]
    public class ChangeNotificationData
    {
        /// <summary>The item.</summary>
        [DataMember]
        public MonitoredItemId MonitoredItemId { get; set; }

        /// <summary>The node.</summary>
        [DataMember]
        public NodeSpecifier Node { get; set; }

        /// <summary>The new value.</summary>
        [DataMember]
        public DataValue Value { get; set; }
    }
}
