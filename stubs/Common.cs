// Stand-in for the host's plug-in SDK (SchemaProviderCommon): only what the plug-in calls and the host reads back.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LANVARIO.Ogc.Ows;
using SchemaProviderDefinitions;

namespace SchemaProviderCommon
{
    /// <summary>
    /// A record viewer whose members the schema provider sets.
    /// </summary>
    public abstract class SchemaViewerBase : IRecordViewer
    {
        private readonly List<DistributionInfo> _distributionOptions = new List<DistributionInfo>();

        public string ViewName { get; set; }

        public string RawValue { get; set; }

        public UserControl UserControl { get; set; }

        public string OutputSchema { get; set; }

        public BoundingBox BoundingBox { get; set; }

        public IList<DistributionInfo> DistributionOptionsInternal
        {
            get { return _distributionOptions; }
        }

        public IEnumerable<DistributionInfo> DistributionOptions
        {
            get { return _distributionOptions.AsReadOnly(); }
        }
    }

    /// <summary>
    /// A plain window that shows one image.
    /// </summary>
    public class ImageViewerWindow : Window
    {
        public static void ShowImageViewer(Window owner, ImageSource source)
        {
            var window = new ImageViewerWindow
            {
                Owner = owner,
                Content = new Image { Source = source },
                SizeToContent = SizeToContent.WidthAndHeight
            };
            window.Show();
        }
    }
}
