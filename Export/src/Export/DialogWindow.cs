/*
 * Window bound to a new OpenLinkViewModel that closes on Escape.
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
    /// DialogWindow
    /// </summary>
    public sealed partial class DialogWindow : System.Windows.Window {
        private OpenLinkViewModel viewModel;
        
        public DialogWindow() {
            InitializeComponent();
            VM = new OpenLinkViewModel();
            DataContext = VM;
        }
        
        /// <summary>
        /// Plain wrapper around the field; setting it does not update DataContext, which the
        /// constructor sets separately.
        /// </summary>
        public OpenLinkViewModel VM {
            get {
                return viewModel;
            }
            set {
               viewModel = value;
                
            }
        }
        
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e) {
            base.OnKeyDown(e);
            // Base handling runs first; Escape then closes the window whether or not it was
            // already handled.
            if ((e.Key == System.Windows.Input.Key.Escape)) {
                this.Close();
            }
        }
    }
}
