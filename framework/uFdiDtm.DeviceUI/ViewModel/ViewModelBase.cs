using System.ComponentModel;
using uFdiDtm.Common;

namespace uFdiDtm.DeviceUI.ViewModel
{
    /// <summary>
    /// Base of the view models: tells bound views when a property changed.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>Raised when a property changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells the bound views that the property changed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// The device identification header of a device UI: device, vendor, version, licence and icons.
    /// </summary>
    public class DeviceIdentificationHeaderViewModel : ViewModelBase
    {
        /// <summary>The device's name.</summary>
        public string DeviceName { get; set; }

        /// <summary>The device's description.</summary>
        public string Description { get; set; }

        /// <summary>The device's vendor.</summary>
        public string Vendor { get; set; }

        /// <summary>The device's version.</summary>
        public string Version { get; set; }

        /// <summary>The licence of the package instance.</summary>
        public LicenseType LicenseType { get; set; }

        /// <summary>Path of the device icon.</summary>
        public string DeviceIcon { get; set; }

        /// <summary>Path of the manufacturer logo.</summary>
        public string ManufactureIcon { get; set; }
    }
}
