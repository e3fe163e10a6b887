/*
 * Carries the outcome of a change notification: a Value, its StatusCode, a client handle and
 * optional error detail in InnerErrorInfo. InnerErrorInfo can be changed through setters, but
 * ChangeNotificationData cannot be changed once built.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Error detail made of a symbolic id plus optional text and locale. The shorter constructors
    /// set the parts they don't take to null.
    /// </summary>
    public class InnerErrorInfo
    {
        private string _symbolicId;
        private string _errorText;
        private string _errorLocale;

        public InnerErrorInfo(string symbolicId, string errorText, string errorLocale)
        {
            _symbolicId = symbolicId;
            _errorText = errorText;
            _errorLocale = errorLocale;
        }

        public InnerErrorInfo(string symbolicId, string errorText)
        {
            _symbolicId = symbolicId;
            _errorText = errorText;
            _errorLocale = null;
        }

        public InnerErrorInfo(string symbolicId)
        {
            _symbolicId = symbolicId;
            _errorText = null;
            _errorLocale = null;
        }

        /// <summary>
        /// All three properties have setters, so an instance held by several results can change
        /// after it is built.
        /// </summary>
        public string SymbolicId
        {
            get { return _symbolicId; }
            set { _symbolicId = value; }
        }

        public string ErrorText
        {
            get { return _errorText; }
            set { _errorText = value; }
        }

        public string ErrorLocale
        {
            get { return _errorLocale; }
            set { _errorLocale = value; }
        }
    };

    public class ChangeNotificationData
    {
        private Value _Value;
        private StatusCode _StatusCode;
        private UInt32 _ClientHandle;
        private InnerErrorInfo _InnerErrorInfo;

        public ChangeNotificationData(Value value, StatusCode statusCode, UInt32 clientHandle, InnerErrorInfo innerErrorInfo)
        {
            _Value = value;
            _StatusCode = statusCode;
            _ClientHandle = clientHandle;
            _InnerErrorInfo = innerErrorInfo;
        }

        /// <summary>
        /// This overload leaves InnerErrorInfo null, so readers must test for null before reading
        /// its fields.
        /// </summary>
        public ChangeNotificationData(Value value, StatusCode statusCode, UInt32 clientHandle)
        {
            _Value = value;
            _StatusCode = statusCode;
            _ClientHandle = clientHandle;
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

        public UInt32 ClientHandle
        {
            get { return _ClientHandle; }
        }

        public InnerErrorInfo InnerErrorInfo
        {
            get { return _InnerErrorInfo; }
        }
    }
}
