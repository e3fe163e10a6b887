namespace uFdiUIP.DataTypes
{
    using System.Collections.Generic;

    /// <summary>
    /// List of data-access items (specifiers, results, parameters) handed between the data sources and their callers.
    /// </summary>
    /// <typeparam name="T">item type</typeparam>
    public class DpiList<T> : List<T>
    {
        /// <summary>
        /// Creates an empty list.
        /// </summary>
        public DpiList()
        {
        }

        /// <summary>
        /// Creates a list holding the given items.
        /// </summary>
        /// <param name="items">items to hold</param>
        public DpiList(IEnumerable<T> items) : base(items)
        {
        }
    }
}
