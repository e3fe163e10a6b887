namespace uFdiUIP.Core.Common
{
    using System;

    /// <summary>
    /// Resolves the type names written in the configuration files.
    /// </summary>
    public interface ITypeLoader
    {
        /// <summary>
        /// Gets the type of the given name.
        /// </summary>
        /// <param name="typeName">type name, optionally assembly-qualified</param>
        /// <returns>the type, or null when it is unknown</returns>
        Type LoadType(string typeName);
    }
}
