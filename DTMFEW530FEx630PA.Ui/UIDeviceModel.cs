/*
 * Loads the WPF view a device host asks for and passes host callbacks on to it. The view is an
 * about view, an I/O module configuration view, or a device host built from the package's menu
 * entry points. BeginLoadDeviceUI runs a delegate on a thread-pool thread, which builds the view
 * through the dispatcher of _ProgressBar. InitializeLogger must therefore run first, since it
 * creates both the logger and that progress bar. Later callbacks (data changes, action requests,
 * warnings, FDI responses) reach whichever view or lazily created UiDmsHandler exists at the time.
 * _MenuType, the root menu lists and the handler are shared across calls, and Dispose clears them.
 */
using DTMFEW530FEx630PA.Ui.View;
using DTMFEW530FEx630PA.Ui.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using uDTM.Common;
using uDTM.Common.DataContracts;
using uDTM.DataTypes;
using uFdiDtm.Common.Utility;
using uDTM.Core;
using uDTM.Core2;
using uDTMBase.Common;
using uDTMBase.DeviceDtm.DeviceModel;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.Common;
using uFDI.Infrastructure;
using uFdiDtm.DataContracts;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DataContracts.PackageInstanceManagement;
using uFdiDtm.DeviceUI.View;
using System.Xml.Serialization;
using uDTMBase;

namespace DTMFEW530FEx630PA.Ui
{
    public class UIDeviceModel : IUDeviceDtmUIModel, IDisposable
    {
        /// <summary>
        /// Host connector handed to every view and to the handler, and used by ShowMessageBox to
        /// show dialogs.
        /// </summary>
        private IUDtmUIConnector2 _DtmUIConnector;
        /// <summary>
        /// Set only by the device host branch of BeginLoadDeviceUI, so it stays null after an about
        /// or module load; most callbacks check it before use.
        /// </summary>
        private DeviceUiHost _DeviceUiHost;
        private ILogger _Log;
        private List<EntryPoint> _OnlineRootMenus;
        private List<EntryPoint> _OfflineRootMenus;
        /// <summary>
        /// Never shown. It only lends its Dispatcher, which belongs to the thread that ran
        /// InitializeLogger, so every view is created and updated on that thread.
        /// </summary>
        private ProgressBar _ProgressBar;
        /// <summary>
        /// Created on the first device host load and reused by later loads; disposed in Dispose.
        /// </summary>
        private UiDmsHandler _UiDmsHandler;
        /// <summary>
        /// Module configuration text, which can arrive before the module view exists.
        /// </summary>
        private string _PAIOConfig;
        private PAIOModleView _PAIOModuleView;

        /// <summary>
        /// The setter stores the text and reinitializes an existing module view at once. Without a
        /// view, the stored value is applied when BeginLoadDeviceUI creates one.
        /// </summary>
        public string PAIOConfig
        {
            get { return _PAIOConfig; }
            set
            {
                _PAIOConfig = value;
                _PAIOModuleView?.InitializeView(value);
            }
        }
        public DeviceUiHost DeviceUiHost
        {
            get { return _DeviceUiHost; }
        }

        /// <summary>
        /// Menu of the most recent BeginLoadDeviceUI call, empty before any load;
        /// DisableUserInterface uses it to skip offline and module views.
        /// </summary>
        private string _MenuType = string.Empty;
        /// <summary>
        /// Only stores the connector and creates empty menu lists. _Log stays null until
        /// InitializeLogger, and most members log at once, so that method must be called first.
        /// </summary>
        public UIDeviceModel(IUDtmUIConnector2 dtmUIConnector)
        {
            _DtmUIConnector = dtmUIConnector;
            _OfflineRootMenus = new List<EntryPoint>();
            _OnlineRootMenus = new List<EntryPoint>();
        }

