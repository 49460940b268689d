namespace Export {
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// ContentPanel
    /// </summary>
    public sealed partial class ContentPanel : System.Windows.Controls.UserControl {

        /// <summary>
        /// InitializeComponent loads the XAML and creates the declared elements, so it must run
        /// first.
        /// </summary>
        public ContentPanel() {
            InitializeComponent();
            DataContextChanged += ShowPages;
        }

        /// <summary>
        /// The browser has no bindable content, so each HTML page the document view model sets,
        /// on any thread, is navigated to here on the UI thread.
        /// </summary>
        private void ShowPages(object sender, DependencyPropertyChangedEventArgs e) {
            DocumentViewModel document = e.NewValue as DocumentViewModel;
            if (document != null) {
                document.PropertyChanged += (changed, args) => {
                    if (args.PropertyName == nameof(DocumentViewModel.HTMLPage)) {
                        Dispatcher.Invoke(() => page.NavigateToString(string.IsNullOrEmpty(document.HTMLPage) ? "<html></html>" : document.HTMLPage));
                    }
                };
            }
        }
    }
}
