using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Fenvaza.DeviceModelServices.Managed
{
  /// <summary>
  /// Specifies the parameters of the Device Model Services.
  /// </summary>
  public class DeviceModelServicesConfiguration
  {
    /// <summary>
    /// Specifies extra information that can be registered based on blind trust within the Device Model Services.
    /// </summary>
    public enum ExtraInformationKey
    {
      /// <summary>
      /// The Profibus Ident Number extra information.
      /// </summary>
      Profibus_Ident_Number,
      /// <summary>
      /// The Profinet Vendor ID extra information.
      /// </summary>
      Profinet_VendorID,
      /// <summary>
      /// The Profinet Device ID extra information.
      /// </summary>
      Profinet_DeviceID
    }

    private String _fullyQualifiedEddFileName;
    private String _activeLanguage;
    private PackageType _packageType;
    private Fenvaza.DeviceModelServices.Managed.Communication.CommunicationProtocol _communicationProtocol;
    private FieldbusBlockConfiguration _fieldbusBlockConfig;
    private Isa100BlockConfiguration _isa100BlockConfig;
    /// <summary>
    /// Stays null until the first SetExtraInformation call. No constructor creates it.
    /// </summary>
    private Dictionary<ExtraInformationKey, String> _extraInformation;
    private PackageInformation _packageInformation;
    private Boolean _enableDeveloperInfo;
    private String _legacyDictConfigXml;
    private String _eddComponentNameToUse;
    /// <summary>
    /// Creates a new instance of the device model services configuration.
    /// </summary>
    /// <param name="fullyQualifiedEddFileName">The fully qualified path and file name of the EDD to use.</param>
    /// <param name="activeLanguage">The active language to use.</param>
    /// <param name="packageType">The package type to use. Must match the EDD and extension packages.</param>
    /// <param name="communicationProtocol">The communication protocol to use.</param>
    /// <param name="isa100BlockConfig">The Isa100 block configuration to use. Can be null, but in the case of Isa100 devices we need to know how indexable parameters are identified, which can only be determined by processing the block configuration.</param>
    public DeviceModelServicesConfiguration(String fullyQualifiedEddFileName, String activeLanguage, PackageType packageType, Fenvaza.DeviceModelServices.Managed.Communication.CommunicationProtocol communicationProtocol, Isa100BlockConfiguration isa100BlockConfig)
    {
      _fullyQualifiedEddFileName = fullyQualifiedEddFileName;
      _activeLanguage = activeLanguage;
      _packageType = packageType;
      _communicationProtocol = communicationProtocol;
      _packageInformation = null;
      _enableDeveloperInfo = false;
      _legacyDictConfigXml = null;
      // Only the Isa100 block configuration is set here. The Fieldbus field keeps its default of
      // null.
      _isa100BlockConfig = isa100BlockConfig;

    }
    /// <summary>
    /// Creates a new instance of the device model services configuration.
    /// </summary>
    /// <param name="fullyQualifiedEddFileName">The fully qualified path and file name of the EDD to use.</param>
    /// <param name="activeLanguage">The active language to use.</param>
    /// <param name="packageType">The package type to use. Must match the EDD and extension packages.</param>
    /// <param name="communicationProtocol">The communication protocol to use.</param>
    /// <param name="fieldbusBlockConfig">The Fieldbus block configuration to use. Can be null, but in the case of Fieldbus devices we need to know how indexable parameters are identified, which can only be determined by processing the block configuration.</param>
    public DeviceModelServicesConfiguration(String fullyQualifiedEddFileName, String activeLanguage, PackageType packageType, Fenvaza.DeviceModelServices.Managed.Communication.CommunicationProtocol communicationProtocol, FieldbusBlockConfiguration fieldbusBlockConfig)
    {
      _fullyQualifiedEddFileName = fullyQualifiedEddFileName;
      _activeLanguage = activeLanguage;
      _packageType = packageType;
      _communicationProtocol = communicationProtocol;
      _packageInformation = null;
      _enableDeveloperInfo = false;
      _legacyDictConfigXml = null;
      // Only the Fieldbus block configuration is set here. The Isa100 field keeps its default of
      // null.
      _fieldbusBlockConfig = fieldbusBlockConfig;
    }
    /// <summary>
    /// Creates a new instance of the device model services configuration.
    /// </summary>
    /// <param name="fullyQualifiedEddFileName">The fully qualified path and file name of the EDD to use.</param>
    /// <param name="activeLanguage">The active language to use.</param>
    /// <param name="packageType">The package type to use. Must match the EDD and extension packages.</param>
    /// <param name="communicationProtocol">The communication protocol to use.</param>
    public DeviceModelServicesConfiguration(String fullyQualifiedEddFileName, String activeLanguage, PackageType packageType, Fenvaza.DeviceModelServices.Managed.Communication.CommunicationProtocol communicationProtocol)
    {
      _fullyQualifiedEddFileName = fullyQualifiedEddFileName;
      _activeLanguage = activeLanguage;
      _packageType = packageType;
      _communicationProtocol = communicationProtocol;
      _packageInformation = null;
      _enableDeveloperInfo = false;
      _legacyDictConfigXml = null;
      // Neither block configuration is supplied here. Both stay null unless set later through the
      // properties.
      _fieldbusBlockConfig = null;
    }
    /// <summary>Sets the extra information value of the given extra information key.
    /// </summary>
    public void SetExtraInformation(ExtraInformationKey extraInformationKey, String extraInformationValue)
    {
      // The dictionary is created on first use, so it exists only once at least one value has been
      // set.
      if (_extraInformation == null)
      {
        _extraInformation = new Dictionary<ExtraInformationKey,string>();
      }
      // The indexer overwrites, so setting the same key twice keeps only the last value. A null
      // value is stored as given.
      _extraInformation[extraInformationKey] = extraInformationValue;
    }
    /// <summary>Gets all of the extra information keys-value pairs.
    /// </summary>
    public IEnumerable<KeyValuePair<ExtraInformationKey,string>> GetExtraInformation()
    {
      // Returns null, not an empty sequence, when SetExtraInformation was never called. It also
      // hands out the live dictionary, so later sets are visible through it.
      return _extraInformation;
    }
    /// <summary>
    /// The FullyQualifiedEddFileName property.
    /// </summary>
    public String FullyQualifiedEddFileName
    {
      get
      {
        return _fullyQualifiedEddFileName;
      }
      set
      {
        _fullyQualifiedEddFileName = value;
      }
    }
    /// <summary>
    /// The ActiveLanguage property.
    /// </summary>
    public String ActiveLanguage
    {
      get
      {
        return _activeLanguage;
      }
      set
      {
        _activeLanguage = value;
      }
    }
    /// <summary>
    /// The PackageType property.
    /// </summary>
    public PackageType PackageType
    {
      get
      {
        return _packageType;
      }
      set
      {
        _packageType = value;
      }
    }
    /// <summary>
    /// The CommunicationProtocol property.
    /// </summary>
    public Fenvaza.DeviceModelServices.Managed.Communication.CommunicationProtocol CommunicationProtocol
    {
      get
      {
        return _communicationProtocol;
      }
      set
      {
        _communicationProtocol = value;
      }
    }
    /// <summary>
    /// The block configuration for Fieldbus type communication.
    /// </summary>
    public FieldbusBlockConfiguration FieldbusBlockConfig
    {
      get
      {
        return _fieldbusBlockConfig;
      }
      set
      {
        _fieldbusBlockConfig = value;
      }
    }
    /// <summary>
    /// The block configuration for Isa100 type communication.
    /// </summary>
    public Isa100BlockConfiguration Isa100BlockConfig
    {
      get
      {
        return _isa100BlockConfig;
      }
      set
      {
        _isa100BlockConfig = value;
      }
    }
    /// <summary>
    /// The package information property.
    /// </summary>
    public PackageInformation PackageInformation
    {
      get
      {
        return _packageInformation;
      }
      set
      {
        _packageInformation = value;
      }
    }
    /// <summary>
    /// The developer mode for Device Model Services property.
    /// </summary>
    public Boolean EnableDeveloperInfo
    {
      // The value is marshalled as a one-byte boolean when this accessor crosses the native
      // boundary, instead of the default four-byte boolean.
      [return:MarshalAs(UnmanagedType.U1)] get
      {
        return _enableDeveloperInfo;
      }
      [param:MarshalAs(UnmanagedType.U1)] set
      {
        _enableDeveloperInfo = value;
      }
    }
    /// <summary>
    /// The legacy dict configuration xml property.
    /// </summary>
    public String LegacyDictConfigXml
    {
      get
      {
        return _legacyDictConfigXml;
      }
      set
      {
        _legacyDictConfigXml = value;
      }
    }

    public String EddComponentNameToUse
    {
        get
        {
            return _eddComponentNameToUse;
        }
        set
        {
            _eddComponentNameToUse = value;
        }
    }
  }
}
