/*
 * User control whose only code loads its markup-defined layout through InitializeComponent; it
 * holds no state or handlers.
 */
namespace Export {
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// InfoPanel
    /// </summary>
    public sealed partial class InfoPanel : System.Windows.Controls.UserControl {
        
        public InfoPanel() {
            InitializeComponent();
        }
    }
}
