/*
 * Keeps a PROFIBUS DPV1 device's channel references, bit positions and configuration bytes in line
 * with the modules chosen for each slot. OnModuleSelected, OnBMCPDataChange and SetModuleData only
 * store state. The next GetParameters call uses that state: it reloads the channel configuration
 * from the package, fills the BMCP configuration bytes, matches channels to modules by slot and
 * index, and packs input and output bit positions into two lists. GetChannelData reads those lists
 * afterwards to patch one channel's bit position into its XML, so it depends on GetParameters
 * having run first. Load restores BMCP and channel data from persisted key/value entries.
 */
extern alias Jigfdt100;
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using uDTM.Common;
using uDTM.Common.Utilities;
using uDTM.Core;
using uDTM.DataTypes;
using uDTM.DataTypes.Profibus;
using uDTM.Profibus.DPV1;
using uDTMBase.DeviceDtm.DeviceModel;
using uDTMBase.DeviceDtm.Channels;
using uDTMBase.Common;
using System.Text;
using uDTM.DataTypes.Profibus.FDT122;
using Jigfdt100.FDT100;
using System.Linq.Expressions;
using uDTM.Core2;
using static DTMFEW530FEx630PA.Bo.IOModuleModel;

namespace DTMFEW530FEx630PA.Bo.DTMBO.DeviceModel
{
    public class UProfibusDPV1DeviceDtmImplnCustom : UProfibusDPV1DeviceDtmImpln
    {
        /// <summary>
        /// Set by OnModuleSelected; GetParameters builds channel references only while this list is
        /// non-null and non-empty.
        /// </summary>
        private List<ModuleDefinition> _SelectedModules;
        /// <summary>
        /// Replaced by Load from the persisted "ChannelData" entry and by InitChannelConfiguration
        /// from the package file; its FDTChannel list is the pool GetParameters matches against,
        /// and its channel objects get their bit positions overwritten there.
        /// </summary>
        private ProfibusChannelConfigurations _ProfibusChannelConfigurations;
        protected string _ChannelConfigurationFile;
        /// <summary>
        /// Built by GetParameters and read by GetChannelData; null until GetParameters has run with
        /// modules selected, and again after Dispose.
        /// </summary>
        private List<ProfibusChannel> InputChannelLists;
        private List<ProfibusChannel> OutPutChannelLists;
        /// <summary>
        /// Holds the last channel XML produced by GetChannelData, including when attribute removal
        /// fails.
        /// </summary>
        private string channelXml;
        /// <summary>
        /// Set by OnBMCPDataChange; once non-empty, GetParameters stops rebuilding the BMCP
        /// configuration bytes from the persisted slot modules.
        /// </summary>
        private string SelectedBMCPData;
        /// <summary>
        /// Supplied through SetModuleData; GetConfigurationData returns an empty string while this
        /// is null.
        /// </summary>
        private IOModuleModel _PersistedModulesInfo = null;
        public UProfibusDPV1DeviceDtmImplnCustom(DtmInfo dtmInfo, FrameInformation frameInfo, ParentInformation parentDtmInfo, IUDeviceDtmBOModel deviceModel, IFdtContainer fdtContainer, IFdtDtmPackage package, uDTM.Common.ILogger log, IUDtmChannel channel)
                : base(dtmInfo, frameInfo, parentDtmInfo, deviceModel, fdtContainer, package, log, channel)
        {
            _SelectedModules = new List<ModuleDefinition>();
            _ProfibusChannelConfigurations = new ProfibusChannelConfigurations();            
        }
       
