/*
 * Modal license-entry window bound to a new license view model, closing on Escape.
 */
namespace Export {
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// InputWindow
    /// </summary>
    public sealed partial class InputWindow : System.Windows.Window {
        
        private LicenseViewModel viewModel;

        /// <summary>
        /// The license view model loads the stored email and key; its close action closes this
        /// window.
        /// </summary>
        public InputWindow() {
            InitializeComponent();
            VM = new LicenseViewModel();
            DataContext = VM;
            // The close action is assigned before Initialize, so it is already in place for
            // anything Initialize does.
            VM.CloseAction = Close;
            VM.Initialize();
        }

        public LicenseViewModel VM {
            get {
                return viewModel;
            }
            set {
               viewModel = value;
                
            }
        }

        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e) {
            // Base handling runs first; Escape then closes the window whether or not it was
            // already handled.
            base.OnKeyDown(e);
            if ((e.Key == System.Windows.Input.Key.Escape)) {
                this.Close();
            }
        }
    }
}
