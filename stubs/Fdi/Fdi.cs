// Stand-in for the FDI host's type library (namespace Fdi): the attribute that marks the class
// the host activates, the context handed to it and the trace level type.
using System;

namespace Fdi
{
    /// <summary>
    /// Marks the class of a user interface plug-in that the FDI host creates.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UIPActivationClassAttribute : Attribute
    {
    }

    /// <summary>
    /// The context the FDI host gives a user interface plug-in at Init.
    /// </summary>
    public class Context
    {
    }

    /// <summary>
    /// Trace levels the FDI host sets on a user interface plug-in.
    /// </summary>
    public enum TraceEventTypes
    {
    }
}
