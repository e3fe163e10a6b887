namespace uFdiUIP.DataTypes
{
    /// <summary>
    /// Names one variable to read.
    /// </summary>
    public class ReadSpecifier
    {
        /// <summary>
        /// Creates a read specifier for the named variable.
        /// </summary>
        /// <param name="name">variable name</param>
        public ReadSpecifier(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets or sets the variable name.
        /// </summary>
        public string Name { get; set; }
    }
}
