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
        }
    }
}
