namespace uFdiUIP.Core.Device
{
    using System;
    using System.Reflection;
    using uFdiUIP.Core.Common;
    using uFdiUIP.Core.Log;

    /// <summary>
    /// Resolves type names through the loaded assemblies and, failing that, the assemblies of the package.
    /// </summary>
    public class TypeLoader : TypeLoaders.TypeLoader, ITypeLoader
    {
        /// <summary>The package the assemblies are looked for in.</summary>
        private readonly DPIPackage _DpiPackage;

        /// <summary>Logger.</summary>
        private readonly ILogger _Log;

        /// <summary>
        /// Creates the type loader of a package.
        /// </summary>
        /// <param name="dpiPackage">package</param>
        /// <param name="logger">logger</param>
        public TypeLoader(DPIPackage dpiPackage, ILogger logger)
        {
            _DpiPackage = dpiPackage;
            _Log = logger;
        }

        /// <summary>
        /// Gets the type of the given name; an assembly-qualified name not yet loaded is loaded from the package.
        /// </summary>
        /// <param name="typeName">type name, optionally assembly-qualified</param>
        /// <returns>the type, or null when it is unknown</returns>
        public new Type LoadType(string typeName)
        {
            Type type = base.LoadType(typeName);
            string[] nameParts = typeName?.Split(',');

            if (type != null || nameParts == null || nameParts.Length < 2)
            {
                return type;
            }

            string assemblyPath = _DpiPackage.GetFilePath(nameParts[1].Trim() + ".dll");

            if (assemblyPath == null)
            {
                _Log?.Error($"TypeLoader::LoadType:Type {typeName} is not known");
                return null;
            }

            return Assembly.LoadFrom(assemblyPath).GetType(nameParts[0].Trim(), false);
        }
    }
}
