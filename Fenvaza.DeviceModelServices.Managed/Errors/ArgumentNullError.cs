using System;
using System.Linq;

namespace Fenvaza.DeviceModelServices.Managed.Errors
{
    /// <summary>
    /// Defines a Argument error from the HMI side.
    /// <br/> e.g. Input parameters are wrong.
    /// </summary>
    public class ArgumentNullError : Error
    {
        /// <summary>
        /// The message and status are fixed, so the argument name is the only detail that tells one
        /// null-argument error from another.
        /// </summary>
        private string _argumentName;
        /// <summary>
        /// Sets the error code to an Argument related generic error
        /// </summary>
        /// <param name="argumentName">Name of the argument which has null value</param>
        public ArgumentNullError(string argumentName)
            : base("Argument is null", StatusCode.Bad)
        {
            _argumentName = argumentName;
        }

        /// <summary>
        /// Retrieves the Argument name
        /// </summary>
        public string ArgumentName
        {
            get { return _argumentName; }
        }
    }

    /// <summary>
    /// Defines an error due to the operation being cancelled.
    /// <br/> e.g. action execution being cancelled.
    /// </summary>
    public class OperationCancelError : Error
    {
        /// <summary>
        /// Sets the error code to bad request cancelled
        /// </summary>
        /// <param name="message">End-User error message</param>
        public OperationCancelError(String message)
            : base(message, StatusCode.Bad_RequestCancelled)
        {

        }
    }

    /// <summary>
    /// Defines an error due to an operation in an invalid state.
    /// <br/> e.g. an operation in an invalid state.
    /// </summary>
    public class InvalidOperationError : Error
    {
        /// <summary>
        /// Sets the status code to bad
        /// </summary>
        /// <param name="message">End-User error message</param>
        public InvalidOperationError(String message)
            : base(message, StatusCode.Bad)
        {

        }
    }

