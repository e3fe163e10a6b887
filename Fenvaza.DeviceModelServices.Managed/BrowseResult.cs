/*
 * Describes one node found by browsing: its path, name, label and node type, with an optional
 * variable data type. Every value is fixed at construction and read through get-only properties.
 */
namespace Fenvaza.DeviceModelServices.Managed
{
    public class BrowseResult
    {
        private string _NodePath;
        private string _Name;
        private string _Label;
        private NodeType _NodeType;
        private VariableDataType _VariableDataType;

        public BrowseResult(string nodePath, string name, string label, NodeType nodeType, VariableDataType variableDataType)
        {
            _NodePath = nodePath;
            _Name = name;
            _Label = label;
            _NodeType = nodeType;
            _VariableDataType = variableDataType;
        }

        /// <summary>
        /// This overload takes no data type, so VariableDataType is null. Callers must check it for
        /// null before using it.
        /// </summary>
        public BrowseResult(string nodePath, string name, string label, NodeType nodeType)
        {
            _NodePath = nodePath;
            _Name = name;
            _Label = label;
            _NodeType = nodeType;
            _VariableDataType = null;
        }

        public string NodePath
        {
            get { return _NodePath; }
        }

        public string Name
        {
            get { return _Name; }
        }

        public string Label
        {
            get { return _Label; }
        }

        public NodeType NodeType
        {
            get { return _NodeType; }
        }

        public VariableDataType VariableDataType
        {
            get { return _VariableDataType; }
        }


    }
}
