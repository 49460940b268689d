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
    /// OptionsPanel
    /// </summary>
    public sealed partial class OptionsPanel : System.Windows.Controls.UserControl {
        
        public OptionsPanel() {
            InitializeComponent();
        }
    }
}
