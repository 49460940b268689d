namespace Export {
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public sealed partial class MainWindow : System.Windows.Window {
        private ExportWorkspaceViewModel viewModel;

        /// <summary>
        /// Shows the program's workspace; its register and about actions open the input and dialog
        /// windows over this one.
        /// </summary>
        public MainWindow() {
            InitializeComponent();
            VM = ExportWorkspaceViewModel.Instance;
            DataContext = VM;
            VM.ActionOpenRegisterWindow = ShowInputWindow;
            VM.ActionOpenAboutWindow = ShowDialogWindow;
            VM.Initialize();
        }
        
        /// <summary>
        /// The setter raises no change notification, so bindings do not see a later assignment.
        /// </summary>
        public ExportWorkspaceViewModel VM {
            get {
                return viewModel;
            }
            set {
               viewModel = value;
                
            }
        }

        /// <summary>
        /// Modal: this blocks until the input window closes, and Owner keeps it above this window.
        /// </summary>
        private void ShowInputWindow() {
            InputWindow window = new InputWindow();
            window.Owner = this;
            window.ShowDialog();
        }

        private void ShowDialogWindow() {
            DialogWindow window = new DialogWindow();
            window.Owner = this;
            window.ShowDialog();
        }

        /// <summary>
        /// A folder chosen in the tree is previewed beside it.
        /// </summary>
        private void FolderTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            VM.SelectFolderCommand.Execute(null);
        }
    }
}
