namespace uFdiUIP.Core.Configuration
{
    using System;
    using System.Linq;

    /// <summary>
    /// A configuration element: its name, type and value attributes, its placement among its siblings and its children.
    /// </summary>
    [Serializable]
    public class ConfigurationElement : IConfigurationElement
    {
        /// <summary>
        /// Parent element; not copied with the element, the copy is linked to its new parent.
        /// </summary>
        [NonSerialized]
        private IConfigurationElement _Parent;

        /// <summary>
        /// Child elements.
        /// </summary>
        private readonly ConfigurationElementCollection _Children = new ConfigurationElementCollection();

        /// <summary>Gets or sets the element name.</summary>
        [ConfigXMLField("name")]
        public string Name { get; set; }

        /// <summary>Gets or sets the type attribute.</summary>
        [ConfigXMLField("type")]
        public string Type { get; set; }

        /// <summary>Gets or sets the type the element was declared with.</summary>
        [ConfigXMLField("typeof")]
        public string TypeOf { get; set; }

        /// <summary>Gets or sets the value attribute.</summary>
        [ConfigXMLField("value")]
        public string Value { get; set; }

        /// <summary>Gets or sets whether the element is placed first among its siblings.</summary>
        [ConfigXMLField("insertAtBeginning")]
        public bool InsertAtBeginning { get; set; }

        /// <summary>Gets or sets whether the element is placed last among its siblings.</summary>
        [ConfigXMLField("insertAtEnd")]
        public bool InsertAtEnd { get; set; }

        /// <summary>Gets or sets the name of the sibling the element is placed after.</summary>
        [ConfigXMLField("insertAfter")]
        public string InsertAfter { get; set; }

        /// <summary>Gets or sets the name of the sibling the element is placed before.</summary>
        [ConfigXMLField("insertBefore")]
        public string InsertBefore { get; set; }

        /// <summary>Gets or sets the parent element.</summary>
        public IConfigurationElement Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        /// <summary>Gets or sets the depth of the element's XML node.</summary>
        public int Depth { get; set; }

        /// <summary>Gets the child elements in their order.</summary>
        public ConfigurationElementCollection Children
        {
            get { return _Children; }
        }

        /// <summary>Gets a read-only view of the children.</summary>
        public ReadOnlyObservableConfigurationElementCollection GetChildren()
        {
            return new ReadOnlyObservableConfigurationElementCollection(_Children);
        }

        /// <summary>Gets whether a child of the given name exists.</summary>
        public bool ContainsElement(string name)
        {
            return GetElement(name) != null;
        }

        /// <summary>Gets the first child of the given name, or null.</summary>
        public IConfigurationElement GetElement(string name)
        {
            return _Children.FirstOrDefault(C => C != null && C.Name == name);
        }

        /// <summary>Appends a child.</summary>
        public void AddElement(IConfigurationElement element)
        {
            _Children.Add(element);
        }

        /// <summary>Inserts a child at the given index.</summary>
        public void InsertElement(int index, IConfigurationElement element)
        {
            _Children.Insert(index, element);
        }

        /// <summary>Removes the first child of the given name.</summary>
        public void RemoveElement(string name)
        {
            _Children.Remove(GetElement(name));
        }

        /// <summary>Gets the number of children.</summary>
        public int GetElementCount()
        {
            return _Children.Count;
        }
    }
}
