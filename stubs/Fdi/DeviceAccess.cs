// Stand-in for the FDI host's type library (namespace Fdi.DeviceAccess): the device access a
// user interface plug-in reads device nodes and sends PROFIBUS DPV1 requests through.
using System;
using System.Collections.Generic;

namespace Fdi.DeviceAccess
{
    /// <summary>
    /// Access to the device of a user interface plug-in, given by the FDI host at Init.
    /// </summary>
    public interface IDeviceAccess
    {
        /// <summary>
        /// Starts reading the values of the given device model nodes.
        /// </summary>
        IAsyncResult BeginRead(IList<string> nodeIds, AsyncCallback callback, object asyncState);

        /// <summary>
        /// Ends a read: one value per node, in the order asked, null where a node could not be read.
        /// </summary>
        IList<object> EndRead(IAsyncResult asyncResult);

        /// <summary>
        /// Starts a direct transfer to the device.
        /// </summary>
        IAsyncResult BeginTransfer(TransferRequest request, AsyncCallback callback, object asyncState);

        /// <summary>
        /// Ends a direct transfer with the device's answer.
        /// </summary>
        TransferResponse EndTransfer(IAsyncResult asyncResult);
    }

    /// <summary>
    /// A PROFIBUS DPV1 read or write of one slot and index.
    /// </summary>
    public class TransferRequest
    {
        /// <summary>
        /// Slot of the record.
        /// </summary>
        public byte Slot { get; set; }

        /// <summary>
        /// Index of the record.
        /// </summary>
        public byte Index { get; set; }

        /// <summary>
        /// True for a write, false for a read.
        /// </summary>
        public bool IsWrite { get; set; }

        /// <summary>
        /// Bytes to write, or the request bytes of a read.
        /// </summary>
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// The device's answer to a transfer.
    /// </summary>
    public class TransferResponse
    {
        /// <summary>
        /// Bytes read, or the bytes written back.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// The device's error code; empty when the transfer succeeded.
        /// </summary>
        public string ErrorCode { get; set; }
    }
}
