using System;
using System.Runtime.Serialization;

namespace uFdiDtm.DataContracts.UpDownload
{
    /// <summary>
    /// Asks the client to confirm an upload or download; the answer goes back with
    /// SendUpDownloadDialogResponse and the transaction id.
    /// </summary>
    public delegate void HandleUpDownloadDialogRequest(Guid transactionId, DialogRequest dialogRequest);

    /// <summary>The question of an upload or download.</summary>
    [DataContract]
    public class DialogRequest
    {
        /// <summary>True for an upload, false for a download.</summary>
        [DataMember]
        public bool IsUpload { get; set; }

        /// <summary>Text shown to the user.</summary>
        [DataMember]
        public string Message { get; set; }
    }

    /// <summary>The user's answer.</summary>
    [DataContract]
    public class DialogResponse
    {
        /// <summary>True when the user accepted.</summary>
        [DataMember]
        public bool Accepted { get; set; }
    }
}
