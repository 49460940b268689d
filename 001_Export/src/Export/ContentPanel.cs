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
        }
    }
}
