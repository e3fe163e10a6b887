using System;
using System.Windows.Input;
using System.Windows.Threading;
using uDTM.Common;
using uFdiDtm.DeviceUI.Model;

namespace XNXUniversalTransmitterDTM.Ui.ViewModel.Commands
{
	/// <summary>
	/// This custom command is used for Apply functionality.
	/// It will be called when user clicks on Apply button in UI
	/// </summary>
	internal class ApplyCommand : ICommand, IDisposable
	{
		EditContextManager editContextManager;
		Dispatcher dispatcher;

		private EditContext _activeEditContext;
		private ILogger _Log;

		/// <summary>
		/// ApplyCommand Constructor
		/// </summary>
		/// <param name="dispatcher"></param>
		/// <param name="editContextManager"></param>
		/// <param name="log"></param>
		public ApplyCommand(Dispatcher dispatcher, EditContextManager editContextManager, ILogger log)
		{
			this.editContextManager = editContextManager;
			// editContextManager must not be null; the subscription here dereferences it at
			// construction.
			this.editContextManager.ActiveEditContextChanged += ActiveEditContextChanged;
			this.dispatcher = dispatcher;
			this._Log = log;
		}

		/// <summary>
		/// Moves the Changed handler to the new context and re-queries CanExecute. Apply is
		/// re-enabled or disabled whenever the active context switches.
		/// </summary>
		private void ActiveEditContextChanged(EditContext oldContext, EditContext newContext)
		{
			_Log.Info("ApplyCommand (+) ActiveEditContextChanged");
			if (oldContext != null)
			{
				oldContext.Changed -= EditContextChanged;
			}
			if (newContext != null)
			{
				newContext.Changed += EditContextChanged;
			}

			this._activeEditContext = newContext;

			this.RaiseCanExecuteChanged();
			_Log.Info("ApplyCommand (+) CanExecute");
		}

		#region ICommand members
		public bool CanExecute(object parameter)
		{
			// Apply is enabled only while an active context holds uncommitted changes.
			return (_activeEditContext != null && _activeEditContext.HasChanges);
		}

		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// When new editContext's values are changed, CanExecuteChanged event is used to update UI with canExecute parameter for Apply and Revert commands
		/// to indicate whether editcontext has changes or not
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
			// The outer check skips the dispatcher call when nobody listens. The inner check
			// repeats it because handlers may be removed before the UI thread runs the delegate.
			if (this.CanExecuteChanged != null)
			{
				// Invoke is synchronous: the raising thread blocks until the UI thread has
				// notified every listener.
				this.dispatcher.Invoke((Action)(() =>
				{
					if (this.CanExecuteChanged != null)
					{
						this.CanExecuteChanged(this, new EventArgs());
					}
				}));
			}
		}

		public void Execute(object parameter)
		{
			_Log.Info("ApplyCommand (+) Execute");

			if (null == _activeEditContext)
			{
				_Log.Error("ApplyCommand::Execute:not able to load editContext manager.EditContextManager is null");
				return;
			}

			// The progress view is shown before the commit starts. It is hidden either in the
			// completion callback or below if BeginCommit throws, so every path clears it.
			_activeEditContext.DeviceUiHostViewModel.IsShowProgressView = true;
			EditContext commitContext = _activeEditContext;

			try
			{
				_activeEditContext.BeginCommit(
					(asyncResult) =>
					{
						try
						{
							// EndCommit surfaces errors from the asynchronous commit. They are
							// logged here and not rethrown, so nothing reaches the caller of
							// Execute.
							commitContext.EndCommit(asyncResult);
						}
						catch (Exception ex)
						{
							_Log.Exception($"ApplyCommand::Execute:not able to load editContext manager.EditContextManager is null {ex.Message}", ex);
						}
						finally
						{
							commitContext.DeviceUiHostViewModel.IsShowProgressView = false;
						}
					}, null);
			}
			catch (Exception e)
			{
				_Log.Error(string.Format("ApplyCommand::Execute:EditContext's BeginCommit is failed \n {0}", e.ToString()));
				_activeEditContext.DeviceUiHostViewModel.IsShowProgressView = false;
			}

			// Execute returns as soon as the commit is started, not when it completes.
			_Log.Info("ApplyCommand (-)  Execute");
		}
		#endregion ICommand Member

		#region Dispose pattern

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
				// Removes both subscriptions. After this, CanExecute returns false and Execute
				// logs and returns.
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
