// The obfuscator's proxy classes that the license window and the demo export limit in
// ViewModels.cs still call: each forwards to the one member or framework call it
// stands for.
namespace Export
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using _4n6UI.MVVM;
    using FileConverter.Model;
    using FileConverter.Properties;

    internal sealed class CommandFactory
    {
        /// <summary>
        /// Create returns a new RelayCommand on every call, with no caching, so two calls with the
        /// same action give two distinct command objects.
        /// </summary>
        internal static RelayCommand Create(Action execute)
        {
            return new RelayCommand(execute);
        }
    }

    internal sealed class ProcessLauncher
    {
        internal static Process Start(string fileName)
        {
            // Returns the started Process, or null when no new process resource is started, for
            // example when the system reuses an existing process.
            return Process.Start(fileName);
        }
    }

    internal sealed class PurchaseLinkProvider
    {
        internal static string GetPurchaseUrl()
        {
            return EditionInfo.PurchaseURL;
        }
    }

    internal sealed class StringCompare
    {
        internal static bool AreEqual(string a, string b, StringComparison comparisonType)
        {
            // The static string.Equals treats two nulls as equal and null against a non-null as
            // unequal. comparisonType sets the case and culture rules: "A" and "a" are equal under
            // OrdinalIgnoreCase but not under Ordinal.
            return string.Equals(a, b, comparisonType);
        }
    }

    internal sealed class PropertyNotifier
    {
        internal static void RaisePropertyChanged(ViewModelBase viewModel, string propertyName)
        {
            // Passes the name unchanged to ViewModelBase.OnPropertyChanged. The method below
            // instead calls NotifyPropertyChanged, a different member, so the two are not
            // interchangeable.
            viewModel.OnPropertyChanged(propertyName);
        }

        internal static void RaiseDependentPropertyChanged(ViewModelBase viewModel, string propertyName)
        {
            viewModel.NotifyPropertyChanged(propertyName);
        }
    }

    internal sealed class ReferenceComparer
    {
        internal static bool AreSame(object a, object b)
        {
            // Compares references only: two equal strings held in separate instances give false,
            // and two nulls give true.
            return ReferenceEquals(a, b);
        }
    }

    internal sealed class SelfHolder067
    {
        internal static bool? GetIsLicenseValid(LicenseViewModel viewModel)
        {
            // The result is three-state: null means no outcome has been set yet, distinct from
            // false.
            return viewModel.IsLicenseValid;
        }
    }

    internal sealed class LicenseValiditySetter
    {
        internal static void SetIsLicenseValid(LicenseViewModel viewModel, bool? value)
        {
            viewModel.IsLicenseValid = value;
        }
    }

    internal sealed class SelfHolder434
    {
        internal static string GetLicensedEmail(LicenseViewModel viewModel)
        {
            return viewModel.LicensedEmail;
        }
    }

    internal sealed class SelfHolder366
    {
        internal static void SetLicensedEmail(LicenseViewModel viewModel, string value)
        {
            viewModel.LicensedEmail = value;
        }
    }

    internal sealed class LicenseKeyReader
    {
        internal static string GetLicenseKey(LicenseViewModel viewModel)
        {
            return viewModel.LicenseKey;
        }
    }

    internal sealed class SelfHolder013
    {
        internal static void SetLicenseKey(LicenseViewModel viewModel, string value)
        {
            viewModel.LicenseKey = value;
        }
    }

    internal sealed class CloseActionAccessor
    {
        internal static Action GetCloseAction(LicenseViewModel viewModel)
        {
            // Returns the delegate as stored, which may be null if no close action was assigned.
            return viewModel.CloseAction;
        }
    }

    internal sealed class ActionInvoker
    {
        internal static void Invoke(Action action)
        {
            // Calls the action directly with no null check, so a null action throws
            // NullReferenceException. Callers must pass a non-null delegate, for example a
            // non-null result of GetCloseAction.
            action();
        }
    }

    internal sealed class SelfHolder191
    {
        internal static string GetClipboardText()
        {
            // WPF Clipboard.GetText returns an empty string when the clipboard holds no text, and
            // it must run on an STA thread such as the UI thread.
            return Clipboard.GetText();
        }
    }

    internal sealed class DocumentFolderChecker
    {
        internal static bool IsNullOrEmpty(string value)
        {
            // True for null and "", but false for whitespace-only text such as " ".
            return string.IsNullOrEmpty(value);
        }
    }

    internal sealed class NullableBoolValueReader
    {
        internal static bool GetValueOrDefault(ref bool? value)
        {
            // Reads through ref without changing the caller's variable, and maps null to false, so
            // null and false give the same result here.
            return value.GetValueOrDefault();
        }
    }

    internal sealed class NullableResetter
    {
        internal static void Reset(ref bool? value)
        {
            // Sets the caller's own variable to null through ref. After this, GetValueOrDefault on
            // that variable returns false.
            value = default(bool?);
        }
    }

    internal sealed class SelfHolder406
    {
        internal static void SetLimitReached(ConversionViewModel viewModel, bool value)
        {
            viewModel.IsShowExportDetails = value;
        }
    }

    internal sealed class SelfHolder326
    {
        internal static void SetStatusText(ConversionViewModel viewModel, string value)
        {
            viewModel.ShowExportDetails = value;
        }
    }

    internal sealed class ExportCounterProvider
    {
        /// <summary>
        /// A single counter shared process-wide. The readonly applies only to the box reference, so
        /// Value can still change. It starts at 0.
        /// </summary>
        internal static readonly StrongBox<int> Counter = new StrongBox<int>();

        internal static StrongBox<int> GetCounter()
        {
            return Counter;
        }
    }

    internal sealed class ProgressReporter
    {
        internal static void Report(StrongBox<int> counter, bool counted)
        {
            // Adds 1 only when counted is true: a counter at 4 becomes 5, or stays 4 when counted
            // is false. The += is a plain read-modify-write, not an atomic increment.
            counter.Value += counted ? 1 : 0;
        }
    }

    internal sealed class SelfHolder107
    {
        internal static bool IsBelowLimit(StrongBox<int> counter)
        {
            // Strict less-than: with a limit of 10, a counter at 9 gives true and a counter at 10
            // gives false. The limit is read from settings on every call, so a changed setting
            // applies at the next check.
            return counter.Value < SelfHolder446.GetMaxDemoExportFileLimit();
        }
    }

    internal sealed class SelfHolder446
    {
        internal static int GetMaxDemoExportFileLimit()
        {
            return Settings.Default.MaxDemoExportFileLimit;
        }
    }
}
