// Stand-in for the UnityScript runtime that the scripts were compiled against
// (Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang.UnityRuntimeServices): the members they call.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;

        public static bool EqualityOperator(object lhs, object rhs) =>
            lhs is UnityEngine.Object || rhs is UnityEngine.Object
                ? lhs as UnityEngine.Object == rhs as UnityEngine.Object && (lhs == null || lhs is UnityEngine.Object) && (rhs == null || rhs is UnityEngine.Object)
                : Equals(lhs, rhs);

        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();
        /// <summary>Writes a changed value type back into the collection; transforms need nothing.</summary>
        public static void Update(IEnumerator e, object newValue) { }
    }
}
