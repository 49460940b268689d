/*
 * Keeps a quality text box to whole numbers: typed text that is not an integer is rejected, and
 * the value is then corrected into range.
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
    /// QualityPanel
    /// </summary>
    public sealed partial class QualityPanel : System.Windows.Controls.UserControl {
        
        public QualityPanel() {
            InitializeComponent();
        }
        
        /// <summary>
        /// Marking the input handled stops text that does not parse as an integer from reaching the
        /// box.
        /// </summary>
        private void AllowDigitOnly_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) {
            if (!int.TryParse(e.Text, out int number)) {
                e.Handled = true;
            }
        }
        
        /// <summary>
        /// Example: 250 becomes 100 and 0 becomes 10; other integers stay, and text that does not
        /// parse is cleared. Setting Text raises this handler again, which then finds an in-range
        /// value.
        /// </summary>
        private void imageCompressQuality_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            System.Windows.Controls.TextBox textBox = sender as System.Windows.Controls.TextBox;
            if ((textBox != null)) {
                if (int.TryParse(textBox.Text, out int value)) {
                    if ((value > 100)) {
                        textBox.Text = "100";
                    }
                    if ((value == 0)) {
                        textBox.Text = "10";
                    }
                    textBox.CaretIndex = textBox.Text.Length;
                }
                else {
                    textBox.Text = "";
                }
            }
        }
    }
}