        /// <summary>
        /// Splits entry points into the online and offline root menu lists. With menu "Maintenance"
        /// only /maintenance_root_menu is kept, in the online list. Otherwise maintenance is
        /// dropped, legacy menus are dropped when their newer counterparts exist, and IsOnline
        /// sorts the rest. Example, menu "Online" with [/root_menu, /device_root_menu,
        /// /offline_root_menu]: the swap gives [/device_root_menu, /root_menu, /offline_root_menu],
        /// /root_menu is dropped because /device_root_menu exists, online gets /device_root_menu
        /// and offline gets /offline_root_menu. An exception is logged, and the lists keep what was
        /// added so far.
        /// </summary>
        public void AddDeviceRootMenuList(IEnumerable<EntryPoint> rootMenulist, string menu)
        {            
            _Log.Info("UIDeviceModel (+) AddDeviceRootMenuList");
            try
            {
                // Null or empty input returns before the lists are cleared, so menus from an
                // earlier call stay in place.
                if (rootMenulist == null)
                {
                    _Log.Error("AddDeviceRootMenuList - return");
                    return;
                }

                List<EntryPoint> epList = new List<EntryPoint>();
                var entryPoints = rootMenulist.ToArray();
                // Swaps the first two entry points and keeps the rest in order; a single entry
                // point stays as it is.
                if (entryPoints.Length > 1)
                {
                    var item = entryPoints[1];
                    entryPoints[1] = entryPoints[0];
                    entryPoints[0] = item;
                }
                epList.AddRange(entryPoints.ToList());

                if (epList == null || epList.Count == 0)
                {
                    _Log.Error("AddDeviceRootMenuList is null/count is zero - return");
                    return;
                }

                // The lists are filled anew for each load (a host keeps its own copy), so menus of
                // an earlier load are neither repeated nor mixed in. The loop iterates a copy.
                _OnlineRootMenus.Clear();
                _OfflineRootMenus.Clear();
                foreach (EntryPoint ep in epList.ToList())
                {
                    if (ep != null)
                    {
                        // Any other menu value, including the offline group, takes the else
                        // branch.
                        if (menu == "Maintenance")
                        {
                            if (ep.RootMenuPath.Equals("/maintenance_root_menu"))
                            {
                                _OnlineRootMenus.Add(ep);
                            }
                        }
                       
                        else
                        {
                            if (ep.RootMenuPath.Equals("/maintenance_root_menu"))
                                continue;
                            // The presence checks query the original sequence, not the swapped
                            // array; they depend only on which paths exist, not on their order.
                            if (ep.RootMenuPath.Equals("/Legacy_root_menu") || ep.RootMenuPath.Equals("/root_menu"))
                            {
                                var rootMenuInfo = rootMenulist.Where(rm => (rm.RootMenuPath.Equals("/process_variables_root_menu") ||
                                rm.RootMenuPath.Equals("/diagnostic_root_menu") || rm.RootMenuPath.Equals("/device_root_menu")));
                                if (rootMenuInfo != null && rootMenuInfo.Count() > 0)
                                    continue;
                            }
                            if (ep.RootMenuPath.Equals("/Legacy_offline_root_menu"))
                            {
                                var rootMenuInfo = rootMenulist.Where(rm => (rm.RootMenuPath.Equals("/offline_root_menu")));
                                if (rootMenuInfo != null && rootMenuInfo.Count() > 0)
                                    continue;
                            }
                            // Anything not recognised as an offline path lands in the online list.
                            if (IsOnline(ep))
                            {
                                _OnlineRootMenus.Add(ep);
                            }
                            else
                            {
                                _OfflineRootMenus.Add(ep);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _Log.Exception($"UIDeviceModel :: AddDeviceRootMenuList: Exception Occured {e.Message}", e);
                _Log.Error(e.Message);
            }
            _Log.Info("UIDeviceModel (-) AddDeviceRootMenuList");
        }

        /// <summary>
        /// Enables or disables the loaded view on its dispatcher, preferring the device host over
        /// the module view. retVal is set to true before the work is queued. The action runs later,
        /// so the result does not report whether the view changed, and an exception inside the
        /// action is not caught here. With an offline menu loaded, the device host is left
        /// unchanged.
        /// </summary>
        public bool DisableUserInterface(bool value)
        {
            bool retVal = false;
            try
            {
                retVal = true;
                if (_DeviceUiHost != null)
                {
                    _DeviceUiHost.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                     {
                         if (!_MenuType.Equals(MenuGroup.OfflineMenuGroup.ToString()))
                         {
                             // In this one process the host is not disabled as a whole: both
                             // popups span two rows, Cancel is enabled, Apply and Revert are
                             // disabled, only the network list follows value and both popups are
                             // disabled. Any other process enables or disables the whole host.
                             if (GetProcessName().Equals("afwworkplaceapplication"))
                             {
                                 _DeviceUiHost.popup.SetValue(Grid.RowSpanProperty, 2);
                                 _DeviceUiHost.methodPopup.SetValue(Grid.RowSpanProperty, 2);
                                 _DeviceUiHost.OnCancelEnabled.IsEnabled = true;
                                 _DeviceUiHost.OnApplyButtonEnabled.IsEnabled = false;
                                 _DeviceUiHost.OnRevertButtonEnabled.IsEnabled = false;
                                 _DeviceUiHost.grd_NetworkList.IsEnabled = value;
                                 _DeviceUiHost.methodPopup.IsEnabled = false;
                                 _DeviceUiHost.popup.IsEnabled = false;
                             }
                             else
                             {
                                 _DeviceUiHost.IsEnabled = value;
                             }
                         }
                     }));
                }

                else if (_PAIOModuleView != null)
                {
                    // The module view is toggled only when the last load used a different menu;
                    // after a module load, _MenuType is "PAIOModuleConfig" and the view is left as
                    // it is.
                    _PAIOModuleView.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        if (!_MenuType.Equals("PAIOModuleConfig"))
                        {
                            _PAIOModuleView.IsEnabled = value;
                        }
                    }));
                }


            }
            catch (Exception ex)
            {
                _Log.Error(string.Format("UIDeviceModel::DisableUserInterface : Failed to disable User Interface Exception is {0}", ex.Message));
            }
            return retVal;
        }
        /// <summary>
        /// Lower-cases the name so the comparison in DisableUserInterface ignores case; the name is
        /// logged at error level on every call.
        /// </summary>
        private string GetProcessName()
        {
            string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName.ToLower();
            _Log.Error($"uFdiDtmActivexControl::GetProcessName:Current process name => {processName}");
            return processName;
        }