        public override string GetChannelData(string parameterPath, string protocolId, string channelName)
        {
	       // An empty or null result from the base is returned unchanged, without parsing.
	       string retChannelData = base.GetChannelData(parameterPath, protocolId, channelName);

            if (string.IsNullOrEmpty(retChannelData))
            {
                return retChannelData;
            }

            string channelConfigXml = null;
            channelXml = retChannelData;

            // Only the first channel in the returned data is examined; any further channels are
            // dropped from the rebuilt XML below.
            ProfibusChannelConfigurations profibusChannelConfigurations = ProfibusChannelConfigurations.Deserialize(retChannelData);
            ProfibusChannel selectedProfibusChannel = profibusChannelConfigurations.FDTChannel.FirstOrDefault();

            if (selectedProfibusChannel != null)
            {
                // Any signal type other than Input selects the output list, and the list may be
                // null if GetParameters has not built it yet, in which case the null-conditional
                // lookup below yields no match.
                List<ProfibusChannel> channelLists = selectedProfibusChannel.SignalType == SignalTypeEnum.Input ? InputChannelLists : OutPutChannelLists;

                ProfibusChannel ioChannel = channelLists?.Where(io => io.Id == selectedProfibusChannel.Id).FirstOrDefault();

                if (ioChannel != null)
                {
                    // Copies the position packed by GetParameters, e.g. 8 for an input that
                    // follows an 8-bit input, over whatever position the base data carried.
                    selectedProfibusChannel.DpAddress.BitPosition = ioChannel.DpAddress.BitPosition;
                    _Log.Info($"GetChannelData::Updating bitPosition to channelxml ChannelName==>{selectedProfibusChannel.Id}, " +
                        $"BitLength==>{selectedProfibusChannel.DpAddress.BitLength}, BitPosition==>{selectedProfibusChannel.DpAddress.BitPosition} , " +
                        $"SignalType==>{selectedProfibusChannel.SignalType}");

                    // The channel type comes from the configuration held in the field, not from
                    // the data just deserialized, and the result holds this one channel only.
                    channelConfigXml = ProfibusChannelConfigurations.Serialize(new ProfibusChannelConfigurations()
                    {
                        FDTChannelType = _ProfibusChannelConfigurations.FDTChannelType,
                        FDTChannel = new List<ProfibusChannel>() { selectedProfibusChannel }
                    });
                }
            }

            if (!string.IsNullOrEmpty(channelConfigXml))
            {
                _Log.Info("GetChannelData::Updated bitPosition channelxml==>" + channelConfigXml);
                channelXml = channelConfigXml;
            }

            //RemoveTag gatewayBusCategory
            try
            {
                // When no updated XML was built above, channelXml holds the base channel data.
                XmlDocument doc = new XmlDocument();
                // If neither branch above produced new XML, this parses the unmodified base data,
                // so the attribute removal applies in both cases.
                doc.LoadXml(channelXml);

                // GetElementsByTagName searches all descendants of the root, and the first match
                // is edited; if none exists, element is null, the next line throws, and the catch
                // leaves channelXml as it was.
                XmlElement element = doc.DocumentElement.GetElementsByTagName("FDTChannelType").Item(0) as XmlElement;
                element.RemoveAttribute("gatewayBusCategory");
                element.RemoveAttribute("statusChannel");
                channelXml = doc.InnerXml;
                _Log.Info("GetChannelData::Returning xml for channel name " + channelName + " xml - " + channelXml);
            }
            catch (Exception ex)
            {
                // On any parse or edit failure the method still returns channelXml, with the
                // attributes left in place.
                _Log.Error("GetChannelData::Failed to parse the channel xml " + ex.Message);
            }

            return channelXml;
        }

