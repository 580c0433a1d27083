// Stand-ins for fastJSON's Reflection.GenericGetter and the Stores namespace: named by given files
// only, so that they compile.
namespace fastJSON
{
    public sealed class Reflection
    {
        public delegate object GenericGetter(object obj);
    }
}

namespace Stores
{
    // A namespace is seen from another assembly only through a type in it.
    public static class StoresNamespace
    {
    }
}
