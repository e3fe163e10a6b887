/*
 * Builds an about page for the device UI. The constructor picks localized strings from the DTM
 * language, reads the package description through the UI connector, loads a theme and looks for a
 * device icon. It then fills the named XAML elements with DTM and device details. Bindings resolve
 * against the control itself, because the control is its own DataContext. Icons and the licence
 * state are looked up by package id under the DTM's application data folder. The host closes the
 * view through the Close event, which OnCancel raises, and releases it through Dispose, which
 * disposes the DMS handler and drops held references.
 */
using System;

using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Controls;

using uDTM.Common;
using uDTM.Core2;
using uDTMBase.Common;
using uFdiDtm.Common;
using uFdiDtm.Common.Utility;
using uFdiDtm.DeviceUI;

using uFdiDtm.DeviceUI.ViewModel;
using XNXUniversalTransmitterDTM.Ui.ViewModel;

namespace XNXUniversalTransmitterDTM.Ui.View
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : UserControl, IDeviceUIView, INotifyPropertyChanged
    {
        // user control

        #region "Members"

        private DeviceIdentificationHeaderViewModel _IdentificationHeader =null;
        /// <summary>
        /// Set by OnLoadDeviceDetail when the DTM info is present. The setter raises no
        /// PropertyChanged, so a binding only sees the value it reads when it is evaluated.
        /// </summary>
        public DeviceIdentificationHeaderViewModel IdentificationHeader
        {
            get { return _IdentificationHeader; }
            set { _IdentificationHeader = value; }
        }

        protected IUDtmUIConnector2 _UDTMUIConnector = null;
        private String _ManufacturerLogo = null;
        private String _DeviceLogo = null;
        private String _DeviceInfoIcon = null;
        /// <summary>
        /// Path to Device.png or Device.jpg, with png preferred. It stays null when neither file
        /// exists. It is set before InitializeComponent, so the first binding evaluation can
        /// already see it.
        /// </summary>
        public String DeviceInfoIcon
        {
            get { return _DeviceInfoIcon; }
            set { _DeviceInfoIcon = value; }
        }
        private UiDmsHandler _UiDmsHandler = null;

        /// <summary>
        /// Read once from "Res_Close" in the constructor's chosen language. It cannot change
        /// afterwards.
        /// </summary>
        private readonly string _CloseText;
        public string CloseText
        {
            get { return _CloseText; }
        }

        /// <summary>
        /// Created in the constructor by GetResourceManager. Every label text in OnLoadDeviceDetail
        /// is read from it.
        /// </summary>
        private ResourceManager _Resources = null;

        /// <summary>
        /// Localized caption raised through PropertyChanged, so bound elements update when
        /// OnLoadDeviceDetail assigns it.
        /// </summary>
        private string _IdentificationDeviceName = null;
        public string IdentificationDeviceName
        {
            get { return _IdentificationDeviceName; }
            set
            {
                _IdentificationDeviceName = value;
                this.OnPropertyChanged("IdentificationDeviceName");
            }
        }

        private string _IdentificationDescription = null;
        public string IdentificationDescription
        {
            get { return _IdentificationDescription; }
            set
            {
                _IdentificationDescription = value;
                this.OnPropertyChanged("IdentificationDescription");
            }
        }

        private ILogger _Log = null;
        private DtmInfo _DtmInfo = null;
        /// <summary>
        /// Holds the handlers combined through the Close event accessors. Dispose sets it to null,
        /// so OnCancel does nothing after disposal.
        /// </summary>
        private uFdiDtm.DeviceUI.CloseEventDelegate _OnClose = null;

        #endregion

        string _InvokeId = string.Empty;


        #region "Ctor"
        /// <summary>
        /// The connector is used here only to fetch the package instance text. The order of steps
        /// matters: resources, theme, icon, InitializeComponent, then the details.
        /// </summary>
        public AboutView(ILogger log,
                                DtmInfo dtmInfo, 
                                IUDtmUIConnector2 dtmUIConnector)
        {
            this._Resources = GetResourceManager(CultureInfo.GetCultureInfo(dtmInfo.LanguageID));
            this._CloseText = this._Resources.GetString("Res_Close");
            this._DtmInfo = dtmInfo;
            this._Log = log;

            // When the package text is empty and a logger exists, the error is logged and
            // construction stops before InitializeComponent, so no XAML elements are created.
            string strPackageInstanceInfo = dtmUIConnector.GetPackageInstanceInfo();
            if (string.IsNullOrEmpty(strPackageInstanceInfo) && _Log != null)
            {
                _Log.Error("DeviceUiHost::BeginLoadDeviceUI:Failed to initialize the view, PackageInstanceInfo is null or invalid");

                return;
            }

            // Deserializes the package description whose CatalogItem.PackageId is used below to
            // build the resource file paths.
            PackageInfo packageInfo = DataContractSerializer<PackageInfo>.Deserialize(strPackageInstanceInfo, null);
            if (packageInfo == null && _Log != null)
            {
                _Log.Error("DeviceUiHost::BeginLoadDeviceUI:Failed to initialize the view, unbale to deserialize PackageInstanceInfo");

                return;
            }

            try
            {
                string dtmThemefile = string.Empty;

                // The Theme folder is looked up next to the executing assembly, not in the current
                // working directory.
                string executionPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // Three outcomes lead to the embedded StandardTheme: the Theme folder is missing,
                // it is empty, or it holds no .xaml file. Only a found .xaml file is merged
                // without clearing the existing resources.
                if (Directory.Exists(Path.Combine(executionPath, "Theme")))
                {
                    string[] files = Directory.GetFiles(Path.Combine(executionPath, "Theme\\"));

                    if (files.Count() != 0)
                    {
                        // The extension test is case-sensitive, so "Dark.XAML" would not match.
                        // When several .xaml files exist, the first one returned by GetFiles wins.
                        dtmThemefile = files.Where(package => Path.GetExtension(package).Equals(".xaml")).FirstOrDefault();

                        if (!string.IsNullOrEmpty(dtmThemefile))
                        {
                            // The theme is merged before InitializeComponent, so its resources are
                            // already in the control's dictionary when the XAML elements are
                            // created.
                            this.Resources.MergedDictionaries.Add(new System.Windows.ResourceDictionary()
                            {
                                Source = new Uri(dtmThemefile, UriKind.Absolute)
                            });
                        }
                        else
                        {
                            // Clears the local resources before loading the built-in theme through
                            // its pack URI from this assembly.
                            this.Resources.Clear();
                            this.Resources.MergedDictionaries.Add(new System.Windows.ResourceDictionary() { Source = new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;Component/Theme/StandardTheme.xaml") });
                        }
                    }
                    else
                    {
                        this.Resources.Clear();
                        this.Resources.MergedDictionaries.Add(new System.Windows.ResourceDictionary() { Source = new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;Component/Theme/StandardTheme.xaml") });
                    }
                }
                else
                {
                    this.Resources.Clear();
                    this.Resources.MergedDictionaries.Add(new System.Windows.ResourceDictionary() { Source = new Uri("pack://application:,,,/XNXUniversalTransmitterDTM.Ui;Component/Theme/StandardTheme.xaml") });
                }

                // Makes the control its own binding source, so XAML bindings read properties such
                // as IdentificationDeviceName and DeviceInfoIcon.
                this.DataContext = this;

                // Example: with AppDataPath "C:\Data" and PackageId "P1", the directory used is
                // "C:\Data\Package", and the package id and resource subpath are appended to it.
                string strDtmPkgPath = Path.Combine(this._DtmInfo.AppDataPath, "Package");
                if (File.Exists(Path.Combine(strDtmPkgPath,packageInfo.CatalogItem.PackageId + "\\\\Resources\\\\Device.png")))
                {
                    this.DeviceInfoIcon = Path.Combine(strDtmPkgPath, packageInfo.CatalogItem.PackageId + "\\\\Resources\\\\Device.png");
                }
                else if (File.Exists(Path.Combine(strDtmPkgPath, packageInfo.CatalogItem.PackageId + "\\\\Resources\\\\Device.jpg")))
                {
                    this.DeviceInfoIcon = Path.Combine(strDtmPkgPath, packageInfo.CatalogItem.PackageId + "\\\\Resources\\\\Device.jpg");
                }

                // Creates the named elements that OnLoadDeviceDetail writes to. That call must
                // therefore come after this one.
                InitializeComponent();

                this.OnLoadDeviceDetail(dtmInfo, packageInfo);
            }
            catch(Exception ex)
            {
                // Any exception from theme loading, the icon lookup, InitializeComponent or
                // OnLoadDeviceDetail ends up here. It is logged, and the view stays as far as it
                // was built.
                this._Log.Exception($"AboutView::Error in loading Theme File: {ex.Message} ", ex);
            }           
        }

        /// <summary>
        /// Maps exactly eight culture names to their string tables. Any other culture, such as
        /// "pt-BR", falls back to the English table.
        /// </summary>
        private ResourceManager GetResourceManager(CultureInfo culture)
        {

            if (culture.Name == "en-US")
            {
                return new ResourceManager("XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-EN",
                 typeof(AboutView).Assembly);
            }
            else if (culture.Name == "ru-RU")
            {
                return new ResourceManager("XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-RU",
                 typeof(AboutView).Assembly);
            }
            else if (culture.Name == "zh-CN")
            {
                return new ResourceManager("XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-ZH",
                 typeof(AboutView).Assembly);
            }
            else if (culture.Name == "fr-FR")
            {
                return new ResourceManager("XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-FR",
                 typeof(AboutView).Assembly);
            }
            else if (culture.Name == "de-DE")
            {
                return new ResourceManager("XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-DE",
                 typeof(AboutView).Assembly);
            }
            else if (culture.Name == "es-ES")
            {
                return new ResourceManager("XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-ES",
                 typeof(AboutView).Assembly);
            }
            else if (culture.Name == "it-IT")
            {
                return new ResourceManager("XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-IT",
                 typeof(AboutView).Assembly);
            }
            else if (culture.Name == "ja-JP")
            {
                return new ResourceManager("XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-JA",
                 typeof(AboutView).Assembly);
            }
            else
            {
                // Same base name as the en-US branch, so every unmatched culture shares the
                // English strings.
                return new ResourceManager("XNXUniversalTransmitterDTM.Ui.Resources.Strings.Resources-EN",
                    typeof(AboutView).Assembly);
            }
        }

        /// <summary>
        /// Sets the localized captions first, then the values, then the identification header and
        /// licence notice. It relies on InitializeComponent having created the named elements.
        /// </summary>
        void OnLoadDeviceDetail(DtmInfo dtmInfo, PackageInfo packageInfo)
        {

            this.grp_DTMInformation.Header = this._Resources.GetString("Res_DTM_Information");
            this.grp_DeviceInformation.Header = this._Resources.GetString("Res_Device_Information");
            this.txt_Vendor.Text = this._Resources.GetString("Res_Vendor");
            this.txt_DtmVersion.Text = this._Resources.GetString("Res_DTM_Version");
            this.txt_Date.Text = this._Resources.GetString("Res_Date");
            this.txt_FDTVersion.Text = this._Resources.GetString("Res_FDT_Version");
            this.txt_DeviceName.Text = this._Resources.GetString("Res_Device_Name");
            this.tb_Version.Text = this._Resources.GetString("Res_Version");
            this.txt_DtmVendor.Text = this._Resources.GetString("Res_Vendor");
            this.txt_DtmDate.Text = this._Resources.GetString("Res_Date");
            // These setters raise PropertyChanged, unlike the label assignments above, which write
            // directly to the elements.
            IdentificationDeviceName = _Resources.GetString("Res_Device_Name");
            IdentificationDescription = _Resources.GetString("Res_Description");

            // Device name and versions are fixed literals. Only the vendor, the date and the
            // descriptor come from the DTM info.
            tb_DeviceName.Text = "XNX Universal Transmitter";
            tb_Vendor.Text = dtmInfo.VendorName;
            // The format gives a four-digit year, then a two-digit month and day separated by
            // hyphens, independent of the UI culture.
            tb_Date.Text =  dtmInfo.Date.ToString("yyyy-MM-dd");
            tb_DeviceVersion.Text = "1.*.*";

            tb_DtmVendorName.Text = dtmInfo.VendorName;
            tb_DtmDate.Text = dtmInfo.Date.ToString("yyyy-MM-dd");
            tb_DtmVersion.Text = "1.0.0";
            tb_FdtVersion.Text = "1.2";

            if (dtmInfo != null)
            {
                // Device indentification header

                this.IdentificationHeader = new DeviceIdentificationHeaderViewModel();
                this.IdentificationHeader.DeviceName = "XNX Universal Transmitter";
                this.IdentificationHeader.Description = dtmInfo.Descriptor;
                // The trailing separator lets the format below join the parts directly, giving
                // "{AppDataPath}\Package\{PackageId}\Resources\Device.ico".
                string strDtmPkgPath = Path.Combine(this._DtmInfo.AppDataPath, "Package\\");

                if (File.Exists(string.Format("{0}{1}\\Resources\\Device.ico", strDtmPkgPath, packageInfo.CatalogItem.PackageId)))
                {
                    this.IdentificationHeader.DeviceIcon = string.Format("{0}{1}\\Resources\\Device.ico", strDtmPkgPath, packageInfo.CatalogItem.PackageId);
                }
                // Manufacturer.png is preferred over Manufacturer.jpg. If neither exists,
                // ManufactureIcon is left unset.
                if (File.Exists(string.Format("{0}{1}\\Resources\\Manufacturer.png", strDtmPkgPath, packageInfo.CatalogItem.PackageId)))
                {

                    this.IdentificationHeader.ManufactureIcon = string.Format("{0}{1}\\Resources\\Manufacturer.png", strDtmPkgPath, packageInfo.CatalogItem.PackageId);
                }
                else if (File.Exists(string.Format("{0}{1}\\Resources\\Manufacturer.jpg", strDtmPkgPath, packageInfo.CatalogItem.PackageId)))
                {
                    this.IdentificationHeader.ManufactureIcon = string.Format("{0}{1}\\Resources\\Manufacturer.jpg", strDtmPkgPath, packageInfo.CatalogItem.PackageId);
                }

                if (packageInfo != null && packageInfo.InstanceInfo != null)
                {
                    this.IdentificationHeader.LicenseType = packageInfo.InstanceInfo.LicenseType;
                }
                // A missing instance info or licence type counts as TrialNoLicense, so the trial
                // notice shows whenever the licence is unknown or not a full (Permanent) one.
                if ((packageInfo?.InstanceInfo?.LicenseType ?? LicenseType.TrialNoLicense) != LicenseType.Permanent)
                {
                    this.TrailLicenseStack.Visibility = System.Windows.Visibility.Visible;
                }
            }

            _Log.Info("AboutView (-) OnLoadDeviceDetail");
        }
        #endregion


        #region "IDeviceUIView"
        /// <summary>
        /// Always reports success. The view needs no further initialization after the constructor.
        /// </summary>
        public bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// Online state does not affect this page, so the notification is ignored.
        /// </summary>
        public void OnOnlineStateChanged(bool state)
        {

        }

        public void Refresh()
        {

        }
        public bool PrepareToRelease()
        {
            return true;
        }

        /// <summary>
        /// Runs the disposing path and tells the garbage collector that no finalizer needs to run
        /// for this instance.
        /// </summary>
        public void Dispose()
        {

            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        /// <summary>
        /// Does nothing when false. When true, it releases the image and the DMS handler and drops
        /// held references, so repeated calls only find nulls.
        /// </summary>
        protected void Dispose(bool isDisposable)
        {
            if (isDisposable == true)
            {
                // Clearing the image source before dropping the element releases the reference to
                // the loaded bitmap.
                if (this.Img_Device != null)
                {
                    if (this.Img_Device.Source != null)
                    {
                        this.Img_Device.Source = null;
                    }

                    this.Img_Device = null;
                }

                if (this._UiDmsHandler != null)
                {
                    this._UiDmsHandler.Dispose();
                    this._UiDmsHandler = null;
                }
                this._IdentificationHeader = null;
                this._UDTMUIConnector = null;
                this._DtmInfo = null;
                this._OnClose = null;
                this._Log = null;
            }
        }

        #region "Events"
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event only when at least one handler is attached. Otherwise the change is
        /// silently dropped.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Forwards the cancel action to whatever the host attached through Close.
        /// </summary>
        void OnCancel(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this._OnClose != null)
            {
                this._OnClose();
            }
        }
        #endregion

        #region "Implement IDeviceUIView"
        /// <summary>
        /// Custom accessors store the handlers in _OnClose, which lets OnCancel invoke them and
        /// lets Dispose detach them all at once.
        /// </summary>
        public event uFdiDtm.DeviceUI.CloseEventDelegate Close
        {
            add
            {
                this._OnClose += value;
            }

            remove
            {
                this._OnClose -= value;
            }
        }
        #endregion
    }
}
