namespace uFdiUIP.Profibus
{
    using uFdiUIP.Core.Configuration;

    /// <summary>
    /// Profibus command configuration information
    /// </summary>
    public class ExprCommandDefinition : ConfigurationElement
    {
    }
}
