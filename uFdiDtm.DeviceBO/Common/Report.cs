/*
 * Models a print report layout for XmlSerializer as a three-level tree: a printSection root holds
 * Print entries, each Print holds PrintGroup entries, and each group holds PrintItem entries.
 * Lists map to repeated child elements and scalar properties map to XML attributes. The types only
 * hold data, and a new object's lists stay null until they are assigned, so code walking the tree
 * must allow for null at each level.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace uFdiDtm.DeviceBO.Common
{


    /// <summary>
    /// Serializable also allows runtime serialization. XmlRoot makes a serialized Report appear as
    /// a printSection element instead of an element named after the class.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("printSection")]
    public class Report
    {

        /// <summary>
        /// XmlElement sits on the list itself with no XmlArray, so each entry becomes a sibling
        /// Print element directly inside printSection, with no wrapping element. A null or empty
        /// list writes no Print elements.
        /// </summary>
        private List<Print> _PrintField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Print")]
        public List<Print> Print
        {
            get
            {
                return this._PrintField;
            }
            set
            {
                this._PrintField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class Print
    {

        private List<PrintGroup> _PrintGroupField;

        /// <summary>
        /// Written as the id attribute. As an int it defaults to 0, so the value alone cannot show
        /// whether an id was given.
        /// </summary>
        private int _IdField;

        /// <summary>
        /// Follows XmlSerializer's Specified pattern for ID: when false, the id attribute is left
        /// out on write, and reading a document that has an id sets it to true. For example, ID = 5
        /// with IDSpecified = false writes no id, so set both together.
        /// </summary>
        private bool _IdFieldSpecified;

        private string _NameField;

        private string _LabelField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PrintGroup")]
        public List<PrintGroup> PrintGroup
        {
            get
            {
                return this._PrintGroupField;
            }
            set
            {
                this._PrintGroupField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public int ID
        {
            get
            {
                return this._IdField;
            }
            set
            {
                this._IdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified
        {
            get
            {
                return this._IdFieldSpecified;
            }
            set
            {
                this._IdFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name
        {
            get
            {
                return this._NameField;
            }
            set
            {
                this._NameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("label")]
        public string Label
        {
            get
            {
                return this._LabelField;
            }
            set
            {
                this._LabelField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class PrintGroup
    {

        /// <summary>
        /// Uses the same unwrapped list mapping as Print: each item becomes a PrintItem child
        /// element of its PrintGroup.
        /// </summary>
        private List<PrintItem> _PrintItemField;

        private string _NameField;

        private string _LabelField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PrintItem")]
        public List<PrintItem> PrintItem
        {
            get
            {
                return this._PrintItemField;
            }
            set
            {
                this._PrintItemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name
        {
            get
            {
                return this._NameField;
            }
            set
            {
                this._NameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("label")]
        public string Label
        {
            get
            {
                return this._LabelField;
            }
            set
            {
                this._LabelField = value;
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class PrintItem
    {

        /// <summary>
        /// The leaf of the tree carries only a name attribute and no label.
        /// </summary>
        private string _NameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name
        {
            get
            {
                return this._NameField;
            }
            set
            {
                this._NameField = value;
            }
        }
    }
}
