using System.Runtime.Serialization;
using uFDI.Infrastructure.Datatypes;
using uFDI.Infrastructure.DeviceAccess;

namespace uDTMBase.Common
{
    /// <summary>
    /// The values of one subscription that changed, as the business object hands them to the UI.
    /// </summary>
    [DataContract]
    public class DataChangeNotifications
    {
        /// <summary>The subscription.</summary>
        [DataMember]
        public SubscriptionId SubscriptionId { get; set; }

        /// <summary>The changed values.</summary>
        [DataMember]
        public uDTMList<ChangeNotificationData> Values { get; set; }
    }

    /// <summary>
    /// A warning of the FDI server for the user, as the business object hands it to the UI.
    /// </summary>
    [DataContract]
    public class WarningMessageDialogData
    {
        /// <summary>The warning.</summary>
        [DataMember]
        public string MessageText { get; set; }

        /// <summary>Its details.</summary>
        [DataMember]
        public string Details { get; set; }
    }
}
