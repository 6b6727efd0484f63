/*
 * Code-behind for the full view of a GEMINI record, whose XAML is bound to the XmlDataProvider
 * that the viewer provider sets as DataContext. A thumbnail that fails to load hides its dock, and
 * clicking an image opens it in an image viewer. An email link opens a mailto: address. A link
 * click builds a DistributionInfo, with a format read from the record, and hands it to the
 * IDistributionInfoLauncher held in Tag; without that launcher, link clicks do nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using SchemaProviderCommon;
using SchemaProviderDefinitions;
using System.Collections.ObjectModel;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// Interaction logic for UKGeminiFull.xaml
    /// </summary>
    internal partial class UKGeminiFull : UserControl
    {
        /// <summary>
        /// Qualified element names walked in order, one child level each, from a distribution node
        /// down to the format text. The indexer matches the record's own prefixes, so a record that
        /// uses other prefixes yields no format.
        /// </summary>
        private static string[] FORMAT_TAGS = { "gmd:distributionFormat", "gmd:GEMINI_Format", "gmd:name", "gco:GEMINI_CharacterString" };

        public UKGeminiFull()
        {
            InitializeComponent();
        }

        private void Image_Failed(object sender, RoutedEventArgs e)
        {
            // The dock is collapsed only when the image's visual parent is a Border below the
            // DockPanel named Dock_Thumbnail. The item template puts the item's ContentPresenter
            // and the items panel between them, so the walk goes up to the nearest DockPanel.
            DependencyObject parent = VisualTreeHelper.GetParent((Image)sender);

            if (parent != null && parent is Border)
            {
                DependencyObject grandParent = VisualTreeHelper.GetParent(parent);

                // Stops at the first DockPanel above; if that panel is not named Dock_Thumbnail,
                // nothing is hidden, even when an outer panel has that name.
                while (grandParent != null && !(grandParent is DockPanel))
                {
                    grandParent = VisualTreeHelper.GetParent(grandParent);
                }

                if (grandParent != null && grandParent is DockPanel)
                {
                    DockPanel dock = (DockPanel)grandParent;

                    if (dock.Name == "Dock_Thumbnail")
                    {
                        dock.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // The launcher comes from Tag rather than a field, so the click is ignored until the
            // host sets it.
            var launcher = this.Tag as IDistributionInfoLauncher;

            if (launcher == null)
            {
                return;
            }

            var link = sender as Hyperlink;

            if (link == null)
            {
                return;
            }

            var url = link.NavigateUri;

            if (url == null)
            {   // only links are supported.
                return;
            }

            string urlFormat = null;
            string urlDescription = null;
            string urlName = null;

            // The link's DataContext is expected to be the node list from an XPath binding, and
            // only its first node is read. Any other DataContext leaves the format null.
            var data = link.DataContext as ReadOnlyObservableCollection<XmlNode>;

            if (data != null && data.Count > 0)
            {
                var ele = data[0] as XmlElement;

                if (ele != null)
                {
                    var prop = ele;
                    foreach (var tag in FORMAT_TAGS)
                    {
                        // Each pass replaces prop with its child of the next name. For example, a
                        // node lacking gmd:GEMINI_Format ends the walk with prop null, so
                        // urlFormat stays null.
                        if ((prop = prop[tag]) == null)
                        {
                            break;
                        }
                    }

                    if (prop != null)
                    {
                        urlFormat = prop.InnerText;
                    }
                }
            }

            var distributionInfo = new DistributionInfo(link.NavigateUri.ToString(), urlFormat, urlName, urlDescription);
            launcher.LaunchUrl(distributionInfo, null, false);
        }

        void HyperlinkEmail_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // The stored address gets the mailto: scheme in front, so the shell opens it with the
            // default mail handler.
            string emailAddress = "mailto:" + link.NavigateUri.ToString();

            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(emailAddress));

            // Marks the click handled so it routes no further.
            e.Handled = true;
        }

        void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var pic = sender as Image;

            if (pic != null)
            {
                // Shows the image in a separate viewer owned by the window that hosts this
                // control.
                ImageViewerWindow.ShowImageViewer(Window.GetWindow(this), pic.Source);
            }
        }
    }
}
