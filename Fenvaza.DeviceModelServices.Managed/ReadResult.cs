/*
 * Carries the result of reading one item: its Value, StatusCode, source timestamp and optional
 * InnerErrorInfo detail, all fixed at construction.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class ReadResult
    {
        private Value _Value;
        private StatusCode _StatusCode;
        /// <summary>
        /// DateTime is a value type, so SourceTimestamp always has a value, stored exactly as
        /// passed.
        /// </summary>
        private DateTime _SourceTimestamp;
        private InnerErrorInfo _InnerErrorInfo;

        public ReadResult(Value value, StatusCode statusCode, DateTime sourceTimestamp, InnerErrorInfo innerErrorInfo)
        {
            _Value = value;
            _StatusCode = statusCode;
            _SourceTimestamp = sourceTimestamp;
            _InnerErrorInfo = innerErrorInfo;
        }

        /// <summary>
        /// This overload leaves InnerErrorInfo null, so readers must check for null before using
        /// it.
        /// </summary>
        public ReadResult(Value value, StatusCode statusCode, DateTime sourceTimestamp)
        {
            _Value = value;
            _StatusCode = statusCode;
            _SourceTimestamp = sourceTimestamp;
            _InnerErrorInfo = null;
        }

        public Value Value
        {
            get { return _Value; }
        }

        public StatusCode StatusCode
        {
            get { return _StatusCode; }
        }

        public DateTime SourceTimestamp
        {
            get { return _SourceTimestamp; }
        }

        public InnerErrorInfo InnerErrorInfo
        {
            get { return _InnerErrorInfo; }
        }
    }
}
