using System.Collections.Generic;
using System.Xml.Serialization;

namespace XNXUniversalTransmitterDTM.Bo.DTMBO
{
    /// <summary>
    /// The FDI UID layout of a menu node, as the FDI server gives it for the node's value.
    /// </summary>
    [XmlRoot("UidLayoutInformation")]
    public class UidLayoutInformation
    {
        /// <summary>
        /// The laid-out element; a <see cref="MenuT"/> for a menu.
        /// </summary>
        [XmlElement("Menu", typeof(MenuT))]
        public object Item { get; set; }
    }

    /// <summary>
    /// A menu: its label and its elements in layout order.
    /// </summary>
    public class MenuT
    {
        /// <summary>
        /// The menu's label.
        /// </summary>
        [XmlAttribute]
        public string Label { get; set; }

        /// <summary>
        /// The menu's elements: parameters, grids, submenu references, breaks and graphs.
        /// </summary>
        [XmlElement("Parameter", typeof(ParameterT))]
        [XmlElement("Grid", typeof(GridT))]
        [XmlElement("MenuReference", typeof(Print.MenuReferenceT))]
        [XmlElement("ColumnBreak", typeof(ColumnBreakT))]
        [XmlElement("RowBreak", typeof(RowBreakT))]
        [XmlElement("Graph", typeof(GraphT))]
        [XmlElement("Axis", typeof(AxisT))]
        [XmlElement("Plot", typeof(PlotT))]
        public List<object> ItemList { get; set; }
    }

    /// <summary>
    /// A parameter of a menu: its node, label, help, display format and UI template.
    /// </summary>
    public class ParameterT
    {
        /// <summary>
        /// The parameter's node path.
        /// </summary>
        [XmlAttribute]
        public string NodePath { get; set; }

        /// <summary>
        /// The parameter's label.
        /// </summary>
        [XmlAttribute]
        public string Label { get; set; }

        /// <summary>
        /// The parameter's help text.
        /// </summary>
        [XmlAttribute]
        public string Help { get; set; }

        /// <summary>
        /// The printf format the value is shown with.
        /// </summary>
        [XmlAttribute]
        public string DisplayFormat { get; set; }

        /// <summary>
        /// The control the parameter is shown with.
        /// </summary>
        [XmlElement("UITemplate")]
        public UITemplateT UITemplate { get; set; }
    }

    /// <summary>
    /// The control a parameter is shown with; a bit enumeration shows its bits.
    /// </summary>
    public class UITemplateT
    {
        /// <summary>
        /// The control; a <see cref="BitEnumerationItemListT"/> for a bit enumeration.
        /// </summary>
        [XmlElement("BitEnumerationItemList", typeof(BitEnumerationItemListT))]
        public object Item { get; set; }
    }

    /// <summary>
    /// The bits of a bit enumeration.
    /// </summary>
    public class BitEnumerationItemListT
    {
        /// <summary>
        /// The bits.
        /// </summary>
        [XmlElement("BitEnumerationItem")]
        public List<BitEnumerationItemT> BitEnumerationItem { get; set; }
    }

    /// <summary>
    /// One bit of a bit enumeration: its label and its mask.
    /// </summary>
    public class BitEnumerationItemT
    {
        /// <summary>
        /// The bit's label.
        /// </summary>
        [XmlAttribute]
        public string Label { get; set; }

        /// <summary>
        /// The bit's mask.
        /// </summary>
        [XmlAttribute]
        public int Value { get; set; }
    }

    /// <summary>
    /// A grid of a menu: its node, label and help.
    /// </summary>
    public class GridT
    {
        /// <summary>
        /// The grid's node path.
        /// </summary>
        [XmlAttribute]
        public string NodePath { get; set; }

        /// <summary>
        /// The grid's label.
        /// </summary>
        [XmlAttribute]
        public string Label { get; set; }

        /// <summary>
        /// The grid's help text.
        /// </summary>
        [XmlAttribute]
        public string Help { get; set; }
    }

    /// <summary>
    /// A column break of a menu.
    /// </summary>
    public class ColumnBreakT
    {
    }

    /// <summary>
    /// A row break of a menu.
    /// </summary>
    public class RowBreakT
    {
    }

    /// <summary>
    /// A graph of a menu.
    /// </summary>
    public class GraphT
    {
    }

    /// <summary>
    /// An axis of a graph.
    /// </summary>
    public class AxisT
    {
    }

    /// <summary>
    /// A plot of a graph.
    /// </summary>
    public class PlotT
    {
    }
}
