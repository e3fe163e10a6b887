using System;
using System.Collections.Generic;
using System.IO;
using FDT100;
using uDTM.Common.DtmCommunication;
using uDTM.Core2;
using uDTM.DataTypes;
using uDTMBase.Common;
using uDTMBase.DeviceDtm.Channels;

namespace uDTMBase.DeviceDtm
{
    /// <summary>
    /// A device DTM as the FDT frame sees it: the frame creates it, gives it its container and its
    /// online communication, loads its stored state, asks for its parameters, channel data and
    /// printed documentation, and disposes of it.
    /// </summary>
    public abstract class UDeviceDtm : IUDtmChannel, IDisposable
    {
        /// <summary>
        /// The files the DTM ships with.
        /// </summary>
        protected IFdtDtmPackage _Package;

        private string _CommunicationProfileFile;

        /// <summary>
        /// Creates the DTM with its package and the package file that holds the device's
        /// communication profile (its GSD).
        /// </summary>
        protected UDeviceDtm(IFdtDtmPackage package, string communicationProfileFile)
        {
            _Package = package;
            _CommunicationProfileFile = communicationProfileFile;
        }

        /// <summary>
        /// Returns the text of the device's communication profile (GSD); empty when the package
        /// does not hold it.
        /// </summary>
        public string GetCommunicationProfileInfo()
        {
            using (Stream stream = _Package.GetFileStream(_CommunicationProfileFile))
            {
                if (stream == null)
                {
                    return string.Empty;
                }
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Starts the DTM in the frame's container with the frame's online communication.
        /// </summary>
        public abstract bool Initialize(IFdtContainer fdtContainer, IOnlineCommunication onlineCommunication);

        /// <summary>
        /// Restores the state the frame stored for the DTM.
        /// </summary>
        public abstract bool Load(List<PersistantStorage> persistantStorage);

        /// <summary>
        /// Returns the DTM's parameter document.
        /// </summary>
        public abstract string GetParameters(string parameterPath);

        /// <summary>
        /// Returns the data of one channel.
        /// </summary>
        public abstract string GetChannelData(string parameterPath, string protocolId, string channelName);

        /// <summary>
        /// Returns the printed documentation for the given function as XML.
        /// </summary>
        public abstract string GetDocumentation(int functionCallId, OperationMode operationMode);

        /// <summary>
        /// Stops the DTM.
        /// </summary>
        public abstract void Dispose();
    }
}