        public override bool Load(List<PersistantStorage> persistanceStorage)
        {
            // A false result from the base stops loading at once; the return statements that
            // follow before SetData is called still return true, because returnStatus is only
            // reassigned by SetData.
            bool returnStatus = base.Load(persistanceStorage);
            if (!returnStatus)
            {
                _Log.Error($"UProfibusDeviceDtmImpln::Load: Reading failed for persistManager");
                return returnStatus;
            }
            // GSD data is read only when the channel is a UDeviceDtm; otherwise it is empty, and
            // an empty value is logged but does not stop loading.
            _GSDData = (_UDtmChannel is uDTMBase.DeviceDtm.UDeviceDtm) ? (_UDtmChannel as uDTMBase.DeviceDtm.UDeviceDtm).GetCommunicationProfileInfo() : string.Empty;
            if (string.IsNullOrEmpty(_GSDData))
            {
                _Log.Error("UProfibusDeviceDtmImpl::HandleInitNew: Failed to get GSD Data, returning false");
            }

            if (_BMCP != null)
            {
                PersistantStorage bmcpEntry = persistanceStorage.Find(delegate (PersistantStorage storage)
                {
                    return storage.Key.Equals("BMCP");
                });
                // A missing BMCP entry ends Load here with returnStatus still true, so channel
                // configuration is not restored.
                if (bmcpEntry == null)
                {
                    _Log.Error("UProfibusDeviceDtmImpln::Load: Status Failed. Reading BMCP data from IPersistStream is Failed");
                    return returnStatus;
                }
                string BMCPValueText = bmcpEntry.Value.ToString();
                // SetData's result becomes the return value; a false result ends Load before
                // channel data is read.
                returnStatus = _BMCP.SetData(BMCPValueText);
                if (!returnStatus)
                {
                    _Log.Error(string.Format("UProfibusDeviceDtmImpln::Load:Status Failed. Unable to Set BMCP data {0} which is read from IPersistStream", BMCPValueText));
                    return returnStatus;
                }
            }
            else
            {
                _Log.Error("UProfibusDeviceDtmImpln::Load: Status Failed. Unable to set the BMCP Data.");
            }
            //Initializing Device Id.
            int DeviceTypeID = 0;
            // The parsed value is used only to detect and log an invalid device type code; loading
            // continues either way.
            if (!int.TryParse(this._DtmInfo.DeviceTypeID.ToString(), out DeviceTypeID))
            {
                _Log.Error(string.Format("UProfibusDeviceDtmImpl::GetParameters: Device Type code is InValid or not found in the device definition {0}", this._DtmInfo.Name));
            }

            #region Initialize Bus Channel Configuration
            PersistantStorage channelDataEntry = persistanceStorage.Find(delegate (PersistantStorage storage)
            {
                return storage.Key.Equals("ChannelData");
            });
            // Without a "ChannelData" entry, Load returns the current status and the channel
            // configuration keeps its previous value.
            if (channelDataEntry == null)
            {
                _Log.Error($"UProfibusDeviceDtmImpl::Load: Reading Bus ChannelConfiguration {_ProfibusChannelConfigurations} from Stream Persist Failed");
                return returnStatus;
            }
            // The same persisted string is deserialized into the field and also passed to
            // InitializeChannels.
            _ProfibusChannelConfigurations = ProfibusChannelConfigurations.Deserialize(channelDataEntry.Value);
            InitializeChannels(channelDataEntry.Value);
            #endregion

            return returnStatus;
        }

