using System.Collections.Generic;
using System.Xml.Serialization;

namespace uDTMBase.Common
{
    /// <summary>
    /// A user dialog the DTM asks the FDT frame to show (FDT UserDialog message): title, text
    /// lines, buttons, kind and default button. The frame answers with a <see cref="ResultMessage"/> name.
    /// </summary>
    public class FDTUserMessage
    {
        /// <summary>The dialog's title.</summary>
        public string Title { get; set; }

        /// <summary>The lines of text.</summary>
        [XmlElement("TextLine")]
        public List<TextLine> TextLine { get; set; }

        /// <summary>The buttons offered.</summary>
        public MessageButtons MessageButtons { get; set; }

        /// <summary>The kind of message (icon).</summary>
        public MessageType MessageType { get; set; }

        /// <summary>The default button.</summary>
        public MessageDefault MessageDefault { get; set; }
    }

    /// <summary>One line of text of a user dialog.</summary>
    public class TextLine
    {
        /// <summary>The text.</summary>
        public string String { get; set; }
    }

    /// <summary>The buttons of a user dialog.</summary>
    public enum MessageButtons
    {
        /// <summary>OK.</summary>
        FDT_MB_OK,
        /// <summary>OK and Cancel.</summary>
        FDT_MB_OKCANCEL,
        /// <summary>Yes and No.</summary>
        FDT_MB_YESNO,
        /// <summary>Yes, No and Cancel.</summary>
        FDT_MB_YESNOCANCEL
    }

    /// <summary>The kind of a user dialog.</summary>
    public enum MessageType
    {
        /// <summary>Information.</summary>
        FDT_MT_INFORMATION,
        /// <summary>Warning.</summary>
        FDT_MT_WARNING,
        /// <summary>Error.</summary>
        FDT_MT_ERROR,
        /// <summary>Question.</summary>
        FDT_MT_QUESTION
    }

    /// <summary>The default button of a user dialog.</summary>
    public enum MessageDefault
    {
        /// <summary>OK.</summary>
        FDT_MD_OK,
        /// <summary>Cancel.</summary>
        FDT_MD_CANCEL,
        /// <summary>Yes.</summary>
        FDT_MD_YES,
        /// <summary>No.</summary>
        FDT_MD_NO
    }

    /// <summary>The frame's answer to a user dialog.</summary>
    public enum ResultMessage
    {
        /// <summary>OK pressed.</summary>
        FDT_OK,
        /// <summary>Cancel pressed.</summary>
        FDT_CANCEL,
        /// <summary>Yes pressed.</summary>
        FDT_YES,
        /// <summary>No pressed.</summary>
        FDT_NO,
        /// <summary>The dialog could not be shown.</summary>
        FDT_NOK
    }
}
