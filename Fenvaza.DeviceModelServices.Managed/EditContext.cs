/*
 * Identifies an edit context by a numeric id and an online or offline type, and provides two
 * shared root instances. Equals, GetHashCode and == all compare the id alone, so two contexts with
 * the same id but different types are equal.
 */
using System;

namespace Fenvaza.DeviceModelServices.Managed
{
    public sealed class EditContext
    {
        private UInt32 _id;
        private EditContextType _editContextType;

        /// <summary>
        /// The roots use id 1 for online and id 2 for offline, which fits the odd/even rule in
        /// ToString.
        /// </summary>
        private static EditContext _OnlineRootEditContext = new EditContext(1, EditContextType.Online);
        private static EditContext _OfflineRootEditContext = new EditContext(2, EditContextType.Offline);

        public EditContext(UInt32 id, EditContextType editContextType)
        {
            _id = id;
            _editContextType = editContextType;
        }

        public UInt32 Id
        {
            get { return _id; }
        }

        public EditContextType Type
        {
            get { return _editContextType; }
        }

        public override string ToString()
        {
            UInt32 editID = _id;
            // The label comes from the low bit of the id, not from Type. For example, id 1 prints
            // "online" and id 2 prints "offline".
            if ((editID & 0x01) == 0)
            {
                return String.Format("EditContext({0} offline)", editID);
            }
            else
            {
                return String.Format("EditContext({0} online)", editID);
            }
        }

        public override Int32 GetHashCode()
        {
            return (Int32)_id;
        }

        public override Boolean Equals(Object obj)
        {
            EditContext that = obj as EditContext;
            return that != null && this._id == that._id;
        }

        public static Boolean operator ==(EditContext a, EditContext b)
        {
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // Casting to Object avoids calling this operator recursively. When both arguments are
            // null, ReferenceEquals above has already returned true.
            if ((((Object)a) == null) || (((Object)b) == null))
            {
                return false;
            }

            return a._id == b._id;
        }

        public static Boolean operator !=(EditContext a, EditContext b)
        {
            return !(a == b);
        }

        public static EditContext OnlineRoot {
            get { return _OnlineRootEditContext; }
        }

        public static EditContext OfflineRoot {
            get { return _OfflineRootEditContext; }
        }
    }

}
