using System.Windows;

namespace uDTMBase.Common
{
    /// <summary>
    /// Conversions between the WPF message box values and the FDT user dialog values.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// The FDT buttons for the message box buttons.
        /// </summary>
        public static MessageButtons ConvertToFdtMessageButtons(MessageBoxButton buttons)
        {
            switch (buttons)
            {
                case MessageBoxButton.OKCancel:
                    return MessageButtons.FDT_MB_OKCANCEL;
                case MessageBoxButton.YesNo:
                    return MessageButtons.FDT_MB_YESNO;
                case MessageBoxButton.YesNoCancel:
                    return MessageButtons.FDT_MB_YESNOCANCEL;
                default:
                    return MessageButtons.FDT_MB_OK;
            }
        }

        /// <summary>
        /// The FDT message kind for the message box icon; no icon counts as information.
        /// </summary>
        public static MessageType ConvertToFdtMessageType(MessageBoxImage icon)
        {
            switch (icon)
            {
                case MessageBoxImage.Warning:
                    return MessageType.FDT_MT_WARNING;
                case MessageBoxImage.Error:
                    return MessageType.FDT_MT_ERROR;
                case MessageBoxImage.Question:
                    return MessageType.FDT_MT_QUESTION;
                default:
                    return MessageType.FDT_MT_INFORMATION;
            }
        }

        /// <summary>
        /// The message box result for the frame's answer; FDT_NOK (not shown) gives None.
        /// </summary>
        public static MessageBoxResult ConvertToWinMsgBoxResult(ResultMessage result)
        {
            switch (result)
            {
                case ResultMessage.FDT_OK:
                    return MessageBoxResult.OK;
                case ResultMessage.FDT_CANCEL:
                    return MessageBoxResult.Cancel;
                case ResultMessage.FDT_YES:
                    return MessageBoxResult.Yes;
                case ResultMessage.FDT_NO:
                    return MessageBoxResult.No;
                default:
                    return MessageBoxResult.None;
            }
        }
    }
}