    /// <summary>
    /// Defines an error due to UIP load failure.
    /// </summary>
    public class BuiltinDialogAbortedError : Error
    {
        /// <summary>
        /// Error codes corresponding to the different reasons of UIP failure.
        /// <list type="String">
        ///      <value>Default error - Any error that isn't associated with below mentioned errors.</value>
        ///      <value>UidRendererDoomed - UIDRenderer is in a doomed state.</value>
        ///      <value>InvalidPluginIdentifier - The UIP should be identified by Plugin identifier.</value>
        ///      <value>GetUipStartupInfoFailed - Failed to get UiP Startup Info.</value>
        ///      <value>FailedToLoadUipAssembly - Failed to load UIP assembly.</value>
        ///      <value>UipObjectNotFoundInAssembly - UIP object not found from loaded assembly.</value>
        ///      <value>FailedToCreateUipObject - Failed to create UIP object.</value>
        ///      <value>FailedToInitializeUipObject - Failed to initialize UIP object.</value>
        ///      <value>FailedToShowUip - Failed to show UIP.</value>
        ///      <value>UnhandledExceptionWhileClosingModalUip - Unhandled exception occurred while closing the UIP modally.</value>
        ///      <value>CannotOpenUipBeforePreviousInstanceIsClosed - Cannot open a UIP before previous opened instance of UIP is closed.</value>
        ///      <value>CannotOpenModalUipIfSameUipIsAlreadyOpen - Cannot open modal UIP if same UIP is already open.</value>
        ///      <value>FailedToSubscribeForLayouts - Failed to subscribe for layouts.</value>
        ///      <value>InvalidSubscribeResults - Invalid subscribe results.</value>
        ///      <value>FailedUnsubscribeForLayouts - Failed to unsubscribe for layouts.</value>
        ///      <value>InvalidUnubscribeResults - Invalid unsubscribe results.</value>
        ///      <value>InvalidNodePath - Invalid node path.</value>
        ///      <value>FailedToSubscribeForParameters - Failed to subscribe for parameters.</value>
        ///      <value>FailedToUnsubscribeForParameters - Failed to unsubscribe for parameters.</value>
        ///      <value>FailedToWriteValuesToServer - Failed to write values to server.</value>
        ///      <value>FailedToCancelWrite - Failed to cancel write.</value>
        ///      <value>InvalidWriteResults - Invalid write results.</value>
        ///      <value>InvalidSubscriptionIdReceived - Invalid subscription id received.</value>
        ///      <value>FailedToCreateSubscriptionChannel - Failed to create subscription channel.</value>
        ///      <value>InvalidLayoutInformation - Invalid layout information.</value>
        ///      <value>ActionExecutionFailed - Action execution failed.</value>
        ///      <value>ActionCancellationRequested - Action cancellation request made.</value>
        ///      <value>PendingActionWindowAlreadyClosed - Pending action window already closed.</value>
        ///      <value>PendingActionWindowInInvalidState - Pending action window in invalid state.</value>
        ///      <value>InvalidActionRequest - Invalid action request.</value>
        ///      <value>PreEditActionFailed - Pre edit action failed.</value>
        ///      <value>PostEditActionFailed - Post edit action failed.</value>
        ///      <value>FailedToWriteParameterToEditContext - Failed to write parameter to edit context.</value>
        ///      <value>FailedToDeleteSubscriptionChannel - Failed to delete subscription channel.</value>
        ///      <value>ActionExecutionFailedDueToInnerActionFailure - Action execution failed due to inner action execution failure.</value>
        ///      <value>AbortingPendingAction - Aborting pending action.</value>
        ///      <value>FailedToCloseUip - Failed to close UIP.</value>
        ///      <value>UipRefusesToClose - UIP is refusing to close.</value>
        ///      <value>RefuseToAbortActionExecution - Refuses to abort action execution.</value>
        ///      <value>FailedToCreateRootMenuView - Failed to create root menu view.</value>
        ///      <value>FailedToHostUipService - Failed to start UIP service.</value>
        ///      <value>FailedToLaunchUipHostProcess - Failed to launch UIP host process.</value>
        ///      <value>UipHostProcessStartupTimeout - UIP host process did not start with expected timeout duration.</value>
        ///      <value>UipInUnexpectedStateException - UIP will be in doomed state.</value>
        ///      <value>UipDoomed - UIP is in doomed state.</value>
        ///      <value>UipOpeningAborted - UIP opening is aborted.</value>
        ///      <value>UipServiceCallbackOperationInvocationNotAllowed - Attemtped to invoke operation on UIP service.</value>
        ///      <value>UipHostProcessCrashed - The UIP Host process is crashed or got disconnected.</value>
        ///      <value>UnknownUipServiceError - Unknown UIP service wide error has occurred.</value> 
        /// </list>
        /// </summary>
        public enum UiEngineErrorCode
        {
            /// <summary>
            /// Default error which isn't classified to any reasons.
            /// </summary>
            DefaultError,
            ///<value>UidRendererDoomed</value>
            UidRendererDoomed,
            ///<value>InvalidPluginIdentifier</value>
            InvalidPluginIdentifier,
            ///<value>GetUipStartupInfoFailed</value>
            GetUipStartupInfoFailed,
            ///<value>FailedToLoadUipAssembly</value>
            FailedToLoadUipAssembly,
            ///<value>UipObjectNotFoundInAssembly</value>
            UipObjectNotFoundInAssembly,
            ///<value>FailedToCreateUipObject</value>
            FailedToCreateUipObject,
            ///<value>FailedToInitializeUipObject</value>
            FailedToInitializeUipObject,
            ///<value>FailedToShowUip</value>
            FailedToShowUip,
            ///<value>UnhandledExceptionWhileClosingModalUip</value>
            UnhandledExceptionWhileClosingModalUip,
            ///<value>CannotOpenUipBeforePreviousInstanceIsClosed</value>
            CannotOpenUipBeforePreviousInstanceIsClosed,
            ///<value>CannotOpenModalUipIfSameUipIsAlreadyOpen</value>
            CannotOpenModalUipIfSameUipIsAlreadyOpen,
            ///<value>FailedToSubscribeForLayouts</value>
            FailedToSubscribeForLayouts,
            ///<value>InvalidSubscribeResults</value>
            InvalidSubscribeResults,
            ///<value>FailedUnsubscribeForLayouts</value>
            FailedUnsubscribeForLayouts,
            ///<value>InvalidUnubscribeResults</value>
            InvalidUnubscribeResults,
            ///<value>InvalidNodePath</value>
            InvalidNodePath,
            ///<value>FailedToSubscribeForParameters</value>
            FailedToSubscribeForParameters,
            ///<value>FailedToUnsubscribeForParameters</value>
            FailedToUnsubscribeForParameters,
            ///<value>FailedToWriteValuesToServer</value>
            FailedToWriteValuesToServer,
            ///<value>FailedToCancelWrite</value>
            FailedToCancelWrite,
            ///<value>InvalidWriteResults</value>
            InvalidWriteResults,
            ///<value>InvalidSubscriptionIdReceived</value>
            InvalidSubscriptionIdReceived,
            ///<value>FailedToCreateSubscriptionChannel</value>
            FailedToCreateSubscriptionChannel,
            ///<value>InvalidLayoutInformation</value>
            InvalidLayoutInformation,
            ///<value>ActionExecutionFailed</value>
            ActionExecutionFailed,
            ///<value>ActionCancellationRequested</value>
            ActionCancellationRequested,
            ///<value>PendingActionWindowAlreadyClosed</value>
            PendingActionWindowAlreadyClosed,
            ///<value>PendingActionWindowInInvalidState</value>
            PendingActionWindowInInvalidState,
            ///<value>InvalidActionRequest</value>
            InvalidActionRequest,
            ///<value>PreEditActionFailed</value>
            PreEditActionFailed,
            ///<value>PostEditActionFailed</value>
            PostEditActionFailed,
            ///<value>FailedToWriteParameterToEditContext</value>
            FailedToWriteParameterToEditContext,
            ///<value>FailedToDeleteSubscriptionChannel</value>
            FailedToDeleteSubscriptionChannel,
            ///<value>ActionExecutionFailedDueToInnerActionFailure</value>
            ActionExecutionFailedDueToInnerActionFailure,
            ///<value>AbortingPendingAction</value>
            AbortingPendingAction,
            ///<value>FailedToCloseUip</value>
            FailedToCloseUip,
            ///<value>UipRefusesToClose</value>
            UipRefusesToClose,
            ///<value>RefuseToAbortActionExecution</value>
            RefuseToAbortActionExecution,
            ///<value>FailedToCreateRootMenuView</value>
            FailedToCreateRootMenuView,
            ///<value>FailedToHostUipService</value>
            FailedToHostUipService,
            ///<value>FailedToLaunchUipHostProcess</value>
            FailedToLaunchUipHostProcess,
            ///<value>UipHostProcessStartupTimeout</value>
            UipHostProcessStartupTimeout,
            ///<value>UipInUnexpectedStateException</value>
            UipInUnexpectedStateException,
            ///<value>UipDoomed</value>
            UipDoomed,
            ///<value>UipOpeningAborted</value>
            UipOpeningAborted,
            ///<value>UipServiceCallbackOperationInvocationNotAllowed</value>
            UipServiceCallbackOperationInvocationNotAllowed,
            ///<value>UipHostProcessCrashed</value>
            UipHostProcessCrashed,
            ///<value>UnknownUipServiceError</value>
            UnknownUipServiceError
        };

        /// <summary>
        /// The code is fixed at construction and has no setter, so an error never changes its
        /// reason after it is created.
        /// </summary>
        private UiEngineErrorCode _uiEngineCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="BuiltinDialogAbortedError"/> class.
        /// </summary>
        /// <param name="message">End-User error message</param>
        /// <param name="uiEngineCode">UI Engine error code</param>
        public BuiltinDialogAbortedError(string message, UiEngineErrorCode uiEngineCode)
            : base(message)
        {
            _uiEngineCode = uiEngineCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BuiltinDialogAbortedError"/> class.
        /// </summary>
        /// <param name="message">End-User error message</param>
        public BuiltinDialogAbortedError(string message)
            : base(message)
        {
            // Without an explicit code the error reports DefaultError, the first member of the
            // enum, so callers can always read a defined value.
            _uiEngineCode = UiEngineErrorCode.DefaultError;
        }

        /// <summary>
        /// Retrieves the UI Engine error code
        /// </summary>
        public UiEngineErrorCode UiEngineCode
        {
            get
            {
                return _uiEngineCode;
            }
        }
    }
}
