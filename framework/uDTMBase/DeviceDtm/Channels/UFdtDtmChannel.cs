using System.Collections.Generic;
using uDTM.Common;
using uDTMBase.Common;

namespace uDTMBase.DeviceDtm.Channels
{
    /// <summary>
    /// One channel a device DTM offers to the frame.
    /// </summary>
    public class UFdtDtmChannel
    {
        private ILogger _Log;
        private IUDtmChannel _UDtmChannel;
        private DtmInfo _DtmInfo;

        /// <summary>
        /// Creates the channel with the given id of the given DTM.
        /// </summary>
        public UFdtDtmChannel(ILogger log, string id, IUDtmChannel uDtmChannel, DtmInfo dtmInfo)
        {
            _Log = log;
            Id = id;
            _UDtmChannel = uDtmChannel;
            _DtmInfo = dtmInfo;
        }

        /// <summary>
        /// The channel's id.
        /// </summary>
        public string Id { get; }
    }

    /// <summary>
    /// The channels of a DTM by id.
    /// </summary>
    public class UFdtDtmChannelDictionary : Dictionary<string, UFdtDtmChannel>
    {
        /// <summary>
        /// Removes every channel.
        /// </summary>
        public void RemoveAll()
        {
            Clear();
        }
    }
}
