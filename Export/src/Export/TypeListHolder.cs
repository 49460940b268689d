/*
 * Keeps one static array of Type objects assembly-wide; null until set.
 */
namespace Export
{
    using System;

    internal sealed class TypeListHolder
    {
        internal static Type[] Types;
    }
}
