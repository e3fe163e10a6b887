namespace uFdiUIP.Core.Configuration
{
    using uFdiUIP.Core.Common;

    /// <summary>
    /// A configuration made of named sections.
    /// </summary>
    public interface IConfiguration
    {
        /// <summary>Gets the loader that resolves the type names of the configuration.</summary>
        ITypeLoader TypeLoader { get; }

        /// <summary>Gets the section of the given name, or null.</summary>
        Section GetSection(string name);

        /// <summary>Gets whether a section of the given name exists.</summary>
        bool HasSection(string name);

        /// <summary>Adds a section; false when it is null or its name is taken.</summary>
        bool AddSection(Section section);
    }
}
