using System;
using System.Collections.Generic;
using System.Windows;
using uDTM.Common;
using uDTM.Common.DataContracts;
using uDTM.DataTypes;
using uFDI.Infrastructure.Datatypes;
using uFDI.Infrastructure.DeviceAccess;
using uFdiDtm.DataContracts.ActionManagement;
using uFdiDtm.DeviceUI;

namespace uDTMBase.Common
{
    /// <summary>
    /// The device UI's access to the business object: user dialogs through the frame's user
    /// dialog, the business object's callbacks handed on to the views, and action requests
    /// answered by the user. (It lives beside the device UI framework, whose IUiDmsHandler it is.)
    /// </summary>
    public class UiDmsHandler : IUiDmsHandler
    {
        private ILogger _Log;

        /// <summary>
        /// Creates the handler over the business object's connector.
        /// </summary>
        public UiDmsHandler(IUDtmUIConnector2 dtmUIConnector, ILogger log)
        {
            DtmUIConnector = dtmUIConnector;
            _Log = log;
        }

        /// <summary>The business object's connector.</summary>
        public IUDtmUIConnector2 DtmUIConnector { get; private set; }

        /// <summary>Raised when values of a subscription changed.</summary>
        public event DataChangeCallback DataChanged;

        /// <summary>
        /// Hands changed values of a subscription on to the views.
        /// </summary>
        public void InvokeDataChangeCallback(SubscriptionId subscriptionId, uDTMList<ChangeNotificationData> values)
        {
            DataChanged?.Invoke(subscriptionId, values);
        }

        /// <summary>
        /// Asks the user about the server's action request and sends the answer back to the server.
        /// </summary>
        public void InvokeActionRequest(BuiltinArgs builtinArgs)
        {
            MessageBoxResult result = ShowUserDialog(builtinArgs.Label, builtinArgs.Message, MessageBoxImage.Question, MessageBoxButton.OKCancel);
            DtmUIConnector.FdiService.SendActionResponse(builtinArgs.InstanceId, builtinArgs.TransactionId, new ActionResponseInfo() { Accepted = result == MessageBoxResult.OK });
        }

        /// <summary>
        /// Shows an error answer of the business object to the user; other answers need nothing.
        /// </summary>
        public void InvokeFdiResponse(FdiResponse fdiResponse)
        {
            if (fdiResponse.IsErrorResponse)
            {
                _Log.Error($"UiDmsHandler::InvokeFdiResponse: request {fdiResponse.InvokeId} failed: {fdiResponse.ResponseData}");
                ShowUserDialog(fdiResponse.InvokeId, Convert.ToString(fdiResponse.ResponseData), MessageBoxImage.Error, MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Shows a message box through the frame's user dialog; FDT_NOK (no answer) maps to None.
        /// </summary>
        public MessageBoxResult ShowUserDialog(string title, string messageBoxText, MessageBoxImage icon, MessageBoxButton buttons)
        {
            FDTUserMessage userMessage = new FDTUserMessage()
            {
                Title = title,
                TextLine = new List<TextLine>() { new TextLine() { String = messageBoxText } },
                MessageButtons = Extensions.ConvertToFdtMessageButtons(buttons),
                MessageType = Extensions.ConvertToFdtMessageType(icon),
                MessageDefault = MessageDefault.FDT_MD_OK
            };
            string answer = DtmUIConnector.ShowUserDialog(Serializer<FDTUserMessage>.Serialize(userMessage));
            ResultMessage result;
            return Extensions.ConvertToWinMsgBoxResult(Enum.TryParse(answer, out result) ? result : ResultMessage.FDT_NOK);
        }

        /// <summary>
        /// Drops the views' handlers and the connector.
        /// </summary>
        public void Dispose()
        {
            DataChanged = null;
            DtmUIConnector = null;
        }
    }
}
