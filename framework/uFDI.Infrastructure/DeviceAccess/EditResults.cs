using System.Runtime.Serialization;
using uFDI.Infrastructure.Datatypes;

namespace uFDI.Infrastructure.DeviceAccess
{
    /// <summary>Why communication is disabled.</summary>
    public enum DisableReason
    {
        /// <summary>The user went offline.</summary>
        UserRequest,

        /// <summary>The connection to the device was lost.</summary>
        CommunicationLost
    }

    /// <summary>Which parameters GetParameters returns.</summary>
    public enum ParameterFilter
    {
        /// <summary>All device parameters.</summary>
        All,

        /// <summary>Only the parameters changed in the edit context.</summary>
        Modified
    }

    /// <summary>Result of committing an edit context.</summary>
    [DataContract]
    public class CommitResult
    {
        /// <summary>Result code; bad when any write failed.</summary>
        [DataMember]
        public StatusCode StatusCode { get; set; }

        /// <summary>Result of each value written.</summary>
        [DataMember]
        public uDTMList<WriteResult> WriteResults { get; set; }
    }

    /// <summary>Result of an upload (device to data set).</summary>
    [DataContract]
    public class UploadResult
    {
        /// <summary>Result code.</summary>
        [DataMember]
        public StatusCode StatusCode { get; set; }

        /// <summary>Number of parameters uploaded.</summary>
        [DataMember]
        public int ParameterCount { get; set; }
    }

    /// <summary>Result of a download (data set to device).</summary>
    [DataContract]
    public class DownloadResult
    {
        /// <summary>Result code.</summary>
        [DataMember]
        public StatusCode StatusCode { get; set; }

        /// <summary>Number of parameters downloaded.</summary>
        [DataMember]
        public int ParameterCount { get; set; }
    }

    /// <summary>A named set of parameter values of the package.</summary>
    [DataContract]
    public class Template
    {
        /// <summary>Name of the template.</summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>Number of values the template sets.</summary>
        [DataMember]
        public int ValueCount { get; set; }
    }

    /// <summary>A device parameter and its value.</summary>
    [DataContract]
    public class FdiParameter
    {
        /// <summary>Path of the parameter.</summary>
        [DataMember]
        public string NodePath { get; set; }

        /// <summary>Label of the parameter.</summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>Value of the parameter.</summary>
        [DataMember]
        public DataValue Value { get; set; }
    }

    /// <summary>Result of setting one parameter.</summary>
    [DataContract]
    public class SetParameterResult
    {
        /// <summary>Path of the parameter.</summary>
        [DataMember]
        public string NodePath { get; set; }

        /// <summary>Result code.</summary>
        [DataMember]
        public StatusCode StatusCode { get; set; }
    }
}
