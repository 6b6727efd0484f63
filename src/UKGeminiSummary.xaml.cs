using System.Windows;
using System.Windows.Controls;
using SchemaProviderCommon;
using SchemaProviderDefinitions;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// Interaction logic for UKGeminiSummary.xaml
    /// </summary>
    internal partial class UKGeminiSummary : UserControl
    {
        public UKGeminiSummary()
        {
            // The XAML bindings expect DataContext to be the XmlDataProvider set by
            // GetViewerForRecord.
            InitializeComponent();
            // Hooked here, not in the XAML: the code generated for a root element's event casts to
            // UKGeminiSchemaProvider.UKGeminiSummary, where UKGeminiSchemaProvider names the class.
            Loaded += UserControl_Loaded;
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
