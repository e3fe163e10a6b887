/*
 * Specifies an item to monitor: a node, one of its attributes, an optional array index range, a
 * client handle and a sampling interval. All are fixed at construction.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class MonitoredItemSpecifier
    {
        private string _Node;
        private AttributeType _Attribute;
        private ArrayIndexRange _Range;
        private UInt32 _ClientHandle;
        private UInt32 _SamplingInterval;

        public MonitoredItemSpecifier(string node, AttributeType attribute, ArrayIndexRange range, UInt32 clientHandle, UInt32 samplingInterval)
        {
            _Node = node;
            _Attribute = attribute;
            _Range = range;
            _ClientHandle = clientHandle;
            _SamplingInterval = samplingInterval;
        }

        /// <summary>
        /// This overload takes no range and sets Range to null, so consumers must handle a null
        /// Range.
        /// </summary>
        public MonitoredItemSpecifier(string node, AttributeType attribute, UInt32 clientHandle, UInt32 samplingInterval)
        {
            _Node = node;
            _Attribute = attribute;
            _Range = null;
            _ClientHandle = clientHandle;
            _SamplingInterval = samplingInterval;
        }


        public string Node
        {
            get { return _Node; }
        }

        public AttributeType Attribute
        {
            get { return _Attribute; }
        }

        public ArrayIndexRange Range
        {
            get { return _Range; }
        }

        public UInt32 ClientHandle
        {
            get { return _ClientHandle; }
        }

        public UInt32 SamplingInterval
        {
            get { return _SamplingInterval; }
        }
    }
}
