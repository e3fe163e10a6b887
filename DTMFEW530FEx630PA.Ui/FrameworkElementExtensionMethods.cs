/*
 * Declares an assembly-internal delegate type that takes no arguments and returns nothing.
 */
using System.Windows;

namespace DTMFEW530FEx630PA.Ui
{
    internal delegate void InvokeDelegate();
}
