namespace uFdiUIP.Core.Configuration
{
    /// <summary>
    /// A node of a configuration element tree.
    /// </summary>
    public interface IConfigurationElement
    {
        /// <summary>Gets or sets the element name.</summary>
        string Name { get; set; }

        /// <summary>Gets or sets the parent element.</summary>
        IConfigurationElement Parent { get; set; }

        /// <summary>Gets or sets the depth of the element's XML node.</summary>
        int Depth { get; set; }

        /// <summary>Gets the child elements in their order.</summary>
        ConfigurationElementCollection Children { get; }

        /// <summary>Gets whether the element is placed first among its siblings.</summary>
        bool InsertAtBeginning { get; }

        /// <summary>Gets whether the element is placed last among its siblings.</summary>
        bool InsertAtEnd { get; }

        /// <summary>Gets the name of the sibling the element is placed after.</summary>
        string InsertAfter { get; }

        /// <summary>Gets the name of the sibling the element is placed before.</summary>
        string InsertBefore { get; }

        /// <summary>Gets whether a child of the given name exists.</summary>
        bool ContainsElement(string name);

        /// <summary>Gets the first child of the given name, or null.</summary>
        IConfigurationElement GetElement(string name);

        /// <summary>Appends a child.</summary>
        void AddElement(IConfigurationElement element);

        /// <summary>Inserts a child at the given index.</summary>
        void InsertElement(int index, IConfigurationElement element);

        /// <summary>Removes the first child of the given name.</summary>
        void RemoveElement(string name);

        /// <summary>Gets the number of children.</summary>
        int GetElementCount();
    }
}
