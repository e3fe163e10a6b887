namespace uFdiUIP.Core.TypeLoaders
{
    using System;
    using System.Linq;
    using uFdiUIP.Core.Common;

    /// <summary>
    /// Resolves type names through the loaded assemblies and the assemblies the names give.
    /// </summary>
    public class TypeLoader : ITypeLoader
    {
        /// <summary>
        /// Gets the type of the given name.
        /// </summary>
        /// <param name="typeName">type name, optionally assembly-qualified</param>
        /// <returns>the type, or null when it is unknown</returns>
        public Type LoadType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
            {
                return null;
            }

            Type type = Type.GetType(typeName, false);

            if (type != null)
            {
                return type;
            }

            string fullName = typeName.Split(',')[0].Trim();

            return AppDomain.CurrentDomain.GetAssemblies()
                .Select(A => A.GetType(fullName, false))
                .FirstOrDefault(T => T != null);
        }
    }
}
