/*
 * Starts the program by fixing which product it runs as and deriving every registration, settings
 * key and folder path from it, then shows the main window. OnStartup reads the product from
 * embedded data and hands it to the registrars and the settings. It then builds the base and
 * second data folders from special-folder roots plus the two folder names, and lets
 * RegisterProductPaths choose the product's own paths. EnsureProductFiles creates empty files at
 * those paths. Both helpers test the product through IsProduct and build paths through
 * InBaseDirectory, so the base directory must be set before either runs.
 */
namespace Export {
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using FileConverter.Enums;
    using FileConverter.Properties;
    
    
    /// <summary>
    /// App
    /// </summary>
    public sealed partial class App : System.Windows.Application {

        protected override void OnStartup(StartupEventArgs e) {
            // Forces the resolver's static constructor to run now, so its assembly-resolve
            // handlers are hooked before any later step needs a dependency resolved.
            RuntimeHelpers.RunClassConstructor(typeof(AssemblyResolver).TypeHandle);
            // The product must be set here, before the first CurrentProductProvider.GetProduct
            // call, because every later step reads it back.
            ProductConfigurator.SetProduct((EnumProduct)EmbeddedResources.GetInt32(28));
            AppFolderName.Value = ResourceLoader.GetString(32);

            EnumProduct product = CurrentProductProvider.GetProduct();
            SelfHolder400.Set(SelfHolder102.Get(product));
            LicenseRegistrar.Register(SelfHolder320.Get(product));
            ValueRegistrar.Register(ValueResolver.Resolve(product));
            // Gives the user settings a product-specific key, so stored values such as the license
            // fields are kept apart per product.
            Settings.Default.SettingsKey = SettingsKeyResolver.Resolve(product);
            AppDataFolderName.Value = ResourceLoader.GetString(39);

            // Interleaves the app and app-data folder names with three resource strings; the six
            // pieces are joined with no separator.
            string[] arguments = {
                AppFolderName.Value,
                ResourceLoader.GetString(90),
                AppDataFolderName.Value,
                ResourceLoader.GetString(93),
                AppFolderName.Value,
                ResourceLoader.GetString(126)
            };
            ArgsProcessor.Process(string.Concat(arguments));

            // Root of every InBaseDirectory path, so it must be assigned before any call to that
            // helper.
            BaseDirectoryProvider.Value = Path.Combine(
                Environment.GetFolderPath((Environment.SpecialFolder)EmbeddedResources.GetInt32(60)),
                AppFolderName.Value,
                AppDataFolderName.Value);
            ProductDataPathProvider.Value = InBaseDirectory(135);
            CacheDirectoryProvider.Value = InBaseDirectory(168);
            // A second folder with the same two names under a different special-folder root; one
            // product's theme path is built under it, so it must be set before
            // RegisterProductPaths.
            SelfHolder025.Value = Path.Combine(
                Environment.GetFolderPath((Environment.SpecialFolder)EmbeddedResources.GetInt32(64)),
                AppFolderName.Value,
                AppDataFolderName.Value);

            RegisterProductPaths(CurrentProductProvider.GetProduct());

            // CreateDirectory also creates missing parent folders and does nothing if the folder
            // exists; it must come before EnsureProductFiles, which writes files into these
            // folders.
            Directory.CreateDirectory(BaseDirectoryProvider.Value);
            Directory.CreateDirectory(SelfHolder025.Value);

            EnsureProductFiles();

            new MainWindow().Show();
            base.OnStartup(e);
        }

