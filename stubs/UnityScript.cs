// Stand-in for the UnityScript/Boo runtime bits (UnityScript.Lang, Boo.Lang, Boo.Lang.Runtime) that the game's converted scripts call.
namespace UnityScript.Lang
{
    public class Array
    {
        private readonly int longitud;

        public Array(int n) { longitud = n; }

        public System.Array ToBuiltin(System.Type type) => System.Array.CreateInstance(type, longitud);
    }

    public static class Extensions
    {
        public static int get_length(System.Array a) => a.Length;
    }

    public static class UnityRuntimeServices
    {
        public static System.Collections.IEnumerator GetEnumerator(object o)
        {
            if (o is System.Collections.IEnumerable e) return e.GetEnumerator();
            throw new System.InvalidOperationException("Cannot enumerate " + (o == null ? "null" : o.GetType().Name));
        }

        // The callers enumerate Transforms, whose elements are references: nothing to write back.
        public static void Update(System.Collections.IEnumerator e, object value) { }
    }
}

namespace Boo.Lang
{
    internal class Marcador { }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object a, object b) => a?.ToString() + b?.ToString();
    }
}