        /// <summary>
        /// Only the two offline root menu paths count as offline; any other path, including an
        /// unknown one, counts as online, and null counts as offline.
        /// </summary>
        private bool IsOnline(EntryPoint ePoint)
        {
            if (ePoint == null)
            {
                return false;
            }
            if (ePoint.RootMenuPath.Equals("/offline_root_menu") || ePoint.RootMenuPath.Equals("/Legacy_offline_root_menu")) { return false; }
            return true;
        }

        /// <summary>
        /// Reads Logging.Config from the folder of the executing assembly, stores the logger in
        /// _Log and returns it. The progress bar created here fixes the dispatcher thread used by
        /// later loads and notifications.
        /// </summary>
        public ILogger InitializeLogger()
        {
            string baseFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string logFile = Path.Combine(baseFolder, "Logging.Config");
            _ProgressBar = new ProgressBar();
            return _Log = new Logger("uDTM", baseFolder, logFile);
        }

        /// <summary>
        /// Deserializes the text form of data into data change notifications. It marks
        /// communication progress on the device host, if one exists, then passes the subscription
        /// id and values to the handler. Before a device host load there is no handler, so the
        /// change is dropped.
        /// </summary>
        public void InvokeDataChangeCallback(object data)
        {
            if (data == null)
            {
                _Log.Error("UIDeviceModel :: InvokeDataChangeCallback: Data is null");
                return;
            }
            DataChangeNotifications dataChangeNotifications = DataContractSerializer<DataChangeNotifications>.Deserialize(data.ToString());
            if (dataChangeNotifications == null)
            {
                _Log.Error("UIDeviceModel :: InvokeDataChangeCallback: subscriptionResult is null");
                return;
            }
            if (_DeviceUiHost != null)
            {
                _DeviceUiHost.NotifyCommunicationProgrss(true);
            }
            if (_UiDmsHandler != null)
            {
                _UiDmsHandler.InvokeDataChangeCallback(dataChangeNotifications.SubscriptionId, dataChangeNotifications.Values);
            }
        }

