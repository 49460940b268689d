/*
 * Stores one static DynamicMethod reference for the assembly; null until code assigns it.
 */
namespace Export
{
    using System.Reflection.Emit;

    internal sealed class DynamicMethodHolder
    {
        internal static DynamicMethod Method;
    }
}
