/*
 * Internal generic delegate types for one-argument and two-argument calls, each in a void form and
 * a value-returning form.
 */
namespace cliext {
 internal delegate void unary_delegate_noreturn<_TArg>(_TArg arg);
 internal delegate _TResult unary_delegate<_TArg, _TResult>(_TArg arg);
 internal delegate void binary_delegate_noreturn<_TArg1, _TArg2>(
  _TArg1 arg1, _TArg2 arg2);
 internal delegate _TResult binary_delegate<_TArg1, _TArg2, _TResult>(
  _TArg1 arg1, _TArg2 arg2);
}
