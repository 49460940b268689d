/*
 * When the class is first touched, hooks the app domain's normal and reflection-only
 * assembly-resolve events, then loads the file at the calling assembly's location with LoadFile
 * and keeps the result.
 */
namespace Export {
    using System;
    using System.Reflection;
    using System.Windows;
    
    
    /// <summary>
    /// AssemblyResolver
    /// </summary>
    internal sealed partial class AssemblyResolver {
        
        private static readonly Assembly loadedAssembly;

        static AssemblyResolver() {
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += OnReflectionOnlyAssemblyResolve;
            var callingAssembly = Assembly.GetCallingAssembly();
            var fileName = GetLocation(callingAssembly);
			loadedAssembly = Assembly.LoadFile(fileName);
        }
    }
}
