/*
 * Reports the outcome of a commit as an overall StatusCode plus a sequence of FailedParameter
 * entries. Each entry gives a parameter's name, label, status and error message. Both classes are
 * read through Get methods and have no setters.
 */
using System;
using System.Collections.Generic;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class FailedParameter
    {
        private string _name;
        private string _label;
        private StatusCode _status;
        private String _errorMessage;

        public FailedParameter(string name, string label, StatusCode status, String errorMessage)
        {
            _name = name;
            _label = label;
            _status = status;
            _errorMessage = errorMessage;
        }

        public string GetName()
        {
            return _name;
        }

        public string GetLabel()
        {
            return _label;
        }

        public StatusCode GetStatus()
        {
            return _status;
        }

        public String GetErrorMessage()
        {
            return _errorMessage;
        }
    }

    public class CommitResult
    {
        public CommitResult(StatusCode resultCode, IEnumerable<FailedParameter> failedParameters)
        {
            _resultCode = resultCode;
            // The sequence reference is stored as passed and null is not rejected. Readers
            // therefore see later changes made to it and may get null back.
            _failedParameters = failedParameters;
        }

        public StatusCode GetResultCode()
        {
            return _resultCode;
        }

        public IEnumerable<FailedParameter> GetFailedParameters()
        {
            return _failedParameters;
        }

        private StatusCode _resultCode;
        private IEnumerable<FailedParameter> _failedParameters;
    }
}
