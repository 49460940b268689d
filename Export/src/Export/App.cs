namespace Export {
    using System;
    using System.Windows;
    using FileConverter.Enums;
    
    
    /// <summary>
    /// App
    /// </summary>
    public sealed partial class App : System.Windows.Application {

        /// <summary>
        /// Startup runs in a fixed order. The product is set first, and the main window opens only
        /// after every folder and file below is prepared.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e) {
            PlaceholderHelper.Initialize();
            // The product value is read from the embedded data. Every later per-product branch
            // depends on this call running first.
            ProductConfigurator.SetProduct((EnumProduct)EmbeddedResources.GetInt32(28));
            SelfHolder157.Set(ResourceLoader.GetString(32));

            // The product is read once here for the four registrations below; later steps read the
            // provider again.
            EnumProduct product = CurrentProductProvider.Get();
            SelfHolder400.Set(SelfHolder102.Get(product));
            LicenseRegistrar.Register(SelfHolder320.Get(product));
            ValueRegistrar.Register(ValueResolver.Resolve(product));
            SettingsWriter.Write(SettingsKeyResolver.Resolve(product));
            SelfHolder021.Set(ResourceLoader.GetString(39));

            // These six parts are joined in this order, so reordering them changes the value
            // passed on.
            string[] arguments = {
                AppFolderName.Get(),
                ResourceLoader.GetString(90),
                SelfHolder052.Get(),
                ResourceLoader.GetString(93),
                AppFolderName.Get(),
                ResourceLoader.GetString(126)
            };
            ArgsProcessor.Process(SelfHolder428.Concat(arguments));

            PathRegistrar.Register(SelfHolder133.Combine(
                Environment.GetFolderPath((Environment.SpecialFolder)EmbeddedResources.GetInt32(60)),
                AppFolderName.Get(),
                SelfHolder052.Get()));
            SelfHolder185.Register(InBaseDirectory(135));
            ResourceOpener.Open(InBaseDirectory(168));
            SelfHolder296.Register(SelfHolder133.Combine(
                Environment.GetFolderPath((Environment.SpecialFolder)EmbeddedResources.GetInt32(64)),
                AppFolderName.Get(),
                SelfHolder052.Get()));

            // This runs after the product is set, since every branch compares against the current
            // product.
            RegisterProductPaths(CurrentProductProvider.Get());

            // Both folders are created before any product file is checked or written.
            SelfHolder432.Create(BaseDirectoryProvider.Get());
            SelfHolder432.Create(SelfHolder025.Get());

            EnsureProductFiles();

            // The window is shown before base.OnStartup, so Startup event handlers run while it is
            // already visible.
            new MainWindow().Show();
            base.OnStartup(e);
        }

        /// <summary>
        /// Branches are tested in order and at most one runs. The first three products share one
        /// action, and a product matching none does nothing here.
        /// </summary>
        private static void RegisterProductPaths(EnumProduct product) {
            EnumProduct[] sharedProducts = {
                (EnumProduct)EmbeddedResources.GetInt32(76),
                (EnumProduct)EmbeddedResources.GetInt32(84),
                (EnumProduct)EmbeddedResources.GetInt32(92)
            };

            if (EnumHelper.IsAnyOf<EnumProduct>(product, sharedProducts)) {
                MessagePresenter.Show(InBaseDirectory(201));
            } else if (IsProduct(100 - 4)) {
                SelfHolder079.Register(InBaseDirectory(242));
            } else if (IsProduct(100)) {
                MessagePresenter.Show(InBaseDirectory(287));
            } else if (IsProduct(104)) {
                SelfHolder215.Register(InBaseDirectory(330));
            } else if (IsProduct(108)) {
                NoticePresenter.Show(InBaseDirectory(389));
            } else if (IsProduct(112)) {
                SelfHolder269.Register(InBaseDirectory(434));
            } else if (IsProduct(116)) {
                AlertPresenter.Show(InBaseDirectory(489));
            } else if (IsProduct(120)) {
                SelfHolder241.Register(InBaseDirectory(562));
            } else if (IsProduct(124)) {
                ConfirmPresenter.Show(InBaseDirectory(623));
            } else if (IsProduct(128)) {
                MessagePresenter.Show(InBaseDirectory(650));
            } else if (IsProduct(132)) {
                SelfHolder377.Register(InBaseDirectory(675));
            } else if (IsProduct(136)) {
                TipPresenter.Show(InBaseDirectory(712));
            } else if (IsProduct(140)) {
                // This product also shows a path under the SelfHolder025 folder rather than the
                // base directory.
                InfoPresenter.Show(InBaseDirectory(743));
                PathPresenter.Show(PathJoiner.Combine(SelfHolder025.Get(), ResourceLoader.GetString(770)));
            } else if (IsProduct(144)) {
                SelfHolder161.Register(InBaseDirectory(805));
            } else if (IsProduct(148)) {
                SelfHolder105.Register(InBaseDirectory(840));
            } else if (IsProduct(152)) {
                SelfHolder404.Register(InBaseDirectory(873));
            } else if (IsProduct(156)) {
                SelfHolder324.Register(InBaseDirectory(900));
            } else if (IsProduct(160)) {
                ShortcutRegistrar.Register(InBaseDirectory(941));
                ShortcutPresenter.Show(InBaseDirectory(968));
            } else if (IsProduct(164)) {
                CleanupRunner.Run(InBaseDirectory(1011));
            }
        }

        /// <summary>
        /// The two common files are always ensured, then at most one product branch adds more.
        /// Several products share the SelfHolder090 file.
        /// </summary>
        private static void EnsureProductFiles() {
            EnsureFile(ProductDataPathProvider.Get());
            EnsureFile(CacheDirectoryProvider.Get());

            if (IsProduct(168)) {
                EnsureFile(SelfHolder090.Get());
            } else if (IsProduct(172)) {
                EnsureFile(SelfHolder090.Get());
            } else if (IsProduct(176)) {
                EnsureFile(SelfHolder189.Get());
            } else if (IsProduct(180)) {
                EnsureFile(FontDirectoryProvider.Get());
            } else if (IsProduct(184)) {
                EnsureFile(SelfHolder362.Get());
            } else if (IsProduct(188)) {
                EnsureFile(SelfHolder090.Get());
            } else if (IsProduct(192)) {
                EnsureFile(SelfHolder009.Get());
            } else if (IsProduct(196)) {
                EnsureFile(SelfHolder090.Get());
            } else if (IsProduct(200)) {
                EnsureFile(SelfHolder063.Get());
            } else if (IsProduct(204)) {
                EnsureFile(SelfHolder145.Get());
            } else if (IsProduct(208)) {
                EnsureFile(SelfHolder308.Get());
            } else if (IsProduct(212)) {
                EnsureFile(SelfHolder090.Get());
            } else if (IsProduct(216)) {
                EnsureFile(SelfHolder226.Get());
            } else if (IsProduct(220)) {
                EnsureFile(PluginDirectoryProvider.Get());
            } else if (IsProduct(224)) {
                EnsureFile(SelfHolder280.Get());
                EnsureFile(ThemeDirectoryProvider.Get());
            } else if (IsProduct(228)) {
                EnsureFile(SelfHolder252.Get());
            } else if (IsProduct(232)) {
                EnsureFile(HistoryDirectoryProvider.Get());
            } else if (IsProduct(236)) {
                EnsureFile(SessionDirectoryProvider.Get());
            } else if (IsProduct(240)) {
                EnsureFile(SelfHolder388.Get());
            } else if (IsProduct(244)) {
                EnsureFile(ModelDirectoryProvider.Get());
                EnsureFile(ResourceDirectoryProvider.Get());
            } else if (IsProduct(248)) {
                EnsureFile(SelfHolder117.Get());
            }
        }

        /// <summary>
        /// Compares the current product with an integer read from the embedded data at this offset.
        /// Product offsets step by four, for example 100, 104, 108.
        /// </summary>
        private static bool IsProduct(int constantOffset) {
            return (int)CurrentProductProvider.Get() == EmbeddedResources.GetInt32(constantOffset);
        }

        /// <summary>
        /// Joins the base directory with the string resource at this index.
        /// </summary>
        private static string InBaseDirectory(int stringIndex) {
            return PathJoiner.Combine(BaseDirectoryProvider.Get(), ResourceLoader.GetString(stringIndex));
        }

        /// <summary>
        /// Writes empty content only when SelfHolder172.Exists reports the path missing, so an
        /// existing file is left as it is.
        /// </summary>
        private static void EnsureFile(string path) {
            if (!SelfHolder172.Exists(path)) {
                SelfHolder416.Write(path, "");
            }
        }
    }
}
