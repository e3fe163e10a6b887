using System;
using uDTM.Common;
using uFdiDtm.DataContracts;
using uFdiDtm.DeviceBO.Interfaces;
using uFdiDtm.DeviceUI.ViewModel;

namespace uFdiDtm.DeviceUI.Model
{
    /// <summary>
    /// Called when the active edit context is replaced.
    /// </summary>
    public delegate void ActiveEditContextChangedHandler(EditContext oldContext, EditContext newContext);

    /// <summary>
    /// Called when the changes of an edit context changed.
    /// </summary>
    public delegate void EditContextChangedHandler();

    /// <summary>
    /// Holds the edit context the device UI works in and tells who listens when it is replaced.
    /// </summary>
    public class EditContextManager
    {
        private IFdiService _FdiService;
        private string _InstanceId;
        private ILogger _Log;
        private EditContext _ActiveEditContext;

        /// <summary>
        /// Creates the manager for the package instance on the FDI service.
        /// </summary>
        public EditContextManager(IFdiService fdiService, string instanceId, ILogger log)
        {
            _FdiService = fdiService;
            _InstanceId = instanceId;
            _Log = log;
        }

        /// <summary>Raised when the active edit context is replaced.</summary>
        public event ActiveEditContextChangedHandler ActiveEditContextChanged;

        /// <summary>
        /// The edit context the device UI works in; setting it tells the listeners.
        /// </summary>
        public EditContext ActiveEditContext
        {
            get
            {
                return _ActiveEditContext;
            }
            set
            {
                EditContext oldContext = _ActiveEditContext;
                _ActiveEditContext = value;
                ActiveEditContextChanged?.Invoke(oldContext, value);
            }
        }

        /// <summary>
        /// Creates an edit context on the server on top of the device's (online) or the data set's
        /// (offline) values.
        /// </summary>
        public EditContext CreateEditContext(EditContextReference parent, DeviceUiHostViewModelBase deviceUiHostViewModel)
        {
            EditContextReference reference = _FdiService.EndCreateEditContext(_FdiService.BeginCreateEditContext(_InstanceId, parent, null, null));
            _Log.Info($"EditContextManager::CreateEditContext: {reference?.Id}");
            return reference == null ? null : new EditContext(_FdiService, _InstanceId, reference, deviceUiHostViewModel);
        }
    }

    /// <summary>
    /// An edit context on the FDI server: values written into it are pending until they are
    /// committed (apply) or dropped (revert).
    /// </summary>
    public class EditContext
    {
        private IFdiService _FdiService;
        private string _InstanceId;

        /// <summary>
        /// Creates the edit context for the server's reference.
        /// </summary>
        public EditContext(IFdiService fdiService, string instanceId, EditContextReference reference, DeviceUiHostViewModelBase deviceUiHostViewModel)
        {
            _FdiService = fdiService;
            _InstanceId = instanceId;
            Reference = reference;
            DeviceUiHostViewModel = deviceUiHostViewModel;
        }

        /// <summary>The server's reference of the context.</summary>
        public EditContextReference Reference { get; private set; }

        /// <summary>The view model of the device UI that works in the context.</summary>
        public DeviceUiHostViewModelBase DeviceUiHostViewModel { get; private set; }

        /// <summary>Whether values were written and are not yet committed or dropped.</summary>
        public bool HasChanges { get; private set; }

        /// <summary>Raised when <see cref="HasChanges"/> changed.</summary>
        public event EditContextChangedHandler Changed;

        /// <summary>Starts applying the pending changes.</summary>
        public IAsyncResult BeginCommit(AsyncCallback callback, object asyncState)
        {
            return _FdiService.BeginCommitEditContext(_InstanceId, Reference, true, callback, asyncState);
        }

        /// <summary>Ends applying the pending changes; the context then has none.</summary>
        public void EndCommit(IAsyncResult asyncResult)
        {
            _FdiService.EndCommitEditContext(asyncResult);
            SetHasChanges(false);
        }

        /// <summary>Starts dropping the pending changes.</summary>
        public IAsyncResult BeginRevert(AsyncCallback callback, object asyncState)
        {
            return _FdiService.BeginCommitEditContext(_InstanceId, Reference, false, callback, asyncState);
        }

        /// <summary>Ends dropping the pending changes; the context then has none.</summary>
        public void EndRevert(IAsyncResult asyncResult)
        {
            _FdiService.EndCommitEditContext(asyncResult);
            SetHasChanges(false);
        }

        private void SetHasChanges(bool hasChanges)
        {
            HasChanges = hasChanges;
            Changed?.Invoke();
        }
    }
}
