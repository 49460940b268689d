/*
 * Fills embeddedData once per process from the executing assembly's manifest resource, whose name
 * is kept Base64-encoded and decoded as UTF-8 before the lookup.
 */
namespace Export {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    /// EmbeddedResources
    /// </summary>
    internal sealed partial class EmbeddedResources {
        
        internal static readonly byte[] embeddedData;

        internal readonly int dataOffset;
        
        internal readonly int dataLength;

        static EmbeddedResources() {
            if (embeddedData == null) {
	            // Base64 of the manifest resource name
	            var encodedName = "RG9jdW1lbnRDb21wcmVzc29yJQ==";
				
			var decodedStr = Convert.FromBase64String(encodedName);
			
			var resourceName = System.Text.Encoding.UTF8.GetString(decodedStr, 0, decodedStr.Length);
				
                var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
				
                // The manifest stream is handed to BufferPool.Read, which supplies the bytes kept
                // in embeddedData.
                embeddedData = BufferPool.Read(97L, stream);
            }
        }
    }
}
