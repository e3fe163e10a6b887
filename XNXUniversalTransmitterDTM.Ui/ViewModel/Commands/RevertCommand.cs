using System;
using System.Windows.Input;
using System.Windows.Threading;
using uDTM.Common;
using uFdiDtm.DeviceUI.Model;

namespace XNXUniversalTransmitterDTM.Ui.ViewModel.Commands
{
	/// <summary>
	/// This custom command is used for Revert functionality.
	/// It will be called when user clicks on Revert button in UI
	/// </summary>
	internal class RevertCommand : ICommand, IDisposable
	{
		EditContextManager editContextManager;
		Dispatcher dispatcher;

		private EditContext _activeEditContext;
		private ILogger _Log;

		/// <summary>
		/// RevertCommand Constructor
		/// </summary>
		/// <param name="dispatcher"></param>
		/// <param name="editContextManager"></param>
		/// <param name="log"></param>
		public RevertCommand(Dispatcher dispatcher, EditContextManager editContextManager, ILogger log)
		{
			this.editContextManager = editContextManager;
			// The manager must not be null; it is dereferenced at construction.
			this.editContextManager.ActiveEditContextChanged += ActiveEditContextChanged;
			this.dispatcher = dispatcher;
			this._Log = log;
		}

		/// <summary>
		/// Moves the Changed handler to the new context and re-queries CanExecute. Revert follows
		/// the active context just like Apply.
		/// </summary>
		private void ActiveEditContextChanged(EditContext oldContext, EditContext newContext)
		{
			_Log.Info("RevertCommand (+) ActiveEditContextChanged");

			if (oldContext != null)
			{
				oldContext.Changed -= EditContextChanged;
			}
			if (newContext != null)
			{
				newContext.Changed += EditContextChanged;
			}

			this._activeEditContext = newContext;

			RaiseCanExecuteChanged();
			_Log.Info("RevertCommand (-) ActiveEditContextChanged");
		}

		#region ICommand Members

		/// <summary>
		/// When new editContext's values are changed, CanExecuteChanged event is used to update UI with canExecute parameter for Apply and Revert commands
		/// Here setting UI action for commands to know whether editcontext has changes or not
		/// </summary>
		private void EditContextChanged()
		{
			RaiseCanExecuteChanged();
		}

		/// <summary>
		/// Send canExecuteChanged to ask UI to again query Command.CanExecute();
		/// </summary>
		private void RaiseCanExecuteChanged()
		{
			// The outer check avoids a dispatcher call with no listeners. The inner check covers
			// handlers removed before the UI thread runs the delegate.
			if (this.CanExecuteChanged != null)
			{
				// The call blocks the raising thread until the UI thread has run the handlers.
				this.dispatcher.Invoke((Action)(() =>
				{
					if (this.CanExecuteChanged != null)
					{
						this.CanExecuteChanged(this, new EventArgs());
					}
				}));
			}
		}

		public bool CanExecute(object parameter)
		{
			// Revert is enabled only while the active context has uncommitted changes.
			return (_activeEditContext != null && _activeEditContext.HasChanges);
		}

		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// UI calls this method to execute Revert command
		/// </summary>
		/// <param name="parameter"></param>
		public void Execute(object parameter)
		{
			_Log.Info("RevertCommand (+) Execute");
			if (null == _activeEditContext)
			{
				_Log.Error("RevertCommand::Execute:not able to load editContext manager.EditContextManager is null");
				return;
			}

			// The progress view is cleared in the callback's finally block, or in the catch below
			// if BeginRevert throws synchronously, so it never stays visible.
			EditContext editContext = _activeEditContext;
			editContext.DeviceUiHostViewModel.IsShowProgressView = true;

			try
			{
				editContext.BeginRevert(
					(asyncResult) =>
					{
						try
						{
							// Errors from the asynchronous revert surface in EndRevert. They are
							// only logged.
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
			catch (Exception e)
			{
				_Log.Error(string.Format("RevertCommand::Execute:EditContext's BeginRevert is failed \n {0}", e.ToString()));
				editContext.DeviceUiHostViewModel.IsShowProgressView = false;
			}
			// Execute returns right after starting the revert; completion arrives later through
			// the callback.
			_Log.Info("RevertCommand (-) Execute");
		}
		#endregion ICommand Member

		#region Dispose Pattern

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Dispose method to manage the resources held by the class
		/// </summary>
		/// <param name="isDisposable"></param>
		private void Dispose(bool isDisposable)
		{
			if (isDisposable)
			{
				// Both subscriptions are removed. A disposed command reports CanExecute false, and
				// Execute only logs.
				if (null != editContextManager)
				{
					editContextManager.ActiveEditContextChanged -= ActiveEditContextChanged;
					editContextManager = null;
				}
				if (null != _activeEditContext)
				{
					_activeEditContext.Changed -= EditContextChanged;
					_activeEditContext = null;
				}
			}
		}
		#endregion Disspose Pattern
	}
}
