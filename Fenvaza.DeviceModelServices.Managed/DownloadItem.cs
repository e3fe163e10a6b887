/*
 * Describes one item in a download sequence by its item type, node path and parent menu path.
 * Paths are plain strings through the NodePathType alias.
 */
using System;

using NodePathType = System.String;

namespace Fenvaza.DeviceModelServices.Managed
{
    public class DownloadItem
    {
        private NodePathType _NodePath;
        private NodePathType _ParentMenuPath;
        private DownloadItemType _ItemType;

        /// <summary>
        /// Note the argument order: item type first, then node path, then parent menu path.
        /// </summary>
        public DownloadItem(DownloadItemType itemType, NodePathType nodePath, NodePathType parentMenuPath)
        {
            _NodePath = nodePath;
            _ParentMenuPath = parentMenuPath;
            _ItemType = itemType;
        }

        public NodePathType NodePath
        {
            get { return _NodePath; }
        }

        public NodePathType ParentMenuPath
        {
            get { return _ParentMenuPath; }
        }

        public DownloadItemType ItemType
        {
            get { return _ItemType; }
        }
    }
}
