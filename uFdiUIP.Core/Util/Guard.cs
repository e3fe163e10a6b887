namespace uFdiUIP.Core.Util
{
    using System;

    /// <summary>
    /// Argument checks that throw on invalid arguments.
    /// </summary>
    public static class Guard
    {
        /// <summary>
        /// Throws when the argument is null.
        /// </summary>
        /// <param name="argumentValue">argument value</param>
        /// <param name="argumentName">argument name</param>
        public static void ArgumentNotNull(object argumentValue, string argumentName)
        {
            if (argumentValue == null)
            {
                throw new ArgumentNullException(argumentName);
            }
        }

        /// <summary>
        /// Throws when the string argument is null or empty.
        /// </summary>
        /// <param name="argumentValue">argument value</param>
        /// <param name="argumentName">argument name</param>
        public static void StringNotNullOrEmpty(string argumentValue, string argumentName)
        {
            if (string.IsNullOrEmpty(argumentValue))
            {
                throw new ArgumentException("The value must not be null or empty.", argumentName);
            }
        }
    }
}
