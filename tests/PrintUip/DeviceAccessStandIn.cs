// Stand-in for the FDI host's device access (Fdi.DeviceAccess.IDeviceAccess) in front of the
// stand-in PROFIBUS device: device model nodes read from a table, DPV1 transfers done on the device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Fdi.DeviceAccess;
using Fdi.Frame;

namespace Tests.PrintUip
{
    /// <summary>
    /// The host's device access over a stand-in PROFIBUS device.
    /// </summary>
    public class DeviceAccessStandIn : IDeviceAccess
    {
        private readonly ProfibusDevice.ProfibusDevice _Device;

        private readonly Dictionary<string, object> _Nodes;

        /// <summary>
        /// Creates the device access.
        /// </summary>
        public DeviceAccessStandIn(ProfibusDevice.ProfibusDevice device, Dictionary<string, object> nodes)
        {
            _Device = device;
            _Nodes = nodes;
        }

        /// <summary>Starts reading device model nodes.</summary>
        public IAsyncResult BeginRead(IList<string> nodeIds, AsyncCallback callback, object asyncState)
        {
            IList<object> values = nodeIds.Select(N => _Nodes.TryGetValue(N, out object value) ? value : null).ToList();
            return Complete(values, callback, asyncState);
        }

        /// <summary>Ends a read.</summary>
        public IList<object> EndRead(IAsyncResult asyncResult)
        {
            return ((Task<IList<object>>)asyncResult).Result;
        }

        /// <summary>Starts a DPV1 transfer on the device.</summary>
        public IAsyncResult BeginTransfer(TransferRequest request, AsyncCallback callback, object asyncState)
        {
            byte[] data = request.Data;
            byte error = request.IsWrite ? _Device.Write(request.Slot, request.Index, request.Data) : _Device.Read(request.Slot, request.Index, out data);
            var response = new TransferResponse { Data = data, ErrorCode = (error == ProfibusDevice.ProfibusDevice.Success) ? string.Empty : $"80{error:X2}00" };
            return Complete(response, callback, asyncState);
        }

        /// <summary>Ends a transfer.</summary>
        public TransferResponse EndTransfer(IAsyncResult asyncResult)
        {
            return ((Task<TransferResponse>)asyncResult).Result;
        }

        private static Task<T> Complete<T>(T result, AsyncCallback callback, object asyncState)
        {
            var completion = new TaskCompletionSource<T>(asyncState);
            completion.SetResult(result);
            callback?.Invoke(completion.Task);
            return completion.Task;
        }
    }

    /// <summary>
    /// The host's frame, keeping the messages shown.
    /// </summary>
    public class FrameStandIn : IFrame, IFrameUi
    {
        /// <summary>Gets the messages shown.</summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>Gets the frame's user interface services.</summary>
        public IFrameUi FrameUi
        {
            get { return this; }
        }

        /// <summary>Keeps the message.</summary>
        public void ShowMessageBox(string message)
        {
            Messages.Add(message);
        }
    }
}
