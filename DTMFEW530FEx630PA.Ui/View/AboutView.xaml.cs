/*
 * Code-behind for a WPF About panel that shows DTM and device details for one device package. The
 * constructor picks a localized string table from the DTM language ID and reads the package
 * instance info from the UI connector, then deserializes it. It next merges a theme dictionary and
 * looks for a device image in the package folder. Only then does it call InitializeComponent and
 * OnLoadDeviceDetail, which fill the named controls and the identification header. The control is
 * its own DataContext, and only IdentificationDeviceName and IdentificationDescription raise
 * PropertyChanged. OnCancel forwards to the Close event, HelpButtonClick opens a PDF if one
 * exists, and Dispose drops references.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using DTMFEW530FEx630PA.Ui.ViewModel;
using uDTM.Common;
using uDTM.Core2;
using uDTMBase.Common;
using uFdiDtm.DeviceUI;
using uFdiDtm.DeviceUI.ViewModel;

namespace DTMFEW530FEx630PA.Ui.View
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : UserControl, IDeviceUIView, IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field replaced in OnLoadDeviceDetail and cleared in Dispose; its setter raises
        /// no PropertyChanged notification.
        /// </summary>
        private DeviceIdentificationHeaderViewModel _IdentificationHeader;
        public DeviceIdentificationHeaderViewModel IdentificationHeader
        {
            get
            {
                return _IdentificationHeader;
            }

            set
            {
                _IdentificationHeader = value;
            }
        }

        protected IUDtmUIConnector2 _UDTMUIConnector;
        private string _ManufacturerLogo;
        private string _DeviceLogo;
        /// <summary>
        /// Holds the full path of Device.png or Device.jpg found by the constructor, and stays null
        /// when neither file exists.
        /// </summary>
        private string _DeviceInfoIcon;
       private UiDmsHandler _UiDmsHandler;

        /// <summary>
        /// Assigned before InitializeComponent, so bindings read the final path when they first
        /// evaluate, even though the setter does not notify.
        /// </summary>
        public string DeviceInfoIcon
        {
            get
            {
                return _DeviceInfoIcon;
            }

            set
            {
                _DeviceInfoIcon = value;
            }
        }

        /// <summary>
        /// Read once in the constructor from the "Res_Close" entry of the selected string table.
        /// </summary>
        private readonly string _CloseText;

       /// <summary>
       /// String table returned by GetResourceManager; both the constructor and OnLoadDeviceDetail
       /// read their labels from it.
       /// </summary>
       private ResourceManager _Resources;
        
        public string CloseText
        {
            get
            {
                return _CloseText;
            }
        }

        private string _IdentificationDeviceName;
        /// <summary>
        /// Raises PropertyChanged so bound text refreshes when OnLoadDeviceDetail sets it after the
        /// bindings already exist.
        /// </summary>
        public string IdentificationDeviceName
        {
            get
            {
                return _IdentificationDeviceName;
            }

            set
            {
                _IdentificationDeviceName = value;
                OnPropertyChanged("IdentificationDeviceName");
            }
        }

        private string _IdentificationDescription;
        public string IdentificationDescription
        {
            get
            {
                return _IdentificationDescription;
            }

            set
            {
                _IdentificationDescription = value;
                OnPropertyChanged("IdentificationDescription");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is subscribed; otherwise every handler receives this
        /// control as the sender.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

       private ILogger _Log;

     private DtmInfo _DtmInfo;

        /// <summary>
        /// Multicast delegate behind the Close event; OnCancel invokes it and Dispose clears it,
        /// which detaches all subscribers.
        /// </summary>
        private CloseEventDelegate _OnClose;

        //Event when close button is clicked
        public event CloseEventDelegate Close
        {
            add
            {
                _OnClose += value;
            }

            remove
            {
                _OnClose -= value;
            }
        }

        private String _InvokeId = string.Empty;

        /// <summary>
        /// This will initialize the localizable content of the view
        /// </summary>
        public AboutView(ILogger log, DtmInfo dtmInfo, IUDtmUIConnector2 dtmUIConnector)
        {
           // Runs before the try block, so an exception from the culture lookup or the resource
           // read leaves the constructor to the caller.
           _Resources = GetResourceManager(CultureInfo.GetCultureInfo(dtmInfo.LanguageID));
            _CloseText = _Resources.GetString("Res_Close");

           _DtmInfo = dtmInfo;
            _Log = log;
            var packageInfoString = dtmUIConnector.GetPackageInstanceInfo();

            // When a logger is present, an empty info string ends construction here, before
            // InitializeComponent, so the XAML content is never built.
            if (string.IsNullOrEmpty(packageInfoString) && _Log != null)
            {
                _Log.Error("DeviceUiHost::BeginLoadDeviceUI:Failed to initialize the view, PackageInstanceInfo is null or invalid");
                return;
            }

            // PackageInfo supplies CatalogItem.PackageId, which names the package subfolder used
            // in every image lookup below.
            var packageInfo = uFdiDtm.Common.Utility.DataContractSerializer<uFdiDtm.Common.PackageInfo>.Deserialize(packageInfoString, null);

            if (packageInfo == null && _Log != null)
            {
                _Log.Error("DeviceUiHost::BeginLoadDeviceUI:Failed to initialize the view, unbale to deserialize PackageInstanceInfo");
                return;
            }

            try
            {
                string[] allFiles;
               string themepath = string.Empty;
              // This is the folder of the executing assembly, which need not be the process's
              // start folder.
              var CurrentExePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

               
               // Theme rule: the first .xaml file in the Theme folder wins. If the folder is
               // missing or holds no ".xaml" file, the built-in StandardTheme is used instead.
               if (Directory.Exists(System.IO.Path.Combine(CurrentExePath, "Theme")))
                {
                    // Directory.GetFiles makes no promise about sort order, so "first" means the
                    // first file in whatever order the file system returns.
                    allFiles = Directory.GetFiles(System.IO.Path.Combine(CurrentExePath, "Theme\\"));
                    if (allFiles.Count() != 0)
                    {
                        // Equals is an ordinal, case-sensitive comparison, so a file named
                        // "Custom.XAML" does not match and the standard theme is used.
                        themepath = allFiles.Where(package => System.IO.Path.GetExtension(package).Equals(".xaml")).FirstOrDefault();

                        if (!string.IsNullOrEmpty(themepath))
                        {
                            // A custom theme is added on top of the existing Resources, whereas
                            // each fallback branch clears Resources first.
                            this.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri(themepath, UriKind.Absolute) });
                        }
                        else
                        {
                            this.Resources.Clear();
                            this.Resources.MergedDictionaries.Add(new ResourceDictionary()
                            {
                                Source = new Uri("pack://application:,,,/DTMFEW530FEx630PA.Ui;Component/Theme/StandardTheme.xaml")
                            });
                        }
                    }
                    else
                    {
                        this.Resources.Clear();
                        this.Resources.MergedDictionaries.Add(new ResourceDictionary()
                        {
                            Source = new Uri("pack://application:,,,/DTMFEW530FEx630PA.Ui;Component/Theme/StandardTheme.xaml")
                        });
                    }
                }
                else
                {
                    this.Resources.Clear();
                    this.Resources.MergedDictionaries.Add(new ResourceDictionary()
                    {
                        Source = new Uri("pack://application:,,,/DTMFEW530FEx630PA.Ui;Component/Theme/StandardTheme.xaml")
                    });
                }

                // Set before InitializeComponent so XAML bindings resolve against this control's
                // own properties from the start.
                this.DataContext = this;


               // The PNG is checked first, so when both files exist the JPG is ignored.
               string packagePath = System.IO.Path.Combine(_DtmInfo.AppDataPath, "Package");

               if (System.IO.File.Exists(System.IO.Path.Combine(packagePath, packageInfo.CatalogItem.PackageId + "\\\\Resources\\\\Device.png")))
               {
                   DeviceInfoIcon = System.IO.Path.Combine(packagePath, packageInfo.CatalogItem.PackageId + "\\\\Resources\\\\Device.png");
               }
               else if (System.IO.File.Exists(System.IO.Path.Combine(packagePath, packageInfo.CatalogItem.PackageId + "\\\\Resources\\\\Device.jpg")))
               {
                   DeviceInfoIcon = System.IO.Path.Combine(packagePath, packageInfo.CatalogItem.PackageId + "\\\\Resources\\\\Device.jpg");
               }


                // Creates the named elements, so it must run before OnLoadDeviceDetail, which
                // writes to them. An exception from here on is caught below and logged, leaving
                // the view partly filled.
                InitializeComponent();

                OnLoadDeviceDetail(dtmInfo, packageInfo);
            }
            catch (Exception ex)
            {
                _Log.Exception($"AboutView::Error in loading Theme File: {ex.Message} ", ex);
            }
        }

        /// <summary>
        /// Matches the full culture name exactly, so "de-AT" or "en-GB" fall through to the English
        /// table. For "de-DE" the code uses the base name ending in "-DE".
        /// </summary>
        private ResourceManager GetResourceManager(CultureInfo culture)
        {
            if (culture.Name == "en-US")
            {
                return new ResourceManager("DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-EN",
                                         typeof(AboutView).Assembly);

            }
            else if (culture.Name == "ru-RU")
            {
                return
                    new ResourceManager(
                        "DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-RU",
                        typeof(AboutView).Assembly);
            }
            else if (culture.Name == "zh-CN")
            {
                return
                   new ResourceManager(
                       "DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-ZH",
                       typeof(AboutView).Assembly);
            }
            else if (culture.Name == "fr-FR")
            {
                return
                  new ResourceManager(
                      "DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-FR",
                      typeof(AboutView).Assembly);
            }
            else if (culture.Name == "de-DE")
            {
                return
                  new ResourceManager(
                      "DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-DE",
                      typeof(AboutView).Assembly);
            }
            else if (culture.Name == "es-ES")
            {
                return
                  new ResourceManager(
                      "DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-ES",
                      typeof(AboutView).Assembly);
            }
            else if (culture.Name == "it-IT")
            {
                return
                  new ResourceManager(
                      "DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-IT",
                      typeof(AboutView).Assembly);
            }
            else if (culture.Name == "ja-JP")
            {
                return
                  new ResourceManager(
                      "DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-JA",
                      typeof(AboutView).Assembly);
            }
            else
            {
                return
                   new ResourceManager(
                       "DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-EN",
                       typeof(AboutView).Assembly);
            }
        }

        /// <summary>
        /// State notification
        /// </summary>
        /// <param name="state">State of device</param>
        public void OnOnlineStateChanged(bool state)
        {
        }


        /// <summary>
        /// Label captions come from the string table, and vendor and build date come from dtmInfo.
        /// Device name, device version, DTM version and FDT version are fixed literals. The date is
        /// formatted as a four-digit year, two-digit month and two-digit day, joined by dashes.
        /// </summary>
        private void OnLoadDeviceDetail(DtmInfo dtmInfo, uFdiDtm.Common.PackageInfo packageInfo)
        {
            grp_DTMInformation.Header = _Resources.GetString("Res_DTM_Information");
            grp_DeviceInformation.Header = _Resources.GetString("Res_Device_Information");
            txt_Vendor.Text = _Resources.GetString("Res_Vendor");
            txt_DtmVersion.Text = _Resources.GetString("Res_DTM_Version");
            txt_Date.Text = _Resources.GetString("Res_Date");
            txt_FDTVersion.Text = _Resources.GetString("Res_FDT_Version");
            txt_DeviceName.Text = _Resources.GetString("Res_Device_Name");
            tb_Version.Text = _Resources.GetString("Res_Version");
            txt_DtmVendor.Text = _Resources.GetString("Res_Vendor");
            IdentificationDeviceName = _Resources.GetString("Res_Device_Name");
            IdentificationDescription = _Resources.GetString("Res_Description");
            tb_DeviceName.Text = "FEW530_FEx630 PA";
            tb_Vendor.Text = dtmInfo.VendorName;
            tb_DeviceVersion.Text = "1";
            tb_DtmVendorName.Text = dtmInfo.VendorName;
            tb_DtmDate.Text = dtmInfo.Date.ToString("yyyy-MM-dd");
            tb_DtmVersion.Text = "07.01.00";
            tb_FdtVersion.Text = "1.2";
            

            if (dtmInfo != null)
            {
                // A new header object replaces any earlier one, so its icons are set only by the
                // file checks that follow.
                IdentificationHeader = new DeviceIdentificationHeaderViewModel()
                {
                    DeviceName = dtmInfo.Name,
                    Description = dtmInfo.Descriptor
                };

 // The trailing separator lets string.Format join the parts directly, producing
 // "<AppDataPath>\Package\<PackageId>\Resources\Device.ico".
 string packagePath = System.IO.Path.Combine(_DtmInfo.AppDataPath, "Package\\");

               if (System.IO.File.Exists(string.Format("{0}{1}\\Resources\\Device.ico", packagePath, packageInfo.CatalogItem.PackageId)))
               {
                   IdentificationHeader.DeviceIcon = string.Format("{0}{1}\\Resources\\Device.ico", packagePath, packageInfo.CatalogItem.PackageId);
               }
               // Manufacturer.png takes precedence over Manufacturer.jpg; if neither exists,
               // ManufactureIcon keeps its default value.
               if (System.IO.File.Exists(string.Format("{0}{1}\\Resources\\Manufacturer.png", packagePath, packageInfo.CatalogItem.PackageId)))
               {
                   IdentificationHeader.ManufactureIcon = string.Format("{0}{1}\\Resources\\Manufacturer.png", packagePath, packageInfo.CatalogItem.PackageId);
               }
               else if (System.IO.File.Exists(string.Format("{0}{1}\\Resources\\Manufacturer.jpg", packagePath, packageInfo.CatalogItem.PackageId)))
               {
                   IdentificationHeader.ManufactureIcon = string.Format("{0}{1}\\Resources\\Manufacturer.jpg", packagePath, packageInfo.CatalogItem.PackageId);
               }
               // LicenseType is copied only when instance info exists; otherwise the header keeps
               // its default.
               if (packageInfo != null && packageInfo.InstanceInfo != null)
               {
                   IdentificationHeader.LicenseType = packageInfo.InstanceInfo.LicenseType;
               }

               // The trial notice is shown when the instance info is absent as well as whenever the
               // licence is not a full (Permanent) one.
               if (packageInfo?.InstanceInfo == null || packageInfo.InstanceInfo.LicenseType != uFdiDtm.Common.LicenseType.Permanent)
               {
                   TrailLicenseStack.Visibility = Visibility.Visible;
               }
            }

            // Marks the end of detail loading in the log.
            _Log.Info("AboutView (-) OnLoadDeviceDetail");
        }

        /// <summary>
        /// Initialize the view
        /// </summary>
        /// <returns></returns>
        public bool Initialize()
        {
            return true;
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// Holds no pending work, so it never blocks release.
        /// </summary>
        public bool PrepareToRelease()
        {
            return true;
        }

        /// <summary>
        /// clean up if need
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize follows the standard dispose pattern; this class declares no
            // finalizer of its own.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Work happens only when isDisposable is true. Each field is checked for null or simply
        /// overwritten, so a second call changes nothing. Clearing the image source drops the
        /// control's reference to the loaded image.
        /// </summary>
        protected void Dispose(bool isDisposable)
        {
            if (isDisposable)
            {
                if (Img_Device != null)
                {
                    if (Img_Device.Source != null)
                    {
                        Img_Device.Source = null;
                    }

                    Img_Device = null;
                }

                if (_UiDmsHandler != null)
                {
                    _UiDmsHandler.Dispose();
                    _UiDmsHandler = null;
                }

                _IdentificationHeader = null;
                _UDTMUIConnector = null;
                _DtmInfo = null;
                _OnClose = null;
               _Log = null;
            }
        }

        #region UI Event Handler

        /// <summary>
        /// Raises Close once for all subscribers, and does nothing when none are attached.
        /// </summary>
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            if (_OnClose != null)
            {
                _OnClose();
            }
        }

      private void HelpButtonClick(object sender, RoutedEventArgs e)
        {
          // The help path is built from CommonApplicationData and fixed folder names rather than
          // from _DtmInfo.AppDataPath, so it does not follow a changed application data location.
          string filename = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "DRAVEVIO\\DTM\\DRAVEVIO DTM700\\DTM FEW530_FEx630 PA\\Package\\");
          filename = System.IO.Path.Combine(filename, "6a00ca32-b1d8-4040-a392-73df8a5596d7");
          filename = System.IO.Path.Combine(filename, "fdipackage");
          filename = System.IO.Path.Combine(filename, "attachments");
          filename = System.IO.Path.Combine(filename, "OI_FEP630_FEH630_EN_B.pdf");


          // A missing file is ignored without logging or feedback to the user.
          if (File.Exists(filename))
          {
                Process.Start(filename);
          }
        }

        #endregion UI Event Handler
    }
}