        /// <summary>
        /// Deserializes the text form of data as built-in arguments and passes them to the handler.
        /// Without a handler the request is logged and dropped.
        /// </summary>
        public void InvokeHandleActionRequest(object data)
        {
            _Log.Info("UIDeviceModel (+) InvokeHandleActionRequest");
            if (data == null)
            {
                _Log.Error("UIDeviceModel :: InvokeHandleActionRequest: Data is null");
                return;
            }
            BuiltinArgs builtInArgs = DataContractSerializer<BuiltinArgs>.Deserialize(data.ToString());
            if (builtInArgs == null)
            {
                _Log.Error("UIDeviceModel :: InvokeHandleActionRequest: builtInArgs is null");
                return;
            }
            if (_UiDmsHandler != null)
            {
                _UiDmsHandler.InvokeActionRequest(builtInArgs);
            }
            _Log.Info("UIDeviceModel (-) InvokeHandleActionRequest");
        }

        /// <summary>
        /// Only a device host shows the warning; when an about or module view is loaded, the
        /// deserialized data is discarded.
        /// </summary>
        public void InvokeWarningDialogMessage(object data)
        {
            _Log.Info("UIDeviceModel (+) InvokeWarningDialogMessage");
            if (data == null)
            {
                _Log.Error("UIDeviceModel :: InvokeWarningDialogMessage: data is null");
                return;
            }
            WarningMessageDialogData warningDialogData = DataContractSerializer<WarningMessageDialogData>.Deserialize(data.ToString());
            if (warningDialogData == null)
            {
                _Log.Error("UIDeviceModel :: InvokeWarningDialogMessage: warningDialogData is null");
                return;
            }
            if (_DeviceUiHost != null)
            {
                _DeviceUiHost.InvokeWarningDialogMessage(warningDialogData);
            }
            _Log.Info("UIDeviceModel (-) InvokeWarningDialogMessage");
        }

