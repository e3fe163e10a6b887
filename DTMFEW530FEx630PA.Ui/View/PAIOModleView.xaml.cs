using System;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using DTMFEW530FEx630PA.Bo;
using DTMFEW530FEx630PA.Bo.DTMBO;
using uDTM.Common;
using uDTM.DataTypes;
using uDTMBase.Common;
using uFdiDtm.DeviceUI;

namespace DTMFEW530FEx630PA.Ui.View
{
    /// <summary>
    /// The PA IO module configuration: one module per slot. Apply hands the selection to the
    /// DTM's device model, which rebuilds its channels and its BMCP configuration data.
    /// </summary>
    public partial class PAIOModleView : UserControl, IDeviceUIView, INotifyPropertyChanged
    {
        private ILogger _Log;
        private IUDtmUIConnector2 _DtmUIConnector;
        private IOModuleModel _Modules;
        private bool _IsPAIOViewEnable = true;
        private CloseEventDelegate _OnClose;

        /// <summary>
        /// Creates the view; its own properties are its bindings.
        /// </summary>
        public PAIOModleView(ILogger log, DtmInfo dtmInfo, IUDtmUIConnector2 dtmUIConnector)
        {
            _Log = log;
            _DtmUIConnector = dtmUIConnector;
            ApplyText = new ResourceManager("DTMFEW530FEx630PA.Ui.Resources.Strings.Resources-EN", typeof(PAIOModleView).Assembly).GetString("Res_Apply");
            DataContext = this;
            InitializeComponent();
        }

        /// <summary>Raised when a bound property changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised when the view asks to be closed.</summary>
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

        /// <summary>Caption of Apply.</summary>
        public string ApplyText { get; private set; }

        /// <summary>The slots and their modules.</summary>
        public IOModuleModel Modules
        {
            get
            {
                return _Modules;
            }
            private set
            {
                _Modules = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Modules"));
            }
        }

        /// <summary>False when the user may only observe.</summary>
        public bool IsPAIOViewEnable
        {
            get
            {
                return _IsPAIOViewEnable;
            }
            set
            {
                _IsPAIOViewEnable = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsPAIOViewEnable"));
            }
        }

        /// <summary>
        /// Shows the configuration (an IOModuleModel as XML); each slot's selection is matched to
        /// the entry of its module list with the same ID.
        /// </summary>
        public void InitializeView(string configuration)
        {
            IOModuleModel modules = Serializer<IOModuleModel>.Deserialize(configuration);
            foreach (SlotDefinition slot in modules?.Slots ?? Enumerable.Empty<SlotDefinition>())
            {
                slot.SelectedModule = slot.ModulesList?.FirstOrDefault(module => module.ID == slot.SelectedModule?.ID);
            }
            Dispatcher.BeginInvoke(new Action(() => Modules = modules));
        }

        /// <summary>The view is ready once created.</summary>
        public bool Initialize()
        {
            return true;
        }

        /// <summary>Nothing to show again: the bindings follow the model.</summary>
        public void Refresh()
        {
        }

        /// <summary>The view may always be released.</summary>
        public bool PrepareToRelease()
        {
            return true;
        }

        /// <summary>Nothing to do when the device goes online or offline.</summary>
        public void OnOnlineStateChanged(bool state)
        {
        }

        private void OnApply(object sender, RoutedEventArgs e)
        {
            FEW530FEx630PADtm dtm = _DtmUIConnector as FEW530FEx630PADtm;
            if (dtm?.DeviceModel == null || Modules == null)
            {
                _Log.Error("PAIOModleView::OnApply: no device model or no modules");
                return;
            }
            dtm.DeviceModel.SetModuleData(Modules);
            dtm.DeviceModel.OnModuleSelected(Modules.Slots.Select(slot => slot.SelectedModule).ToList(), FEW530FEx630PADtm.ChannelConfigurationFile);
            dtm.DeviceModel.OnBMCPDataChange(dtm.DeviceModel.GetConfigurationData());
        }
    }
}
