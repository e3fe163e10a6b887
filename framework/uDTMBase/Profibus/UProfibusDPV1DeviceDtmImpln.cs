using System;
using System.Collections.Generic;
using System.Linq;
using FDT100;
using uDTM.Common;
using uDTM.Core;
using uDTM.Core2;
using uDTM.DataTypes;
using uDTM.DataTypes.Profibus;
using uDTMBase.Common;
using uDTMBase.DeviceDtm.Channels;
using uDTMBase.DeviceDtm.DeviceModel;

namespace uDTM.Profibus.DPV1
{
    /// <summary>
    /// The device side of a PROFIBUS DPV1 device DTM: its channels, its bus master configuration
    /// (BMCP) and its parameter document. Device DTMs derive from it to add their own modules.
    /// It lives in the uDTMBase assembly because it is built on uDTMBase's channel and storage types.
    /// </summary>
    public class UProfibusDPV1DeviceDtmImpln : IDisposable
    {
        /// <summary>The logger.</summary>
        protected ILogger _Log;
        /// <summary>What the DTM knows about itself.</summary>
        protected DtmInfo _DtmInfo;
        /// <summary>The DTM that owns the channels.</summary>
        protected IUDtmChannel _UDtmChannel;
        /// <summary>The DTM's package files.</summary>
        protected IFdtDtmPackage _Package;
        /// <summary>The bus master configuration of the device.</summary>
        protected BusMasterConfiguration _BMCP;
        /// <summary>The device's communication profile (GSD) text.</summary>
        protected string _GSDData;
        /// <summary>The channels offered to the frame, by id.</summary>
        protected UFdtDtmChannelDictionary _ChannelsDictionary = new UFdtDtmChannelDictionary();

        private IFdtContainer _FdtContainer;
        private ProfibusChannelConfigurations _ChannelConfigurations;

        /// <summary>
        /// Creates the device implementation with the frame's objects and the DTM's.
        /// </summary>
        public UProfibusDPV1DeviceDtmImpln(DtmInfo dtmInfo, FrameInformation frameInfo, ParentInformation parentDtmInfo, IUDeviceDtmBOModel deviceModel, IFdtContainer fdtContainer, IFdtDtmPackage package, ILogger log, IUDtmChannel channel)
        {
            _DtmInfo = dtmInfo;
            _FdtContainer = fdtContainer;
            _Package = package;
            _Log = log;
            _UDtmChannel = channel;
            _BMCP = new BusMasterConfiguration();
        }

        /// <summary>
        /// Restores the stored state; false when the frame gave none.
        /// </summary>
        public virtual bool Load(List<PersistantStorage> persistanceStorage)
        {
            return persistanceStorage != null;
        }

        /// <summary>
        /// Returns the parameter document: the device, its BMCP configuration data as hex and a
        /// reference to each channel in the channel dictionary.
        /// </summary>
        public virtual string GetParameters(string parameterPath)
        {
            DTMParameters parameters = new DTMParameters()
            {
                DtmDevice = new DtmDevice()
                {
                    Name = _DtmInfo.Name,
                    BusMasterConfigurationData = BitConverter.ToString(_BMCP.Part3.CnfgData).Replace("-", string.Empty),
                    ChannelReferences = new ChannelReferences()
                    {
                        ChannelReference = _ChannelsDictionary.Keys.Select(id => new ChannelReference() { Idref = id }).ToList()
                    }
                }
            };
            return parameters.ToString();
        }

        /// <summary>
        /// Returns the channel configuration XML holding only the named channel, or an empty string
        /// when the channel is not in the channel dictionary or not in the configuration.
        /// </summary>
        public virtual string GetChannelData(string parameterPath, string protocolId, string channelName)
        {
            ProfibusChannel channel = _ChannelConfigurations?.FDTChannel.FirstOrDefault(c => c.Id == channelName);
            if (channel == null || !_ChannelsDictionary.ContainsKey(channelName))
            {
                return string.Empty;
            }
            return ProfibusChannelConfigurations.Serialize(new ProfibusChannelConfigurations()
            {
                FDTChannelType = _ChannelConfigurations.FDTChannelType,
                FDTChannel = new List<ProfibusChannel>() { channel }
            });
        }

        /// <summary>
        /// Takes the channel configuration from its XML text.
        /// </summary>
        protected void InitializeChannels(string channelConfigurationXml)
        {
            _ChannelConfigurations = ProfibusChannelConfigurations.Deserialize(channelConfigurationXml);
        }

        /// <summary>
        /// Starts a new BMCP, empty of configuration data.
        /// </summary>
        protected void InitializeBMCP()
        {
            _BMCP = new BusMasterConfiguration();
        }

        /// <summary>
        /// Tells the frame that the parameters changed.
        /// </summary>
        protected void OnParameterChanged()
        {
            _FdtContainer?.OnParameterChanged(_DtmInfo.Name);
        }

        /// <summary>
        /// Releases the channels.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases the channels when disposing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _ChannelsDictionary.RemoveAll();
            }
        }
    }
}