        /// <summary>
        /// An FDTERR_Observer reply, compared by its enum name, switches the current view to
        /// read-only and returns without deserializing. The device host is preferred over the
        /// module view. Any other text is deserialized as an FdiResponse and given to the handler.
        /// </summary>
        public void InvokeFdiResponse(string response)
        {
            if (string.IsNullOrEmpty(response))
            {
                _Log.Error("UIDeviceModel :: InvokeDmsResponse: response is null");
                return;
            }
            if (response == DataSetStatus.FDTERR_Observer.ToString())
            {
                if(_DeviceUiHost != null)
                {
                    _DeviceUiHost.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        (_DeviceUiHost.DataContext as uFdiDtm.DeviceUI.ViewModel.DeviceUiHostViewModelBase).IsNotObserverMode = false;
                    }));
                }

                else if (_PAIOModuleView != null)
                {
                    // Queued on the module view's own dispatcher; the flag is set through the
                    // view's DataContext.
                    _PAIOModuleView.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        (_PAIOModuleView.DataContext as PAIOModleView).IsPAIOViewEnable = false;
                    }));
                }

                return;
            }
            FdiResponse fdiresponse = DataContractSerializer<FdiResponse>.Deserialize(response);

            if (fdiresponse == null)
            {
                _Log.Error($"DeviceUiHostViewModel::InvokeFdiResponse : FdiResponse is NULL ");
                return;
            }
            if (_UiDmsHandler != null)
            {
                _UiDmsHandler.InvokeFdiResponse(fdiresponse);
            }
        }

        /// <summary>
        /// Parses the text of response as a bool on the UI dispatcher: "True" sets
        /// IsNotObserverMode to false and "False" sets it to true. Unparsable text, a missing host,
        /// a non-matching DataContext or an action in progress leave the flag unchanged.
        /// </summary>
        public void InvokeActionNotification(object response)
        {
            _ProgressBar.Dispatcher.BeginInvoke(new Action(() =>
            {
                bool result = false;
                if (bool.TryParse(response.ToString(), out result))
                {
                    if (_DeviceUiHost != null && _DeviceUiHost.DataContext != null
                        && _DeviceUiHost.DataContext is uFdiDtm.DeviceUI.ViewModel.DeviceUiHostViewModelBase
                        && !(_DeviceUiHost.DataContext as uFdiDtm.DeviceUI.ViewModel.DeviceUiHostViewModelBase).IsActionInProgress)
                    {
                        (_DeviceUiHost.DataContext as uFdiDtm.DeviceUI.ViewModel.DeviceUiHostViewModelBase).IsNotObserverMode = !result;
                    }
                }
            }));
        }
        
        /// <summary>
        /// Starts the view load. invokeId and asyncState are not read, and callBack gets the
        /// delegate itself as AsyncState. The view is chosen by menu: "About", "PAIOModuleConfig",
        /// or any other value for a device host. loadViewCallback receives the new view even when
        /// its Initialize fails.
        /// </summary>
        public IAsyncResult BeginLoadDeviceUI(string invokeId, DtmInfo dtmInfo, string menu, LoadViewCallback loadViewCallback, AsyncCallback callBack, object asyncState)
        {
            _Log.Info("UIDeviceModel (+) BeginLoadDeviceUI");
            // Runs on a thread-pool thread. The views are created inside the dispatched action
            // because WPF controls must be built on the UI thread; the thread waits for it, so
            // the result is the view's.
            Func<bool> func = new Func<bool>(() =>
            {
                bool result = false;
                // Written on the worker thread before the dispatch, so DisableUserInterface sees
                // the new menu even if the load fails.
                _MenuType = menu;
                _ProgressBar.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                  {
                      // The about view needs neither the handler nor the package info.
                      if(menu == "About") {
                          AboutView aboutView = new AboutView(_Log, dtmInfo, _DtmUIConnector);
                          result = aboutView.Initialize();
                          if (result == false)
                          {
                              _Log.Error($"UIDeviceModel::BeginLoadDeviceUI:Failed to initialize the Device UiHost, returning false.");
                          }
                          loadViewCallback(aboutView);

                      }
                      else if (menu == "PAIOModuleConfig")
                      {
                          // Each module load replaces any earlier module view.
                          _PAIOModuleView = new PAIOModleView(_Log, dtmInfo, _DtmUIConnector);
                          // The configuration the business object handed before the view existed.
                          _PAIOModuleView.InitializeView(_PAIOConfig);
                           // Observer and operator users get a read-only I/O module view, and all
                           // other levels get an editable one. The level is compared by its enum
                           // value.
                           if (dtmInfo.UserInfo.FDTUserInformation.UserLevel == UserLevel.observer || dtmInfo.UserInfo.FDTUserInformation.UserLevel == UserLevel.@operator) 
                            {
                                if(_PAIOModuleView!= null)
                                 (_PAIOModuleView.DataContext as PAIOModleView).IsPAIOViewEnable = false;
                            }
 
                            else
                            {
                            if (_PAIOModuleView != null)
                                (_PAIOModuleView.DataContext as PAIOModleView).IsPAIOViewEnable = true;
                            }
                            result = _PAIOModuleView.Initialize();
                          if (result == false)
                          {
                              _Log.Error($"UIDeviceModel::BeginLoadDeviceUI:Failed to initialize the PAIOModuleConfig View, returning false.");
                          }
                          loadViewCallback(_PAIOModuleView);

                      }

                      else
                      {
                          // Kept across loads, so callbacks still reach it after the device host
                          // is rebuilt.
                          if (_UiDmsHandler == null)
                          {
                              _UiDmsHandler = new UiDmsHandler(_DtmUIConnector, _Log);
                            
                          }
                          // An empty package info returns from the action with result still false,
                          // and loadViewCallback is not called.
                          string pkgInstanceInfo = _UiDmsHandler.DtmUIConnector.GetPackageInstanceInfo();
                          if (string.IsNullOrEmpty(pkgInstanceInfo))
                          {
                              _Log.Error($"DeviceUiHost::BeginLoadDeviceUI:Failed to initialize the view, PackageInstanceInfo is null or invalid");
                              return;
                          }
                          // When no entry points deserialize, the root menu lists keep what an
                          // earlier load left, or stay empty on the first load.
                          PackageInfo pkgInfo = DataContractSerializer<PackageInfo>.Deserialize(pkgInstanceInfo);
                          if (pkgInfo != null && pkgInfo.InstanceInfo != null && pkgInfo.InstanceInfo.EntryPoints != null)
                          {
                              AddDeviceRootMenuList(pkgInfo.InstanceInfo.EntryPoints, menu);
                          }      
                          // Only the offline menu group gets the offline list; every other menu,
                          // including "Maintenance", gets the online list.
                          _DeviceUiHost = new DeviceUiHost(_UiDmsHandler, pkgInfo, dtmInfo, menu == MenuGroup.OfflineMenuGroup.ToString() ? _OfflineRootMenus : _OnlineRootMenus, _Log);
                          // Same user-level rule as for the module view: observers and operators
                          // get IsNotObserverMode false, and all other levels get true.
                          if (dtmInfo.UserInfo.FDTUserInformation.UserLevel == UserLevel.observer || dtmInfo.UserInfo.FDTUserInformation.UserLevel == UserLevel.@operator)
                          {
                              if (_DeviceUiHost != null)
                                  (_DeviceUiHost.DataContext as uFdiDtm.DeviceUI.ViewModel.DeviceUiHostViewModelBase).IsNotObserverMode = false;
                          }

                          else
                          {
                              if (_DeviceUiHost != null)
                                  (_DeviceUiHost.DataContext as uFdiDtm.DeviceUI.ViewModel.DeviceUiHostViewModelBase).IsNotObserverMode = true;
                          }
                          result = _DeviceUiHost.Initialize();
                          if (result == false)
                          {
                              _Log.Error($"UIDeviceModel::BeginLoadDeviceUI:Failed to initialize the Device UiHost, returning false.");
                          }
                          loadViewCallback(_DeviceUiHost);
                      }                      
                  }));
                return result;
            });
            _Log.Info("UIDeviceModel (-) BeginLoadDeviceUI Returning IAsyncResult");

