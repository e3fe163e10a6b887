using System;

namespace Fenvaza.DeviceModelServices.Managed
{
  /// <summary>
  /// Specifies the Updownload dialog interface.
  /// </summary>
  /// <remarks>
  /// The asynchronous operations in this interface do not fail. Anyway all of these asynchronous operations must be completed matching the completion reason of the callback.
  /// </remarks>
  public interface IUpDownloadDialog
  {
    /// <summary>
    /// Specifies the message id of the message descriptor for a message.
    /// </summary>
    public enum MessageId
    {
      /// <summary>
      /// Underlying values follow declaration order starting at 0. Inserting or reordering members
      /// shifts the numbers of all later members for any code that stores or exchanges them as
      /// integers.
      /// </summary>
      generic_message,
      developer_download_failed_offline_condition_check,
      developer_upload_failed_condition_read,
      upload_conditions_variable_read_failed,
      updownload_conditions_variable_read_failed,
      download_item_path_not_available,
      developer_download_root_menu_not_available,
      developer_upload_root_menu_not_available,
      updownload_error_not_connected,
      updownload_error_aborted_by_pre_action,
      download_error_download_check,
      updownload_unexpected_error,
      updownload_additional_error_info,
      updownload_error_invalid_parameter,
      updownload_error_read_parameter,
      updownload_error_read_parameter_bad_status_code,
      updownload_warning_read_parameter,
      updownload_warning_read_parameter_bad_status_code,
      download_error_read_parameter_different,
      download_error_write_parameter,
      download_error_write_parameter_bad_status_code,
      download_error_write_parameter_mode_blk_target,
      download_aborted_failed_write_mode_blk_target,
      download_warning_write_parameter,
      download_warning_write_parameter_bad_status_code,
      upload_error_read_parameter,
      upload_error_read_parameter_bad_status_code,
      download_error_variable_out_of_ranges,
      download_error_variable_uncertain_dominant_value_changed,
      developer_download_error_transaction_not_found,
      developer_legacy_download_no_items,
      developer_download_error_condition_before_parameter,
      download_progress_prepare_download,
      download_progress_finish_download,
      upload_progress_finish_upload,
      download_progress_write_parameters,
      upload_progress_read_parameters,
      developer_upload_check_failed,
      developer_upload_item_already_uploaded,
      download_finished_dataset_changed_question,
      method_execution_failed,
      developer_method_user_interface_built_not_allowed,
      developer_transaction_selection_first_transaction,
      developer_download_prepost_write_collection_with_condition
    }

    /// <summary>
    /// Specifies the message descriptor informing about a message coming from the Device Model Services.
    /// </summary>
    public class MessageDescriptor
    {
      /// <summary>
      /// Specifies the message id.
      /// </summary>
      public MessageId MessageId;
      /// <summary>
      /// Specifies the expanded name of the DEFAULT_VALUE operation variable.
      /// </summary>
      public String OperationVariable;
      /// <summary>
      /// Specifies the expanded name of the DEFAULT_VALUE dependent variable.
      /// </summary>
      public String DependentVariable;
      /// <summary>
      /// Specifies the expanded name of the operation item.
      /// </summary>
      public String OperationItem;
      /// <summary>
      /// Specifies the expanded name of the operation menu.
      /// </summary>
      public String OperationMenu;
      /// <summary>
      /// Specifies the expanded name of the operation method.
      /// </summary>
      public String OperationMethod;
      /// <summary>
      /// Specifies the status code in hex.
      /// </summary>
      public String StatusCode;
    }

    /// <summary>
    /// Specifies the log message type.
    /// </summary>
    public enum LogSeverity
    {
      /// <summary>
      /// Specifies informational log type for instance developer info.
      /// </summary>
      Info,
      /// <summary>
      /// Specifies warning log type for instance developer warning.
      /// </summary>
      Warning,
      /// <summary>
      /// Specifies error log type for instance developer error.
      /// </summary>
      Error
    }

