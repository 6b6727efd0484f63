/*
 * Code-behind for the control that the GEMINI viewer provider returns for the "brief" view; it
 * only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

using SchemaProviderCommon;
using SchemaProviderDefinitions;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// Interaction logic for UKGeminiBrief.xaml
    /// </summary>
    internal partial class UKGeminiBrief : UserControl
    {
        public UKGeminiBrief()
        {
            InitializeComponent();
        }
    }
}