#pragma warning disable CS0618 // Type or member is obsolete
            // Delegate.BeginInvoke runs func on a thread-pool thread and calls callBack when it
            // finishes. func is passed as AsyncState so that EndLoadDeviceUI can call EndInvoke on
            // the same delegate.
            return func.BeginInvoke(callBack, func);
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Blocks until the load finishes and returns the view's Initialize result. EndInvoke
        /// rethrows an exception raised inside the load. A state that is not the delegate gives
        /// false.
        /// </summary>
        public bool EndLoadDeviceUI(IAsyncResult asyncResult)
        {
            _Log.Info("UIDeviceModel (+) EndLoadDeviceUI");
            Func<bool> func = asyncResult.AsyncState as Func<bool>;
            if (func == null)
            {
                _Log.Error($"UIDeviceModel::EndLoadDeviceUI: result is null");
                return false;
            }
            _Log.Info("UIDeviceModel (-) EndLoadDeviceUI  Returning bool");
            return func.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Unloading does no work: the delegate completes with true, and invokeId and asyncState
        /// are not read.
        /// </summary>
        public IAsyncResult BeginUnloadDeviceUI(Guid invokeId, AsyncCallback callBack, object asyncState)
        {
            Func<bool> func = new Func<bool>(() =>
            {
                return true;
            });
#pragma warning disable CS0618 // Type or member is obsolete
            return func.BeginInvoke(callBack, func);
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Same recovery as EndLoadDeviceUI: the delegate comes from AsyncState, and false is
        /// returned when it is missing.
        /// </summary>
        public bool EndUnloadDeviceUI(IAsyncResult asyncResult)
        {
            Func<bool> func = asyncResult.AsyncState as Func<bool>;
            if (func == null)
            {
                _Log.Error($"UIDeviceModel::EndUnloadDeviceUI: result is null");
                return false;
            }
            return func.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Each call builds a new connector bound to this model and to the current logger, which is
        /// still null before InitializeLogger.
        /// </summary>
        public IUDtmBOConnector GetDtmBOConnector()
        {
            return new uFDIDTMBOConnector(this, _Log);
        }

        /// <summary>
        /// Builds the same kind of connector as GetDtmBOConnector, exposed through the second
        /// interface.
        /// </summary>
        public IUDtmBOConnector2 GetDtmBOConnector2()
        {
            return new uFDIDTMBOConnector(this, _Log);
        }

        /// <summary>
        /// Wraps the text in a one-line FDT user message with OK as its default, serializes it and
        /// shows it through the connector. The reply is parsed as a ResultMessage name. A missing
        /// connector gives an empty reply, which, like any unparsable reply, maps to FDT_NOK before
        /// conversion to a MessageBoxResult.
        /// </summary>
        public MessageBoxResult ShowMessageBox(string title, string messageBoxText, MessageBoxImage icon, MessageBoxButton buttons)
        {
            var fdtUserMessages = new FDTUserMessage
            {
                Title = title,
                TextLine = new List<TextLine>()
                    {
                        new TextLine()
                        {
                            String = messageBoxText
                        }
                    },
                MessageButtons = Extensions.ConvertToFdtMessageButtons(buttons),
                MessageType = Extensions.ConvertToFdtMessageType(icon),
                MessageDefault = MessageDefault.FDT_MD_OK
            };
            string requestData = Serializer<FDTUserMessage>.Serialize(fdtUserMessages);
            var resultMessage = _DtmUIConnector != null ? _DtmUIConnector.ShowUserDialog(requestData) : string.Empty;
            ResultMessage result = Enum.TryParse(resultMessage, out ResultMessage parsed) ? parsed : ResultMessage.FDT_NOK;
            return Extensions.ConvertToWinMsgBoxResult(result);
        }
        /// <summary>
        /// Calls DeviceUiStarter.ReleaseUIModel with this instance before clearing the state.
        /// Afterwards _Log is null, so later calls that log will throw.
        /// </summary>
        public void Dispose()
        {
            DeviceUiStarter.ReleaseUIModel(this);
            Dispose(true);
        }

        /// <summary>
        /// Clears and drops both menu lists, disposes the handler and drops the logger, the
        /// progress bar and the module configuration.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_OnlineRootMenus != null)
                {
                    _OnlineRootMenus.Clear();
                    _OnlineRootMenus = null;
                }
                if (_OfflineRootMenus != null)
                {
                    _OfflineRootMenus.Clear();
                    _OfflineRootMenus = null;
                }
                if (_UiDmsHandler != null)
                {
                    _UiDmsHandler.Dispose();
                    _UiDmsHandler = null;
                }

                _ProgressBar = null;
                _UiDmsHandler = null;
                _Log = null;
                _PAIOConfig = null;
            }
        }

    }
}