        public override string GetParameters(string parameterPath)
        {
            // Runs before the base call, and the dictionary is refilled below only for channels of
            // the current module selection, so channels of deselected modules are not re-added.
            _ChannelsDictionary.RemoveAll();
            string modifiedParameter = base.GetParameters(parameterPath);

            if (string.IsNullOrEmpty(modifiedParameter))
            {
                _Log.Error("UProfibusDPV1DeviceDtmImplnCustom::GetParameters:Returning Empty String");
                return modifiedParameter;
            }
            // When deserialization yields null, the base XML is returned as is.
            DTMParameters dtmParameters = Serializer<DTMParameters>.Deserialize(modifiedParameter);

            if (dtmParameters == null)
            {
                _Log.Error("UProfibusDPV1DeviceDtmImplnCustom::GetParameters:Failed to deserialize Parameters");
                return modifiedParameter;
            }
            try
            {

                if (_SelectedModules != null && _SelectedModules.Count > 0)
                {
                    // Reloads _ProfibusChannelConfigurations from the package file named in
                    // OnModuleSelected; if that fails, the previously held configuration is used
                    // for matching.
                    InitChannelConfiguration();
                    // While no raw configuration string has come through OnBMCPDataChange, the
                    // BMCP configuration bytes are rebuilt on every call from the persisted slot
                    // modules, with spaces removed before hex conversion.
                    if (string.IsNullOrEmpty(SelectedBMCPData))
                    {
                        InitializeBMCP();
                        string cnfgData = GetConfigurationData().Replace(" ", string.Empty);
                        _BMCP.Part3.CnfgData = HexConverter.ConvertToByteArray(cnfgData);
                    }

                    List<ChannelReference> channelRefList = new List<ChannelReference>();
                    InputChannelLists = new List<ProfibusChannel>();
                    OutPutChannelLists = new List<ProfibusChannel>();

                    List<ProfibusChannel> listofinputFDTChannels = new List<ProfibusChannel>();
                    List<ProfibusChannel> listofoutputFDTChannels = new List<ProfibusChannel>();

                    // Sorts by the first run of digits in each SlotId, so "S10" follows "S2"
                    // numerically; a SlotId with no digits makes int.Parse throw, and the catch
                    // below returns the base parameters without references.
                    List<ModuleDefinition> selectedModuleList = (_SelectedModules.OrderBy(item => int.Parse(Regex.Match(item.SlotId, @"\d+").Value))).ToList();
                    if (selectedModuleList == null)
                    {
                        _Log.Error("UProfibusDPV1DeviceDtmImplnCustom::GetParameters:Failed to sort the selected modules in ascending order");
                    }

                    foreach (var item in selectedModuleList)
                    {
                        _Log.Info("UProfibusDPV1DeviceDtmImplnCustom::SortedSelected Modules based on Slots => " + item.SlotId);
                        // A channel belongs to a slot when the first space-separated token of its
                        // Tag equals the SlotId with every ';' removed, e.g. Tag "3 A 12" matches
                        // SlotId "3;".
                        List<ProfibusChannel> SlotRelatedChannels = _ProfibusChannelConfigurations.FDTChannel.Where(x => x.Tag.Split(' ').FirstOrDefault() == item.SlotId.Replace(";", string.Empty)).ToList();
                        if ((SlotRelatedChannels != null) && SlotRelatedChannels.Count > 0)
                        {
                            foreach (var fdtChannel in SlotRelatedChannels)
                            {

                                // Tags with fewer than three tokens get index "0", so they match
                                // only modules whose SelectedIndex is a substring of "0".
                                var index = "0";
                                var tags = fdtChannel.Tag.Split(' ');
                                if (tags.Count() > 2)
                                {
                                    _Log.Info($"UProfibusDPV1DeviceDtmImplnCustom::GetParameters: Index Value {tags[2]}");
                                    index = tags[2];
                                }

                                // Contains is a substring test: a SelectedIndex of "1" also
                                // matches an index of "12".
                                if ((index != null) && (index.Contains(item.SelectedIndex)))
                                {
                                    List<ChannelReference> refids = new List<ChannelReference>();
                                    refids.Add(new ChannelReference()
                                    {
                                        Idref = (fdtChannel.Id)
                                    });

                                    foreach (var refid in refids)
                                    {
                                        // A reference and its dictionary entry are added only
                                        // once.
                                        if (!channelRefList.Exists(c => c.Idref == refid.Idref))
                                        {
                                            channelRefList.Add(refid);
                                            //to set Bitposition for each individual FDT channel                                        
                                            var slotChannel = SlotRelatedChannels.Find(c => c.Id == refid.Idref);

                                            // Channels land in the input or output list in
                                            // sorted-slot order, which fixes their packed bit
                                            // positions below; channels with any other signal type
                                            // get a reference but no bit position.
                                            if (slotChannel != null && slotChannel.SignalType == SignalTypeEnum.Input)
                                            {
                                                listofinputFDTChannels.Add(slotChannel);
                                            }
                                            else if (slotChannel != null && slotChannel.SignalType == SignalTypeEnum.Output)
                                            {
                                                listofoutputFDTChannels.Add(slotChannel);
                                            }
                                        UFdtDtmChannel fdtChannelUI = new UFdtDtmChannel(_Log, refid.Idref, this._UDtmChannel, this._DtmInfo);
                                        _ChannelsDictionary.Add(refid.Idref, fdtChannelUI);
                                        _Log.Info("UProfibusDPV1DeviceDtmImplnCustom::ChannelsSelected in ChannelDictionary => " + fdtChannel.Id);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Input and output positions are packed separately, so each list starts again
                    // at bit 0.
                    InputChannelLists = GetInputBitPositions(listofinputFDTChannels);
                    OutPutChannelLists = GetOutputBitPositions(listofoutputFDTChannels);
                    //Assign the Channel References to the Device; 
                    dtmParameters?.DtmDevice.ChannelReferences.ChannelReference.Clear();
                    // Replaces the references from the base XML with the set built above, in
                    // sorted-slot order.
                    dtmParameters.DtmDevice.ChannelReferences.ChannelReference = channelRefList;
                    _Log.Info(String.Format("Parameter XML : {0}", dtmParameters.ToString()));
                    return dtmParameters.ToString();


                }
                else
                {
                    // With no modules selected, the returned XML carries no channel references at
                    // all.
                    dtmParameters.DtmDevice.ChannelReferences = null;
                }
            }
            catch (Exception ex)
            {
                // After an exception, the parameters are returned as deserialized, without updated
                // references; the input and output lists and the dictionary keep whatever was
                // built before the failure.
                _Log.Exception($"UProfibusDPV1DeviceDtmImplnCustom::GetParameters::Failed to Select the Selected channel when Get ParametersCalled {ex.Message}", ex);

            }
            return dtmParameters.ToString();

        }

        /// <summary>
        /// Stores the reference only; GetConfigurationData reads it when GetParameters or a caller
        /// asks for configuration data.
        /// </summary>
        public void SetModuleData(IOModuleModel persistedModulesInfo)
        {
            _PersistedModulesInfo = persistedModulesInfo;
        }

        /// <summary>
        /// Get Configuration data
        /// </summary>
        public string GetConfigurationData()
        {
            // Builds the module configuration string by concatenating, slot by slot in Slots
            // order, the Data of each slot's selected module, e.g. "A1 B2" then "C3" gives "A1
            // B2C3", which GetParameters turns into "A1B2C3".
            _Log.Info("UProfibusDPV1DeviceDtmImplnCustom (+) GetConfigurationData");
            string result = string.Empty;

            try
            {
                if (_PersistedModulesInfo != null)
                {

                    foreach (SlotDefinition slot in _PersistedModulesInfo.Slots)
                    {
                        // Records each slot's current selection as its saved selection before any
                        // data is read; a null slot or selected module throws here and the catch
                        // returns an empty string.
                        slot.SavedSelectedModuleId = slot.SelectedModule.ID;

                    }
                    StringBuilder builder = new StringBuilder();
                    foreach (SlotDefinition slot in _PersistedModulesInfo.Slots)
                    {
                        if (slot != null)
                        {
                            // A selected ID not found in the slot's ModulesList contributes
                            // nothing, and the slot is skipped.
                            ModuleDefinition moduleDef = slot.ModulesList.Where(M => M.ID == slot.SelectedModule.ID).FirstOrDefault();
                            if (moduleDef != null)
                            {
                             builder.Append(moduleDef.Data);
                            }
                        }
                    }
                    result = builder.ToString();
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and result stays empty, because it is only assigned
                // after the loop completes.
                _Log.Exception($"UProfibusDPV1DeviceDtmImplnCustom::SaveConfiguration Failed to save the configuration,Exception occured{ex.Message}", ex);
            }
            _Log.Info("UProfibusDPV1DeviceDtmImplnCustom (-) GetConfigurationData");
            return result;
        }


        /// <summary>
        /// Packs the channels back to back in list order: each channel's BitPosition is the sum of
        /// the BitLengths before it, e.g. lengths 8, 16, 1 give positions 0, 8, 24. The channel
        /// objects are updated in place and returned in the same order.
        /// </summary>
        private List<ProfibusChannel> GetInputBitPositions(List<ProfibusChannel> listofinputFDTChannels)
        {
            // Holds the running end position after each channel; only its last value is ever read.
            List<uint> BitPosition = new List<uint>();
            List<ProfibusChannel> modifiedInputChannelList = new List<ProfibusChannel>();
            foreach (var FDTchannel in listofinputFDTChannels)
            {
                var bitlength = FDTchannel.DpAddress.BitLength;
                if (BitPosition.Count == 0)
                {
                    //Initially Bit Position will be Zero
                    uint lastbitposition = 0;
                    // uint addition, so the first end position equals the first channel's
                    // BitLength.
                    var calculatedsum = lastbitposition + bitlength;
                    BitPosition.Add(calculatedsum);
                    FDTchannel.DpAddress.BitPosition = lastbitposition;
                    modifiedInputChannelList.Add(FDTchannel);
                    _Log.Info(string.Format("UProfibusDPV1DeviceDtmImplnCustom::GetinputBitPostion:ChannelId ==>{0} , BitLength==>{1} , BitPosition==>{2}, SignalType==>{3}", FDTchannel.Id, FDTchannel.DpAddress.BitLength, FDTchannel.DpAddress.BitPosition, FDTchannel.SignalType));

                }
                else
                {
                    //Last will be the last appended Value in the List
                    var lastbitposition = BitPosition.LastOrDefault();
                    // The previous channel's end becomes this channel's start before this
                    // channel's length is added.
                    FDTchannel.DpAddress.BitPosition = lastbitposition;
                    var calculatedsum = bitlength + lastbitposition;
                    BitPosition.Add(calculatedsum);
                    modifiedInputChannelList.Add(FDTchannel);
                    _Log.Info(string.Format("UProfibusDPV1DeviceDtmImplnCustom::GetinputBitPostion:ChannelId ==>{0} , BitLength==>{1} , BitPosition==>{2}, SignalType==>{3}", FDTchannel.Id, FDTchannel.DpAddress.BitLength, FDTchannel.DpAddress.BitPosition, FDTchannel.SignalType));

                }



            }
            return modifiedInputChannelList;
        }
        /// <summary>
        /// Same packing as for inputs with its own running total, e.g. output lengths 4 and 4 give
        /// positions 0 and 4 whatever the inputs use.
        /// </summary>
        private List<ProfibusChannel> GetOutputBitPositions(List<ProfibusChannel> listofoutputFDTChannels)
        {
            List<uint> BitPosition = new List<uint>();
            List<ProfibusChannel> modifiedOutPutChannelList = new List<ProfibusChannel>();
            foreach (var FDTchannel in listofoutputFDTChannels)
            {

                var bitlength = FDTchannel.DpAddress.BitLength;
                if (BitPosition.Count == 0)
                {
                    //Initially Bit Position will be Zero
                    uint lastbitposition = 0;
                    var calculatedsum = lastbitposition + bitlength;
                    BitPosition.Add(calculatedsum);
                    FDTchannel.DpAddress.BitPosition = lastbitposition;
                    modifiedOutPutChannelList.Add(FDTchannel);
                    _Log.Info(string.Format("UProfibusDPV1DeviceDtmImplnCustom::GetoutputBitPostion:ChannelId ==>{0} , BitLength==>{1} , BitPosition==>{2}, SignalType==>{3}", FDTchannel.Id, FDTchannel.DpAddress.BitLength, FDTchannel.DpAddress.BitPosition, FDTchannel.SignalType));

                }
                else
                {
                    //Last will be the last appended Value in the List
                    var lastbitposition = BitPosition.LastOrDefault();
                    FDTchannel.DpAddress.BitPosition = lastbitposition;
                    var calculatedsum = bitlength + lastbitposition;
                    BitPosition.Add(calculatedsum);
                    modifiedOutPutChannelList.Add(FDTchannel);
                    _Log.Info(string.Format("UProfibusDPV1DeviceDtmImplnCustom::GetoutputBitPostion:ChannelId ==>{0} , BitLength==>{1} , BitPosition==>{2}, SignalType==>{3}", FDTchannel.Id, FDTchannel.DpAddress.BitLength, FDTchannel.DpAddress.BitPosition, FDTchannel.SignalType));

                }
            }
            return modifiedOutPutChannelList;
        }

        /// <summary>
        /// Reads the configuration file named by OnModuleSelected from the package; the using block
        /// disposes the stream on every path.
        /// </summary>
        private void InitChannelConfiguration()
        {
            using (System.IO.Stream stream = _Package.GetFileStream(_ChannelConfigurationFile))
            {
                if (stream == null)
                {
                    // Could not find file. Proceed anyway   

                    _ProfibusChannelConfigurations = Serializer<ProfibusChannelConfigurations>.Deserialize(_ChannelConfigurationFile);
                    return;
                }
                try
                {
                    // Deserialize into ProfibusChannelConfigurations
                    System.Xml.Serialization.XmlSerializer serializer = new XmlSerializer(typeof(ProfibusChannelConfigurations));
                    object deserialized = serializer.Deserialize(stream);
                    // If the result is not a ProfibusChannelConfigurations, the field keeps its
                    // previous value.
                    if ((deserialized == null) || !(deserialized is ProfibusChannelConfigurations))
                    {
                        _Log.Error("UProfibusDPV1DeviceDtmImplnCustom::InitializeChannels:" +
                                      "Channel Initialization Failed to serialize the Dtm Channel Configuration");
                        return;
                    }
                    _ProfibusChannelConfigurations = deserialized as ProfibusChannelConfigurations;

                }
                catch (Exception ex)
                {
                    // Deserialization errors are logged and also leave the previous configuration
                    // in place.
                    _Log.Exception($"UProfibusDPV1DeviceDtmImplnCustom::InitChannelConfiguration::Channel Initialization Failed {ex.Message}", ex);
                    return;
                }

            }

        }


        public void OnModuleSelected(List<ModuleDefinition> moduleDefinitions, string channelConfigurationfile)
        {
            // Keeps the caller's list object itself; GetParameters sorts a copy and does not
            // change this list.
            _SelectedModules = moduleDefinitions;
            _ChannelConfigurationFile = channelConfigurationfile;
            // The selection takes effect in the next GetParameters call, which reloads the channel
            // configuration from the stored file.
            OnParameterChanged();

        }
        public void OnBMCPDataChange(string moduleData)
        {
            _Log.Info("UProfibusDPV1DeviceDtmImplnCustom (+) OnBMCPDataChange");
            // Stored before the try, so even if conversion below throws, GetParameters no longer
            // rebuilds configuration bytes from the persisted modules.
            SelectedBMCPData = moduleData;
            try
            {
                // Update Bmcp only when Configuration is change

                InitializeBMCP();
                // The raw string is passed to the converter as given, without the space removal
                // GetParameters applies to its own data.
                _BMCP.Part3.CnfgData = HexConverter.ConvertToByteArray(moduleData);
                OnParameterChanged();
                _Log.Info($"UProfibusDPV1DeviceDtmImplnCustom::OnBMCPDataChange, BMCP Part3 Data=> {_BMCP.Part3.CnfgData}");
                _Log.Info($"UProfibusDPV1DeviceDtmImplnCustom::OnBMCPDataChange, BMCP Data=> {moduleData}");
            }
            catch (Exception ex)
            {
                _Log.Exception($"UProfibusDPV1DeviceDtmImplnCustom:: Failed to save the configuration,Exception occured{ex.Message}", ex);
            }
            _Log.Info("UProfibusDPV1DeviceDtmImplnCustom (-) OnBMCPDataChange");
        }
        /// <summary>
        /// Clears and nulls the per-instance lists and strings before the base disposes; afterwards
        /// GetParameters sees no selected modules and returns XML without channel references.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                if (_SelectedModules != null)
                {
                    _SelectedModules.Clear();
                    _SelectedModules = null;

                }
                if (InputChannelLists != null)
                {
                    InputChannelLists.Clear();
                    InputChannelLists = null;

                }
                if (OutPutChannelLists != null)
                {
                    OutPutChannelLists.Clear();
                    OutPutChannelLists = null;

                }
                _ProfibusChannelConfigurations = null;
                _ChannelConfigurationFile = null;
                channelXml = null;
            }

            base.Dispose(disposing);
        }

    }

}
