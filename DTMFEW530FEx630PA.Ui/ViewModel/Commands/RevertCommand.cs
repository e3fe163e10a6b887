using System;
using System.Windows.Threading;
using System.Windows.Input;
using uDTM.Common;
using uFdiDtm.DeviceUI.Model;

namespace DTMFEW530FEx630PA.Ui.ViewModel.Commands
{
    /// <summary>
    /// Inherited ICommand class for Revert functions
    /// </summary>
    internal class RevertCommand : ICommand, IDisposable
    {
        private EditContextManager editContextManager;
        private Dispatcher dispatcher;
        private uFdiDtm.DeviceUI.Model.EditContext _activeEditContext;
        private ILogger _Log;
        /// <summary>
        /// An event will raise when Command state is changed
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dispatcher">A Dispatcher for executing in FDT context</param>
        /// <param name="editContextManager">EditContextManager for active editcontext changed events.</param>
        public RevertCommand(Dispatcher dispatcher, EditContextManager editContextManager, ILogger log)
        {
            this.editContextManager = editContextManager;
            // The manager must not be null; the subscription is made at construction, so context
            // switches from then on update the command state.
            this.editContextManager.ActiveEditContextChanged += ActiveEditContextChanged;
            this.dispatcher = dispatcher;
            this._Log = log;
        }

        /// <summary>
        /// An event Listener for ActiveEditContext changes.
        /// It updates the Command status and hook up the events for Changes and ActiveEditContext
        /// </summary>
        private void ActiveEditContextChanged(EditContext oldContext, EditContext newContext)
        {
            // Moves the Changed handler to the new context and re-raises CanExecuteChanged, so
            // bound buttons re-query on every switch.
            _Log.Info("RevertCommand (+) ActiveEditContextChanged");
            if (oldContext != null)
                oldContext.Changed -= EditContextChanged;
            if (newContext != null)
                newContext.Changed += EditContextChanged;
            _activeEditContext = newContext;
            RaiseCanExecuteChanged();
            _Log.Info("RevertCommand (-) ActiveEditContextChanged");
        }

        /// <summary>
        /// Event called while Editcontext is changed
        /// </summary>
        private void EditContextChanged()
        {
            RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Fire event for CanCommandExceute
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            // The event is checked again inside the delegate because handlers can be removed
            // before the dispatcher runs it. Invoke blocks the calling thread until the UI has
            // handled the event.
            if (CanExecuteChanged != null)
            {
                dispatcher.Invoke(new Action(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                }));
            }
        }

        /// <summary>
        /// Return the Command state(can be executed or not)
        /// Enable the command button when any values changed in the device
        /// </summary>
        /// <param name="parameter">not required</param>
        /// <returns>Can be executed or not</returns>
        public bool CanExecute(object parameter)
        {
            // Revert is enabled only when the active context has pending changes; with no context
            // it is disabled.
            return _activeEditContext != null && _activeEditContext.HasChanges;
        }

        /// <summary>
        /// Called while user click the command button
        /// </summary>
        /// <param name="parameter">not required</param>
        public void Execute(object parameter)
        {
            _Log.Info("RevertCommand (+) Execute");
            if (_activeEditContext == null)
            {
                _Log.Error("RevertCommand::Execute:not able to load editContext manager.EditContextManager is null");
                return;
            }
            // The progress view is shown before the revert starts. It is hidden in the callback's
            // finally block, or in the catch block below if BeginRevert throws synchronously, so
            // both paths clear it.
            var editContext = _activeEditContext;
            editContext.DeviceUiHostViewModel.IsShowProgressView = true;
            try
            {
                editContext.BeginRevert((asyncResult) =>
                {
                    try
                    {
                        editContext.EndRevert(asyncResult);
                    }
                    catch (Exception ex)
                    {
                        _Log.Exception($"RevertCommand::Execute:not able to load editContext manager.EditContextManager is null {ex.Message}", ex);
                    }
                    finally
                    {
                        editContext.DeviceUiHostViewModel.IsShowProgressView = false;
                    }
                }, null);
            }
            catch (Exception ex)
            {
                _Log.Error(string.Format("RevertCommand::Execute:EditContext's BeginRevert is failed \n {0}", ex.ToString()));
                editContext.DeviceUiHostViewModel.IsShowProgressView = false;
            }
            _Log.Info("RevertCommand (-) Execute");
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="isDisposable"></param>
        private void Dispose(bool isDisposable)
        {
            if (isDisposable)
            {
                if (editContextManager != null)
                {
                    editContextManager.ActiveEditContextChanged -= ActiveEditContextChanged;
                    editContextManager = null;
                }
                // Detaches from the active context as well as the manager, so no further Changed
                // events reach this command.
                if(_activeEditContext != null)
                {
                    _activeEditContext.Changed -= EditContextChanged;
                    _activeEditContext = null;
                }
            }
        }
    }
}
