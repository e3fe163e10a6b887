/*
 * Drives a full FDI service session against an in-memory PROFIBUS device. The session runs through
 * connecting, loading the DemoPA package instance, enabling communication, browsing, reading,
 * writing through an edit context, subscribing, uploading, invoking an action, locking, direct
 * access and templates, then tears down in the reverse order. Every call uses a Begin/End pair
 * with no callback, so each End waits for its operation and the steps run strictly in sequence.
 * Three event handlers answer the server's dialog and action requests with yes and report data
 * changes. They share instanceId and two wait handles with Main, and Main waits on those handles
 * after the steps that should raise events.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using uDTM.Common;
using uFDI.Infrastructure.Datatypes;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DataContracts.UpDownload;
using uFdiDtm.DeviceBO;
using uFdiDtm.DeviceBO.Interfaces;

namespace FdiService
{
    /// <summary>
    /// Example of the FDI service client (uFdiDtm.DeviceBO): starts the stand-in FDI server, loads
    /// the DemoPA package, and works with the stand-in PROFIBUS device through the frame's channel.
    /// </summary>
    internal static class Program
    {
        /// <summary>Runs the example.</summary>
        private static int Main()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The log4net configuration is expected next to the executable, in the same base
            // directory as the log.
            ILogger log = new Logger("FdiService", folder, Path.Combine(folder, "FdiService.log4net.config"));
            var device = CreateDevice();
            // All device traffic from the service goes through this channel. It passes PROFIBUS
            // DPV1 reads and writes to the device created above.
            var channel = new FdtFrame.FrameOnlineCommunication(device);

            var fdiDtmService = new uFdiDtmService(log);
            // The returned service is used below without a null check. The printed line only
            // reports whether the connection succeeded.
            IFdiService service = fdiDtmService.Initialize(channel);
            Console.WriteLine($"Connected to the FDI server: {service != null}");
            // The dialog handler captures this variable and reads it when an event fires. It stays
            // null until the package instance is loaded at 188, so a dialog request before then
            // would be answered with a null instance id.
            string instanceId = null;
            // A ManualResetEvent stays set after the first data change. The AutoResetEvent resets
            // after each successful wait, so every WaitOne on it consumes one answered request.
            var changed = new ManualResetEvent(false);
            var answered = new AutoResetEvent(false);
            service.OnHandleUpDownloadDialogRequest += (transactionId, request) =>
            {
                Console.WriteLine($"  dialog request: {request.Message} -> yes");
                service.SendUpDownloadDialogResponse(instanceId, transactionId, new DialogResponse() { Accepted = true });
                answered.Set();
            };
            service.OnHandleActionRequest += (sender, request) =>
            {
                Console.WriteLine($"  action request '{request.Label}': {request.Message} -> yes");
                // Unlike the dialog handler, this handler takes the instance and transaction ids
                // from the request itself, so it does not depend on instanceId being set.
                service.SendActionResponse(request.InstanceId, request.TransactionId, new ActionResponseInfo() { Accepted = true });
                answered.Set();
            };
            service.DataChanged += (subscriptionId, values) =>
            {
                foreach (ChangeNotificationData value in values)
                {
                    Console.WriteLine($"  data change (subscription {subscriptionId.Id}): {value.Node.NodePath} = {value.Value.Value}");
                }
                changed.Set();
            };

            Console.WriteLine("Catalog:");
            foreach (var item in service.GetCatalogs(null))
            {
                Console.WriteLine($"  {item.PackageId}: {item.ManufacturerName} {item.DeviceModel} {item.Version}");
            }

            // Begin is called with no callback and no state, and End waits for the result, so the
            // load finishes before instanceId is taken from it.
            PackageInstanceInfo instance = service.EndLoadPackageInstance(service.BeginLoadPackageInstance(new LoadPackageInfo() { PackageId = "DemoPA" }, null, null));
            instanceId = instance.InstanceId;
            Console.WriteLine($"Package instance {instance.InstanceId} loaded, licence {instance.LicenseType}, root menus {string.Join(", ", instance.EntryPoints.Select(entry => entry.RootMenuPath))}");
            Console.WriteLine($"Communication enabled: {service.EndEnbleCommunication(service.BeginEnableCommunication(instanceId, null, null))}");
            Console.WriteLine($"Device type: {service.EndValidateDeviceType(service.BeginValidateDeviceType(instanceId, null, null))}");

            Console.WriteLine("Browse /device_root_menu:");
            // Browsing uses the online parameter context. The true flag in the NodeSpecifier
            // matches the online context, the same way the helper Read passes its online argument.
            foreach (BrowseResult child in service.EndBrowse(service.BeginBrowse(instanceId, EditContextReference.OnlineParameters, new NodeSpecifier("/device_root_menu", true), null, null)))
            {
                Console.WriteLine($"  {child.NodeClass} {child.Node.NodePath} '{child.Label}'");
            }

            Console.WriteLine("Read online (through the device):");
            Print(Read(service, instanceId, EditContextReference.OnlineParameters, true, "/device_root_menu/pv", "/device_root_menu/mode", "/device_root_menu/tag"));
            // These reads ask for the Unit and Enumeration attributes instead of the Value, and
            // Print formats them through its EUInfo and enumeration-list branches.
            Print(service.EndRead(service.BeginRead(instanceId, EditContextReference.OnlineParameters, new uDTMList<ReadSpecifier>()
            {
                new ReadSpecifier(new NodeSpecifier("/device_root_menu/pv", true), AttributeType.Unit),
                new ReadSpecifier(new NodeSpecifier("/device_root_menu/mode", true), AttributeType.Enumeration)
            }, true, 0, null, null)));
            Console.WriteLine("Read offline (data set):");
            Print(Read(service, instanceId, EditContextReference.OfflineParameters, false, "/device_root_menu/pv", "/device_root_menu/tag"));

            Console.WriteLine("Edit context on the device: write tag and mode, commit:");
            // Writes made in the new edit context stay there until the commit at 217. The read at
            // 216 sees the written tag before it is committed.
            EditContextReference editContext = service.EndCreateEditContext(service.BeginCreateEditContext(instanceId, EditContextReference.OnlineParameters, null, null));
            Print(service.EndWrite(service.BeginWrite(instanceId, editContext, new uDTMList<WriteSpecifier>()
            {
                new WriteSpecifier(new NodeSpecifier("/device_root_menu/tag", true), new DataValue("FT-200")),
                new WriteSpecifier(new NodeSpecifier("/device_root_menu/mode", true), new DataValue(16))
            }, true, null, null)));
            Print(Read(service, instanceId, editContext, true, "/device_root_menu/tag"));
            CommitResult commit = service.EndCommitEditContext(service.BeginCommitEditContext(instanceId, editContext, true, null, null));
            Console.WriteLine($"  commit: {commit.StatusCode}, {commit.WriteResults.Count} values written");
            // The context is closed only after the commit. Closing it first would leave nothing to
            // commit.
            service.EndCloseEditContext(service.BeginCloseEditContext(instanceId, editContext, null, null));
            // Slot 1, index 12 is the tag record that CreateDevice filled with 16 space-padded
            // ASCII bytes. Trim drops that padding, and the returned error byte is ignored here.
            device.Read(1, 12, out byte[] tagRecord);
            Console.WriteLine($"  tag in the device now: '{Encoding.ASCII.GetString(tagRecord).Trim()}'");

            Console.WriteLine("Subscribe to the offline tag, then write it:");
            SubscriptionData subscription = service.EndCreateSubscription(service.BeginCreateSubscription(instanceId, EditContextReference.OfflineParameters, 500, null, null));
            // The request subscribes a single item, so the result list has one entry at index 0.
            var subscribed = service.EndSubscribe(service.BeginSubscribe(instanceId, subscription.SubscriptionId, new uDTMList<MonitoredItemSpecifier>() { new MonitoredItemSpecifier(new NodeSpecifier("/device_root_menu/tag", false)) }, true, null, null));
            Console.WriteLine($"  subscribed: {subscribed[0].StatusCode}");
            Print(service.EndWrite(service.BeginWrite(instanceId, EditContextReference.OfflineParameters, new uDTMList<WriteSpecifier>() { new WriteSpecifier(new NodeSpecifier("/device_root_menu/tag", false), new DataValue("FT-300")) }, true, null, null)));
            // The offline write of the tag at 227 should raise DataChanged, which sets the event.
            // WaitOne prints false instead of throwing if nothing arrives within 5000 ms.
            Console.WriteLine($"  change received: {changed.WaitOne(5000)}");
            service.EndDeleteSubscription(service.BeginDeleteSubscription(instanceId, subscription.SubscriptionId, null, null));

            Console.WriteLine("Upload (device to data set):");
            UploadResult upload = service.EndUpload(service.BeginUpload(instanceId, EditContextReference.OfflineParameters, null, null));
            // This waits for one signal from either request handler, which the AutoResetEvent then
            // consumes, leaving it reset for the action at 238.
            Console.WriteLine($"  upload: {upload.StatusCode}, {upload.ParameterCount} parameters read; answered: {answered.WaitOne(5000)}");
            Print(Read(service, instanceId, EditContextReference.OfflineParameters, false, "/device_root_menu/tag", "/device_root_menu/totalizer"));

            Console.WriteLine("Invoke action /methods/reset_totalizer on the device:");
            // A new Guid is generated for every invocation, so each action call carries its own
            // id.
            DataValue actionResult = service.EndInvokeAction(service.BeginInvokeAction(instanceId, EditContextReference.OnlineParameters, Guid.NewGuid(), new NodeSpecifier("/methods/reset_totalizer", true), null, null));
            Console.WriteLine($"  action result: {actionResult.Value}; answered: {answered.WaitOne(5000)}");
            Print(Read(service, instanceId, EditContextReference.OnlineParameters, true, "/device_root_menu/totalizer"));

            Console.WriteLine("Lock, edit mode, direct access:");
            var tag = new NodeSpecifier("/device_root_menu/tag", true);
            // The lock and edit mode are entered and left in nested order: lock, enter edit mode,
            // exit edit mode, unlock.
            service.EndInitLock(service.BeginInitLock(instanceId, tag, "example", null, null));
            service.EndEnterEditMode(service.BeginEnterEditMode(instanceId, tag, "example", null, null));
            service.EndExitEditMode(service.BeginExitEditMode(instanceId, tag, null, null));
            service.EndExitLock(service.BeginExitLock(instanceId, tag, null, null));
            service.EndInitDirectAccess(service.BeginInitDirectAccess(instanceId, "example", null, null));
            // Transfer is called only between InitDirectAccess and ExitDirectAccess, and it sends
            // its command as plain text.
            Console.WriteLine($"  transfer 'DPV1R 1 10': {service.EndTransfer(service.BeginTransfer(instanceId, "DPV1R 1 10", null, null))}");
            service.EndExitDirectAccess(service.BeginExitDirectAccess(instanceId, true, null, null));

            Console.WriteLine("Templates and parameters:");
            foreach (Template template in service.EndGetListOfTemplates(service.BeginGetListOfTemplates(instanceId, null, null)))
            {
                Console.WriteLine($"  template {template.Name} ({template.ValueCount} values)");
            }
            // The Factory template is applied before the offline parameters are listed, so the
            // listing shows the values as they are after the template.
            service.EndApplyValuesOfTemplate(service.BeginApplyValuesOfTemplate(instanceId, "Factory", null, null));
            foreach (FdiParameter parameter in service.EndGetParameters(service.BeginGetParameters(instanceId, EditContextReference.OfflineParameters, ParameterFilter.All, null, null)))
            {
                Console.WriteLine($"  {parameter.NodePath} = {parameter.Value.Value}");
            }

            // Teardown reverses the setup. Communication is disabled, then the instance is
            // unloaded, then the service is uninitialized and disposed.
            Console.WriteLine($"Communication disabled: {service.EndDisableCommunication(service.BeginDisableCommunication(instanceId, DisableReason.UserRequest, null, null))}");
            service.EndUnloadPackageInstance(service.BeginUnloadPackageInstance(instanceId, null, null));
            Console.WriteLine("Package instance unloaded");
            fdiDtmService.Uninitialize();
            fdiDtmService.Dispose();
            Console.WriteLine("Disconnected");
            return 0;
        }

        /// <summary>The stand-in device: a PA flow transmitter with its records.</summary>
        private static ProfibusDevice.ProfibusDevice CreateDevice()
        {
            var device = new ProfibusDevice.ProfibusDevice();
            device.AddRecord(0, 1, new byte[] { 0xA1, 0x12 });
            // BitConverter.GetBytes gives the float's bytes in host order, so on a little-endian
            // host Reverse puts them in big-endian order. One extra byte is then appended after
            // the four.
            device.AddRecord(1, 10, BitConverter.GetBytes(12.5f).Reverse().Concat(new byte[] { 0x80 }).ToArray());
            device.AddRecord(1, 11, new byte[] { 0x08 });
            device.AddRecord(1, 12, Encoding.ASCII.GetBytes("FT-101".PadRight(16)));
            device.AddRecord(1, 13, BitConverter.GetBytes(1234.5f).Reverse().ToArray());
            return device;
        }

        /// <summary>Reads the values of nodes in an edit context.</summary>
        private static uDTMList<ReadResult> Read(IFdiService service, string instanceId, EditContextReference editContext, bool online, params string[] paths)
        {
            // Every path gets the Value attribute and the same online flag. The flag has to match
            // the context passed in, either OnlineParameters or an online edit context with true,
            // or OfflineParameters with false.
            var specifiers = new uDTMList<ReadSpecifier>(paths.Select(path => new ReadSpecifier(new NodeSpecifier(path, online), AttributeType.Value)));
            return service.EndRead(service.BeginRead(instanceId, editContext, specifiers, true, 0, null, null));
        }

        /// <summary>Prints read results.</summary>
        private static void Print(uDTMList<ReadResult> results)
        {
            foreach (ReadResult result in results)
            {
                // A result without a value gives null here, and Convert.ToString(null) prints as
                // an empty string.
                object value = result.Value?.Value;
                string text = value is EUInfo unit ? $"unit {unit.DisplayName.Text} ({unit.UnitId})"
                    : value is uDTMList<DataValue> list ? string.Join(", ", list.OfType<EnumValue>().Select(entry => $"{entry.Value.Index}={entry.Value.Label.Text}"))
                    : Convert.ToString(value);
                Console.WriteLine($"  {result.Node.NodePath}: {text} [{result.StatusCode}]");
            }
        }

        /// <summary>Prints write results.</summary>
        private static void Print(uDTMList<WriteResult> results)
        {
            foreach (WriteResult result in results)
            {
                Console.WriteLine($"  write {result.Node.NodePath}: {result.StatusCode}");
            }
        }
    }
}