        /// <summary>
        /// Sets the path or paths for the current product; the first matching branch wins, and if
        /// none match, no product-specific path is set. The first test uses the passed product, the
        /// rest re-read it through IsProduct.
        /// </summary>
        private static void RegisterProductPaths(EnumProduct product) {
            EnumProduct[] sharedProducts = {
                (EnumProduct)EmbeddedResources.GetInt32(76),
                (EnumProduct)EmbeddedResources.GetInt32(84),
                (EnumProduct)EmbeddedResources.GetInt32(92)
            };

            if (product.In(sharedProducts)) {
                SelfHolder090.Value = InBaseDirectory(201);
            } else if (IsProduct(96)) {
                SelfHolder189.Value = InBaseDirectory(242);
            } else if (IsProduct(100)) {
                SelfHolder090.Value = InBaseDirectory(287);
            } else if (IsProduct(104)) {
                FontDirectoryProvider.Value = InBaseDirectory(330);
            } else if (IsProduct(108)) {
                SelfHolder362.Value = InBaseDirectory(389);
            } else if (IsProduct(112)) {
                SelfHolder009.Value = InBaseDirectory(434);
            } else if (IsProduct(116)) {
                SelfHolder063.Value = InBaseDirectory(489);
            } else if (IsProduct(120)) {
                SelfHolder145.Value = InBaseDirectory(562);
            } else if (IsProduct(124)) {
                SelfHolder308.Value = InBaseDirectory(623);
            } else if (IsProduct(128)) {
                SelfHolder090.Value = InBaseDirectory(650);
            } else if (IsProduct(132)) {
                SelfHolder226.Value = InBaseDirectory(675);
            } else if (IsProduct(136)) {
                PluginDirectoryProvider.Value = InBaseDirectory(712);
            } else if (IsProduct(140)) {
                // This product also stores a path under the SelfHolder025 folder rather than the
                // base directory.
                SelfHolder280.Value = InBaseDirectory(743);
                ThemeDirectoryProvider.Value = Path.Combine(SelfHolder025.Value, ResourceLoader.GetString(770));
            } else if (IsProduct(144)) {
                SelfHolder252.Value = InBaseDirectory(805);
            } else if (IsProduct(148)) {
                HistoryDirectoryProvider.Value = InBaseDirectory(840);
            } else if (IsProduct(152)) {
                SessionDirectoryProvider.Value = InBaseDirectory(873);
            } else if (IsProduct(156)) {
                SelfHolder388.Value = InBaseDirectory(900);
            } else if (IsProduct(160)) {
                ModelDirectoryProvider.Value = InBaseDirectory(941);
                ResourceDirectoryProvider.Value = InBaseDirectory(968);
            } else if (IsProduct(164)) {
                SelfHolder117.Value = InBaseDirectory(1011);
            }
        }

        /// <summary>
        /// Creates the two files every product shares, then those of the single matching branch, if
        /// any.
        /// </summary>
        private static void EnsureProductFiles() {
            EnsureFile(ProductDataPathProvider.Value);
            EnsureFile(CacheDirectoryProvider.Value);

            if (IsProduct(168)) {
                EnsureFile(SelfHolder090.Value);
            } else if (IsProduct(172)) {
                EnsureFile(SelfHolder090.Value);
            } else if (IsProduct(176)) {
                EnsureFile(SelfHolder189.Value);
            } else if (IsProduct(180)) {
                EnsureFile(FontDirectoryProvider.Value);
            } else if (IsProduct(184)) {
                EnsureFile(SelfHolder362.Value);
            } else if (IsProduct(188)) {
                EnsureFile(SelfHolder090.Value);
            } else if (IsProduct(192)) {
                EnsureFile(SelfHolder009.Value);
            } else if (IsProduct(196)) {
                EnsureFile(SelfHolder090.Value);
            } else if (IsProduct(200)) {
                EnsureFile(SelfHolder063.Value);
            } else if (IsProduct(204)) {
                EnsureFile(SelfHolder145.Value);
            } else if (IsProduct(208)) {
                EnsureFile(SelfHolder308.Value);
            } else if (IsProduct(212)) {
                EnsureFile(SelfHolder090.Value);
            } else if (IsProduct(216)) {
                EnsureFile(SelfHolder226.Value);
            } else if (IsProduct(220)) {
                EnsureFile(PluginDirectoryProvider.Value);
            } else if (IsProduct(224)) {
                // The theme path, when RegisterProductPaths set it, lies under the second data
                // folder created in OnStartup rather than the base directory.
                EnsureFile(SelfHolder280.Value);
                EnsureFile(ThemeDirectoryProvider.Value);
            } else if (IsProduct(228)) {
                EnsureFile(SelfHolder252.Value);
            } else if (IsProduct(232)) {
                EnsureFile(HistoryDirectoryProvider.Value);
            } else if (IsProduct(236)) {
                EnsureFile(SessionDirectoryProvider.Value);
            } else if (IsProduct(240)) {
                EnsureFile(SelfHolder388.Value);
            } else if (IsProduct(244)) {
                EnsureFile(ModelDirectoryProvider.Value);
                EnsureFile(ResourceDirectoryProvider.Value);
            } else if (IsProduct(248)) {
                EnsureFile(SelfHolder117.Value);
            }
        }

        /// <summary>
        /// Compares the current product's integer value with the integer stored at the given
        /// offset; the argument picks a stored value and is not itself a product number.
        /// </summary>
        private static bool IsProduct(int constantOffset) {
            return (int)CurrentProductProvider.GetProduct() == EmbeddedResources.GetInt32(constantOffset);
        }

        /// <summary>
        /// Depends on BaseDirectoryProvider already being set.
        /// </summary>
        private static string InBaseDirectory(int stringIndex) {
            return Path.Combine(BaseDirectoryProvider.Value, ResourceLoader.GetString(stringIndex));
        }

        /// <summary>
        /// Writes empty content only when File.Exists reports the path missing, so an
        /// existing file is left as it is.
        /// </summary>
        private static void EnsureFile(string path) {
            if (!File.Exists(path)) {
                File.WriteAllText(path, "");
            }
        }
    }
}