    /// <summary>
    /// Specifies the start of a progress info process.
    /// </summary>
    /// <param name="callIdentifier">Specifies the unique call identifier of the asynchronous operation.</param>
    /// <param name="progressInPercent">Specifies the progress in percent of the operation. The range must be 0 to 100 inclusive.</param>
    /// <param name="message">Specifies the progress message.</param>
    /// <param name="callback">The callback of the asynchronous operation.</param>
    void StartUpdateProgressInfo(CallIdentifier callIdentifier, float progressInPercent, String message, ICallback<VoidResult> callback);
    /// <summary>
    /// Specifies the start of a show warning process.
    /// </summary>
    /// <param name="callIdentifier">Specifies the unique call identifier of the asynchronous operation.</param>
    /// <param name="messageDescriptor">Specifies the message descriptor informing about the inputted message coming from the Device Model Services.</param>
    /// <param name="message">Specifies the normal mode warning message.</param>
    /// <param name="details">Specifies the developer mode warning message.</param>
    /// <param name="callback">The callback of the asynchronous operation.</param>
    void StartShowWarning(CallIdentifier callIdentifier, MessageDescriptor messageDescriptor, String message, String details, ICallback<VoidResult> callback);
    /// <summary>
    /// Specifies the start of show developer warning process.
    /// </summary>
    /// <param name="callIdentifier">Specifies the unique call identifier of the asynchronous operation.</param>
    /// <param name="messageDescriptor">Specifies the message descriptor informing about the inputted message coming from the Device Model Services.</param>
    /// <param name="message">Specifies the normal mode warning message.</param>
    /// <param name="details">Specifies the developer mode warning message.</param>
    /// <param name="callback">The callback of the asynchronous operation.</param>
    void StartShowDeveloperWarning(CallIdentifier callIdentifier, MessageDescriptor messageDescriptor, String message, String details, ICallback<VoidResult> callback);
    /// <summary>
    /// Specifies the start of show error process.
    /// </summary>
    /// <param name="callIdentifier">Specifies the unique call identifier of the asynchronous operation.</param>
    /// <param name="messageDescriptor">Specifies the message descriptor informing about the inputted message coming from the Device Model Services.</param>
    /// <param name="message">Specifies the normal mode error message.</param>
    /// <param name="details">Specifies the developer mode error message.</param>
    /// <param name="callback">The callback of the asynchronous operation.</param>
    void StartShowError(CallIdentifier callIdentifier, MessageDescriptor messageDescriptor, String message, String details, ICallback<ErrorDialogResult> callback);
    /// <summary>
    /// Specifies the start of show developer error process.
    /// </summary>
    /// <param name="callIdentifier">Specifies the unique call identifier of the asynchronous operation.</param>
    /// <param name="messageDescriptor">Specifies the message descriptor informing about the inputted message coming from the Device Model Services.</param>
    /// <param name="message">Specifies the normal mode error message.</param>
    /// <param name="details">Specifies the developer mode error message.</param>
    /// <param name="callback">The callback of the asynchronous operation.</param>
    void StartShowDeveloperError(CallIdentifier callIdentifier, MessageDescriptor messageDescriptor, String message, String details, ICallback<ErrorDialogResult> callback);
    /// <summary>
    /// Specifies the start of show fatal process.
    /// </summary>
    /// <param name="callIdentifier">Specifies the unique call identifier of the asynchronous operation.</param>
    /// <param name="messageDescriptor">Specifies the message descriptor informing about the inputted message coming from the Device Model Services.</param>
    /// <param name="message">Specifies the normal mode error fatal message.</param>
    /// <param name="details">Specifies the developer mode fatal message.</param>
    /// <param name="callback">The callback of the asynchronous operation.</param>
    void StartShowFatal(CallIdentifier callIdentifier, MessageDescriptor messageDescriptor, String message, String details, ICallback<VoidResult> callback);
    /// <summary>
    /// Specifies the start of show question process.
    /// </summary>
    /// <param name="callIdentifier">Specifies the unique call identifier of the asynchronous operation.</param>
    /// <param name="messageDescriptor">Specifies the message descriptor informing about the inputted message coming from the Device Model Services.</param>
    /// <param name="message">Specifies the normal mode question message.</param>
    /// <param name="details">Specifies the developer mode question message.</param>
    /// <param name="callback">The callback of the asynchronous operation.</param>
    void StartShowQuestion(CallIdentifier callIdentifier, MessageDescriptor messageDescriptor, String message, String details, ICallback<ErrorDialogResult> callback);
    /// <summary>
    /// Specifies the start of a developer log process.
    /// </summary>
    /// <param name="callIdentifier">Specifies the unique call identifier of the asynchronous operation.</param>
    /// <param name="severity">Specifies the log message severity.</param>
    /// <param name="message">Specifies the complete log message.</param>
    /// <param name="callback">The callback of the asynchronous operation.</param>
    void StartLogMessage(CallIdentifier callIdentifier, LogSeverity severity, String message, ICallback<VoidResult> callback);
  }
}
