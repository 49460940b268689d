// The obfuscator's proxy and slot classes that App.OnStartup calls. A proxy forwards to the one
// member or framework call it stands for; a slot that one class writes and another reads is one
// value, held by the reader: each path RegisterProductPaths stores for a product is the file
// EnsureProductFiles ensures for it.
namespace Export
{
    using System.IO;
    using System.Runtime.CompilerServices;
    using FileConverter.Enums;
    using FileConverter.Properties;

    internal sealed class PlaceholderHelper
    {
        internal static void Initialize()
        {
            RuntimeHelpers.RunClassConstructor(typeof(AssemblyResolver).TypeHandle);
        }
    }

    internal sealed class ProductConfigurator
    {
        internal static void SetProduct(EnumProduct product)
        {
            CurrentProductProvider.Product = product;
        }
    }

    internal sealed class CurrentProductProvider
    {
        internal static EnumProduct Product;

        internal static EnumProduct Get()
        {
            return Product;
        }

        internal static EnumProduct GetProduct()
        {
            return Product;
        }
    }

    internal sealed class SelfHolder157
    {
        internal static void Set(string value)
        {
            AppFolderName.Value = value;
        }
    }

    internal sealed class AppFolderName
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }

        internal static string GetValue()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder021
    {
        internal static void Set(string value)
        {
            SelfHolder052.Value = value;
        }
    }

    internal sealed class SelfHolder052
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }

        internal static string GetAppDataFolderName()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder102
    {
        internal static string Get(EnumProduct product)
        {
            return product.ToString();
        }
    }

    internal sealed class SelfHolder400
    {
        internal static string Value;

        internal static void Set(string value)
        {
            Value = value;
        }
    }

    internal sealed class SelfHolder320
    {
        internal static string Get(EnumProduct product)
        {
            return product.ToString();
        }
    }

    internal sealed class LicenseRegistrar
    {
        internal static string Value;

        internal static void Register(string value)
        {
            Value = value;
        }
    }

    internal sealed class ValueResolver
    {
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
        internal static string Resolve(EnumProduct product)
        {
            return product.ToString();
        }
    }

    internal sealed class SettingsWriter
    {
        internal static void Write(string settingsKey)
        {
            Settings.Default.SettingsKey = settingsKey;
        }
    }

    internal sealed class ArgsProcessor
    {
        internal static string Value;

        internal static void Process(string value)
        {
            Value = value;
        }
    }

    internal sealed class SelfHolder428
    {
        internal static string Concat(string[] values)
        {
            return string.Concat(values);
        }
    }

    internal sealed class SelfHolder133
    {
        internal static string Combine(string path1, string path2, string path3)
        {
            return Path.Combine(path1, path2, path3);
        }
    }

    internal sealed class PathJoiner
    {
        internal static string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }
    }

    internal sealed class SelfHolder432
    {
        internal static void Create(string path)
        {
            Directory.CreateDirectory(path);
        }
    }

    internal sealed class EnumHelper
    {
        internal static bool IsAnyOf<T>(T value, T[] values)
        {
            return value.In(values);
        }
    }

    internal sealed class SelfHolder172
    {
        internal static bool Exists(string path)
        {
            return File.Exists(path);
        }

        internal static bool FileExists(string path)
        {
            return File.Exists(path);
        }
    }

    internal sealed class SelfHolder416
    {
        internal static void Write(string path, string contents)
        {
            File.WriteAllText(path, contents);
        }
    }

    internal sealed class PathRegistrar
    {
        internal static void Register(string path)
        {
            BaseDirectoryProvider.Value = path;
        }
    }

    internal sealed class BaseDirectoryProvider
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder185
    {
        internal static void Register(string path)
        {
            ProductDataPathProvider.Value = path;
        }
    }

    internal sealed class ProductDataPathProvider
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class ResourceOpener
    {
        internal static void Open(string path)
        {
            CacheDirectoryProvider.Value = path;
        }
    }

    internal sealed class CacheDirectoryProvider
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder296
    {
        internal static void Register(string path)
        {
            SelfHolder025.Value = path;
        }
    }

    internal sealed class SelfHolder025
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class MessagePresenter
    {
        internal static void Show(string path)
        {
            SelfHolder090.Value = path;
        }
    }

    internal sealed class SelfHolder090
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder079
    {
        internal static void Register(string path)
        {
            SelfHolder189.Value = path;
        }
    }

    internal sealed class SelfHolder189
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder215
    {
        internal static void Register(string path)
        {
            FontDirectoryProvider.Value = path;
        }
    }

    internal sealed class FontDirectoryProvider
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class NoticePresenter
    {
        internal static void Show(string path)
        {
            SelfHolder362.Value = path;
        }
    }

    internal sealed class SelfHolder362
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder269
    {
        internal static void Register(string path)
        {
            SelfHolder009.Value = path;
        }
    }

    internal sealed class SelfHolder009
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class AlertPresenter
    {
        internal static void Show(string path)
        {
            SelfHolder063.Value = path;
        }
    }

    internal sealed class SelfHolder063
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder241
    {
        internal static void Register(string path)
        {
            SelfHolder145.Value = path;
        }
    }

    internal sealed class SelfHolder145
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class ConfirmPresenter
    {
        internal static void Show(string path)
        {
            SelfHolder308.Value = path;
        }
    }

    internal sealed class SelfHolder308
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder377
    {
        internal static void Register(string path)
        {
            SelfHolder226.Value = path;
        }
    }

    internal sealed class SelfHolder226
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class TipPresenter
    {
        internal static void Show(string path)
        {
            PluginDirectoryProvider.Value = path;
        }
    }

    internal sealed class PluginDirectoryProvider
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class InfoPresenter
    {
        internal static void Show(string path)
        {
            SelfHolder280.Value = path;
        }
    }

    internal sealed class SelfHolder280
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class PathPresenter
    {
        internal static void Show(string path)
        {
            ThemeDirectoryProvider.Value = path;
        }
    }

    internal sealed class ThemeDirectoryProvider
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder161
    {
        internal static void Register(string path)
        {
            SelfHolder252.Value = path;
        }
    }

    internal sealed class SelfHolder252
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder105
    {
        internal static void Register(string path)
        {
            HistoryDirectoryProvider.Value = path;
        }
    }

    internal sealed class HistoryDirectoryProvider
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder404
    {
        internal static void Register(string path)
        {
            SessionDirectoryProvider.Value = path;
        }
    }

    internal sealed class SessionDirectoryProvider
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class SelfHolder324
    {
        internal static void Register(string path)
        {
            SelfHolder388.Value = path;
        }
    }

    internal sealed class SelfHolder388
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class ShortcutRegistrar
    {
        internal static void Register(string path)
        {
            ModelDirectoryProvider.Value = path;
        }
    }

    internal sealed class ModelDirectoryProvider
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class ShortcutPresenter
    {
        internal static void Show(string path)
        {
            ResourceDirectoryProvider.Value = path;
        }
    }

    internal sealed class ResourceDirectoryProvider
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }

    internal sealed class CleanupRunner
    {
        internal static void Run(string path)
        {
            SelfHolder117.Value = path;
        }
    }

    internal sealed class SelfHolder117
    {
        internal static string Value;

        internal static string Get()
        {
            return Value;
        }
    }
}
