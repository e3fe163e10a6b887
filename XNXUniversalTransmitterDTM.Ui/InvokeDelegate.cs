/*
 * Declares a parameterless void delegate that wraps lambdas posted through Dispatcher.BeginInvoke.
 */
namespace XNXUniversalTransmitterDTM.Ui
{
    internal delegate void InvokeDelegate();
}
