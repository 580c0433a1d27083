// Stand-in for fastJSON's Reflection.GenericGetter: named by a given file only, so that it
// compiles.
namespace fastJSON
{
    public sealed class Reflection
    {
        public delegate object GenericGetter(object obj);
    }
}
