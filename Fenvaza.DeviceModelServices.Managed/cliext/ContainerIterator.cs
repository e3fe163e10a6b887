/*
 * Internal iterator state that holds a ListWrapper, an int offset and an object value.
 */
namespace cliext {
 internal class ContainerIterator
  : IteratorFactoryTag
  {
   internal ListWrapper _Mycont;
   internal int _Myoffset;
   internal object _Myval;
  }
}
