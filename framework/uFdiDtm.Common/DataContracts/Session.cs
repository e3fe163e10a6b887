using System;
using System.Runtime.Serialization;

namespace uFdiDtm.DataContracts
{
    /// <summary>
    /// Shows a warning message to the user.
    /// </summary>
    public delegate void WarningMessageDialog(string messageText, string details);

    /// <summary>FDT version of the frame the DTM runs in.</summary>
    public enum FdtVersion
    {
        /// <summary>FDT 1.0.</summary>
        Fdt_1_0,

        /// <summary>FDT 1.2.</summary>
        Fdt_1_2
    }

    /// <summary>Which data an edit context is based on.</summary>
    public enum EditContextType
    {
        /// <summary>The values in the device.</summary>
        OnlineParameters,

        /// <summary>The stored data set.</summary>
        OfflineParameters
    }

    /// <summary>
    /// Names an edit context: the two fixed contexts of the device (online) and the data set
    /// (offline), or one created by the server on top of them.
    /// </summary>
    [DataContract]
    public class EditContextReference
    {
        /// <summary>The values in the device.</summary>
        public static readonly EditContextReference OnlineParameters = new EditContextReference() { Id = new Guid("00000000-0000-0000-0000-000000000001"), EditContextType = EditContextType.OnlineParameters };

        /// <summary>The stored data set.</summary>
        public static readonly EditContextReference OfflineParameters = new EditContextReference() { Id = new Guid("00000000-0000-0000-0000-000000000002"), EditContextType = EditContextType.OfflineParameters };

        /// <summary>Identifier of the context.</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Which data the context is based on.</summary>
        [DataMember]
        public EditContextType EditContextType { get; set; }

        /// <summary>Equal when both name the same context.</summary>
        public static bool operator ==(EditContextReference left, EditContextReference right)
        {
            return ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));
        }

        /// <summary>Not equal when they name different contexts.</summary>
        public static bool operator !=(EditContextReference left, EditContextReference right)
        {
            return !(left == right);
        }

        /// <summary>Equal when the identifiers are.</summary>
        public override bool Equals(object obj)
        {
            return obj is EditContextReference other && other.Id == Id;
        }

        /// <summary>Hash of the identifier.</summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }

    /// <summary>The client that registers a session.</summary>
    [DataContract]
    public class ClientAppInfo
    {
        /// <summary>Describes the client.</summary>
        public ClientAppInfo(string hostName, string userName, string clientId, bool isRemote)
        {
            HostName = hostName;
            UserName = userName;
            ClientId = clientId;
            IsRemote = isRemote;
        }

        /// <summary>Host the client runs on.</summary>
        [DataMember]
        public string HostName { get; set; }

        /// <summary>User of the client.</summary>
        [DataMember]
        public string UserName { get; set; }

        /// <summary>Identifier of the client application.</summary>
        [DataMember]
        public string ClientId { get; set; }

        /// <summary>True when the client runs on another machine.</summary>
        [DataMember]
        public bool IsRemote { get; set; }
    }
}
