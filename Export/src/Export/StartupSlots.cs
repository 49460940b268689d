// The obfuscator's proxy and slot classes that App.OnStartup calls. A proxy forwards to the one
// member or framework call it stands for; a slot holds one value that start-up stores and later
// steps read: each path RegisterProductPaths stores for a product is the file EnsureProductFiles
// ensures for it.
namespace Export
{
    using FileConverter.Enums;

    /// <summary>
    /// SetProduct writes the static field CurrentProductProvider.Product, which is shared by the
    /// whole process, so every later GetProduct call returns the product set last. Before any call
    /// it returns default(EnumProduct), the enum's zero value.
    /// </summary>
    internal sealed class ProductConfigurator
    {
        internal static void SetProduct(EnumProduct product)
        {
            CurrentProductProvider.Product = product;
        }
    }

    internal sealed class CurrentProductProvider
    {
        /// <summary>
        /// The field is readable and writable across the assembly, so code can also set it directly
        /// without going through ProductConfigurator.
        /// </summary>
        internal static EnumProduct Product;

        internal static EnumProduct GetProduct()
        {
            return Product;
        }
    }

    internal sealed class AppFolderName
    {
        /// <summary>
        /// A plain slot with no setter method: code assigns Value directly, and it stays null until
        /// then.
        /// </summary>
        internal static string Value;
    }

    internal sealed class AppDataFolderName
    {
        internal static string Value;
    }

    internal sealed class SelfHolder102
    {
        /// <summary>
        /// Returns the enum member's name through ToString, so a member named Foo gives "Foo". A
        /// value with no named member gives its number as text instead.
        /// </summary>
        internal static string Get(EnumProduct product)
        {
            return product.ToString();
        }
    }

    internal sealed class SelfHolder400
    {
        internal static string Value;

        /// <summary>
        /// Set overwrites Value without any check, so the last call wins and null is stored as
        /// given.
        /// </summary>
        internal static void Set(string value)
        {
            Value = value;
        }
    }

    internal sealed class SelfHolder320
    {
        /// <summary>
        /// Works the same way as SelfHolder102.Get: the result is the enum value's ToString text.
        /// </summary>
        internal static string Get(EnumProduct product)
        {
            return product.ToString();
        }
    }

    internal sealed class LicenseRegistrar
    {
        internal static string Value;

        /// <summary>
        /// Register only stores the string in Value. Nothing here checks it or persists it, and a
        /// second call replaces the first.
        /// </summary>
        internal static void Register(string value)
        {
            Value = value;
        }
    }

    internal sealed class ValueResolver
    {
        /// <summary>
        /// The result is the enum name as text, as with SelfHolder102.Get, so two different
        /// EnumProduct values give different strings only when they have different names.
        /// </summary>
        internal static string Resolve(EnumProduct product)
        {
            return product.ToString();
        }
    }

    internal sealed class ValueRegistrar
    {
        internal static string Value;

        internal static void Register(string value)
        {
            Value = value;
        }
    }

    internal sealed class SettingsKeyResolver
    {
        /// <summary>
        /// Returns product.ToString(), so its result always equals ValueResolver.Resolve for the
        /// same product.
        /// </summary>
        internal static string Resolve(EnumProduct product)
        {
            return product.ToString();
        }
    }

    internal sealed class ArgsProcessor
    {
        internal static string Value;

        /// <summary>
        /// Process does no parsing: it keeps the string exactly as passed, and a later call
        /// replaces it.
        /// </summary>
        internal static void Process(string value)
        {
            Value = value;
        }
    }

    /// <summary>
    /// This class and the Value-only classes after it are directory and path slots with no methods.
    /// Each is null until code assigns its static field directly, and readers see whatever was
    /// assigned last.
    /// </summary>
    internal sealed class BaseDirectoryProvider
    {
        internal static string Value;
    }

    internal sealed class ProductDataPathProvider
    {
        internal static string Value;
    }

    internal sealed class CacheDirectoryProvider
    {
        internal static string Value;
    }

    /// <summary>
    /// Value-only slot like the ones around it; reading it before assignment gives null, so readers
    /// that build paths from it need it set first.
    /// </summary>
    internal sealed class SelfHolder025
    {
        internal static string Value;
    }

    internal sealed class SelfHolder090
    {
        internal static string Value;
    }

    internal sealed class SelfHolder189
    {
        internal static string Value;
    }

    internal sealed class FontDirectoryProvider
    {
        internal static string Value;
    }

    internal sealed class SelfHolder362
    {
        internal static string Value;
    }

    internal sealed class SelfHolder009
    {
        internal static string Value;
    }

    internal sealed class SelfHolder063
    {
        internal static string Value;
    }

    internal sealed class SelfHolder145
    {
        internal static string Value;
    }

    internal sealed class SelfHolder308
    {
        internal static string Value;
    }

    internal sealed class SelfHolder226
    {
        internal static string Value;
    }

    internal sealed class PluginDirectoryProvider
    {
        internal static string Value;
    }

    internal sealed class SelfHolder280
    {
        internal static string Value;
    }

    internal sealed class ThemeDirectoryProvider
    {
        internal static string Value;
    }

    internal sealed class SelfHolder252
    {
        internal static string Value;
    }

    internal sealed class HistoryDirectoryProvider
    {
        internal static string Value;
    }

    internal sealed class SessionDirectoryProvider
    {
        internal static string Value;
    }

    internal sealed class SelfHolder388
    {
        internal static string Value;
    }

    internal sealed class ModelDirectoryProvider
    {
        internal static string Value;
    }

    internal sealed class ResourceDirectoryProvider
    {
        internal static string Value;
    }

    internal sealed class SelfHolder117
    {
        internal static string Value;
    }
}
