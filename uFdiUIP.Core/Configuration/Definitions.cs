namespace uFdiUIP.Core.Configuration
{
    using System;

    /// <summary>
    /// Maps an element tag name to the element class it is created as.
    /// </summary>
    [Serializable]
    public class ElementTypeDefinition : ConfigurationElement
    {
        /// <summary>Gets or sets the class the type attribute names.</summary>
        public Type TargetType { get; set; }
    }

    /// <summary>
    /// Definition of a UI widget.
    /// </summary>
    [Serializable]
    public class ControlDefinition : ConfigurationElement
    {
    }

    /// <summary>
    /// Definition of a group of menus.
    /// </summary>
    [Serializable]
    public class MenuGroupDefinition : ConfigurationElement
    {
    }

    /// <summary>
    /// A state of an expression: the value it gives and its priority, 1 being the highest; its children are the items that make it hold.
    /// </summary>
    [Serializable]
    public class StateDefinition : ConfigurationElement
    {
        /// <summary>Gets or sets the priority; lower numbers come first.</summary>
        [ConfigXMLField("priority")]
        public int Priority { get; set; }
    }

    /// <summary>
    /// An item of a state.
    /// </summary>
    [Serializable]
    public class ItemDefinition : ConfigurationElement
    {
    }
}
