namespace uFdiUIP.Core.Interfaces
{
    /// <summary>
    /// A configuration that hands out the commands it defines.
    /// </summary>
    public interface ICommandConfiguration
    {
        /// <summary>
        /// Gets the command of the given name.
        /// </summary>
        /// <param name="commandName">command name</param>
        /// <returns>the command, or null when it is not defined</returns>
        ICommand GetCommand(string commandName);
    }
}
