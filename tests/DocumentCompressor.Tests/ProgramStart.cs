using Export;
using FileConverter.Enums;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DocumentCompressor.Tests
{
    /// <summary>
    /// The steps of App.OnStartup that the view models rest on (App itself is WPF, which cannot run
    /// here): the product and the folder names are set before any view model is made.
    /// </summary>
    internal static class ProgramStart
    {
        static ProgramStart()
        {
            ProductConfigurator.SetProduct((EnumProduct)EmbeddedResources.GetInt32(28));
            AppFolderName.Value = ResourceLoader.GetString(32);
            AppDataFolderName.Value = ResourceLoader.GetString(39);
        }

        internal static void Ensure()
        {
        }
    }
}
