using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// Represents a <see cref="UserControl"/> that shows a metadata summary.
    /// </summary>
    public partial class UKGeminiSummary : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UKGeminiSummary"/> class.
        /// </summary>
        public UKGeminiSummary()
        {
            // This must run first: it builds the Grid and the fullTitle TextBlock from the XAML,
            // and the named fields stay null until then.
            InitializeComponent();
        }

        /// <summary>
        /// Executes when this control is loaded.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="e">The arguments for this event.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
