/*
 * Attribute taking one string argument that it discards without storing.
 */
namespace Export {
    using System;

    internal class AssemblyInfoAttribute : Attribute {
        public AssemblyInfoAttribute(string str) { }
    }
}
