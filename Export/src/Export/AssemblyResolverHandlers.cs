namespace Export
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// The handlers load a requested assembly from the program's folder.
    /// </summary>
    internal sealed partial class AssemblyResolver
    {
        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            string path = InProgramFolder(args.Name);
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }

        private static Assembly OnReflectionOnlyAssemblyResolve(object sender, ResolveEventArgs args)
        {
            string path = InProgramFolder(args.Name);
            return File.Exists(path) ? Assembly.ReflectionOnlyLoadFrom(path) : null;
        }

        /// <summary>
        /// The file the calling assembly was loaded from.
        /// </summary>
        private static string GetLocation(Assembly callingAssembly)
        {
            return callingAssembly.Location;
        }

        private static string InProgramFolder(string assemblyName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, new AssemblyName(assemblyName).Name + ".dll");
        }
    }
}
