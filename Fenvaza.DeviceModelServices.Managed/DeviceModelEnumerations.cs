namespace Fenvaza.DeviceModelServices.Managed
{
    /// <summary>
    /// Why device communication is disabled.
    /// </summary>
    public enum DisableReason
    {
        ConnectionBroken,
        UserDisconnect
    }

    /// <summary>
    /// Kind of a download: a real one, or only a check of what would be written.
    /// </summary>
    public enum DownloadType
    {
        Regular,
        VerifyOnly
    }

    /// <summary>
    /// Kind of an item of a legacy download sequence.
    /// </summary>
    public enum DownloadItemType
    {
        Unknown,
        Parameter,
        Action
    }

    /// <summary>
    /// The answer a user gives to an error or question dialog.
    /// </summary>
    public enum ErrorDialogResult
    {
        Abort,
        Retry,
        Ignore,
        Yes,
        No
    }

    /// <summary>
    /// EDD class of a parameter; converted from the native value by number.
    /// </summary>
    public enum EDDClass
    {
        NONE
    }

    /// <summary>
    /// EDD variable type of a parameter.
    /// </summary>
    public enum EDDVariableType
    {
        EDD_VT_UNUSED,
        EDD_VT_INTEGER,
        EDD_VT_UNSIGNED,
        EDD_VT_FLOAT,
        EDD_VT_DOUBLE,
        EDD_VT_ENUMERATED,
        EDD_VT_BIT_ENUMERATED,
        EDD_VT_INDEX,
        EDD_VT_ASCII,
        EDD_VT_PACKED_ASCII,
        EDD_VT_PASSWORD,
        EDD_VT_BITSTRING,
        EDD_VT_EDD_DATE,
        EDD_VT_TIME,
        EDD_VT_DATE_AND_TIME,
        EDD_VT_DURATION,
        EDD_VT_EUC,
        EDD_VT_OCTETSTRING,
        EDD_VT_VISIBLESTRING,
        EDD_VT_TIME_VALUE,
        EDD_VT_OBJECT_REFERENCE,
        EDD_VT_BOOLEAN,
        EDD_VT_EMPTY
    }

    /// <summary>
    /// Kind of an edit context: the online and offline roots, and foreground or background
    /// contexts the engine creates.
    /// </summary>
    public enum EditContextType
    {
        Online,
        Offline,
        EDIT_CONTEXT__FOREGROUND,
        EDIT_CONTEXT__BACKGROUND
    }

    /// <summary>
    /// Attribute of a node to read or monitor.
    /// </summary>
    public enum AttributeType
    {
    }

    /// <summary>
    /// Type of a Fieldbus block.
    /// </summary>
    public enum FieldbusBlockType
    {
    }
}
