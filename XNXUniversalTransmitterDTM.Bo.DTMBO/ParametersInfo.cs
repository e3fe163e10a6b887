namespace XNXUniversalTransmitterDTM.Bo.DTMBO
{
    /// <summary>
    /// A parameter found in the device's menus: its label and its node path.
    /// </summary>
    public class ParametersInfo
    {
        /// <summary>
        /// The parameter's label.
        /// </summary>
        public string VariableName { get; set; }

        /// <summary>
        /// The parameter's node path in the device model.
        /// </summary>
        public string NodePath { get; set; }
    }
}
