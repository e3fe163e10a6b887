/*
 * Collects fieldbus block instances into a configuration. Each FieldbusBlockInstance holds a
 * block's type, DD item id, index, parameter count, view values, profile, profile revision and
 * execution time, all fixed at construction. It also has an optional map of default values that is
 * set afterwards. FieldbusBlockConfiguration keeps instances in the order they are added.
 */
using System;
using System.Collections.Generic;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class FieldbusBlockInstance
    {
        private FieldbusBlockType _block_type;
        private UInt32 _dd_item_id;
        private UInt16 _block_index;
        private UInt16 _num_of_params;
        private UInt16 _view_index;
        private UInt16 _number_view_3;
        private UInt16 _number_view_4;
        private UInt16 _profile;
        private UInt16 _profile_revision;
        private UInt16 _execution_time;
        /// <summary>
        /// Not set by the constructor, so this is null until DefaultValues is assigned.
        /// </summary>
        private Dictionary<String, String> _defaultValues;

        public FieldbusBlockInstance(FieldbusBlockType block_type, UInt32 dd_item_id, UInt16 block_index, UInt16 num_of_params, UInt16 view_index, UInt16 number_view_3, UInt16 number_view_4, UInt16 profile, UInt16 profile_revision, UInt16 execution_time)
        {
            _block_type = block_type;
            _dd_item_id = dd_item_id;
            _block_index = block_index;
            _num_of_params = num_of_params;
            _view_index = view_index;
            _number_view_3 = number_view_3;
            _number_view_4 = number_view_4;
            _profile = profile;
            _profile_revision = profile_revision;
            _execution_time = execution_time;
        }

        /// <summary>
        /// The setter keeps the caller's dictionary itself, so changes the caller makes to it later
        /// show through here.
        /// </summary>
        public Dictionary<String, String> DefaultValues
        {
            get { return this._defaultValues; }
            set { this._defaultValues = value; }
        }
        public FieldbusBlockType Get_block_type() { return _block_type; }
        public UInt32 Get_dd_item_id() { return _dd_item_id; }
        public UInt16 Get_block_index() { return _block_index; }
        public UInt16 Get_num_of_params() { return _num_of_params; }
        public UInt16 Get_view_index() { return _view_index; }
        public UInt16 Get_number_view_3() { return _number_view_3; }
        public UInt16 Get_number_view_4() { return _number_view_4; }
        public UInt16 Get_profile() { return _profile; }
        public UInt16 Get_profile_revision() { return _profile_revision; }
        public UInt16 Get_execution_time() { return _execution_time; }
    }

    public class FieldbusBlockConfiguration
    {
        public FieldbusBlockConfiguration()
        {
            _fieldbusBlockInstances = new List<FieldbusBlockInstance>();
        }

        public void AddBlockInstance(FieldbusBlockInstance fieldbusBlockInstance)
        {
            // Rejecting null here ensures that every entry in the list is non-null when
            // enumerated.
            if(fieldbusBlockInstance == null)
            {
                throw new ArgumentNullException("fieldbusBlockInstance", "FieldbusBlockConfiguration requires added block instances to be non null");
            }
            _fieldbusBlockInstances.Add(fieldbusBlockInstance);
        }
        
        /// <summary>
        /// Returns the live list, so instances added later appear in any enumeration started
        /// afterwards. Adding during an enumeration makes the List enumerator throw.
        /// </summary>
        public IEnumerable<FieldbusBlockInstance> FieldbusBlockInstances
        {
            get { return _fieldbusBlockInstances;}
        }

        /// <summary>
        /// Created empty in the constructor, so FieldbusBlockInstances never returns null.
        /// </summary>
        private IList<FieldbusBlockInstance> _fieldbusBlockInstances;

    }
}
