/*
 * Loads a GEMINI record from the file named by the first argument and prints what each search
 * semantic finds in it. It then prints how many profile validation results a new, empty metadata
 * object gets, and the chosen view's schema, distribution options and bounding box, before opening
 * that view in a WPF window. Register.AddProviders fills both provider lists, and each stage uses
 * the first entry. The schema handler is found separately, by reflection over the same assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml;
using LANVARIO.Ogc.Ows;
using SchemaProvider;
using SchemaProviderDefinitions;
using UKGeminiSchemaProvider;

namespace UKGeminiExample
{
    /// <summary>
    /// Does the host's part: collects the plug-in's providers and uses them on one GEMINI record.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// WPF's Application and Window need a single-threaded apartment thread, which this
        /// attribute gives Main.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // With no record path it prints usage and exits with code 2; every other completed run
            // returns 0, including when no viewer is found.
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: UKGeminiExample <record.xml> [full|summary|brief]");
                return 2;
            }
            string record = File.ReadAllText(args[0]);
            // Any other view string is passed on unchanged; ShowViewer deals with a null viewer.
            string viewName = args.Length > 1 ? args[1] : "full";

            var viewerProviders = new List<ISchemaViewerProvider>();
            var searchProviders = new List<ISearchSemanticsProvider>();
            Register.AddProviders(viewerProviders);
            Register.AddProviders(searchProviders);

            // Search semantics: the values that each semantic's paths find, read from the root.
            var doc = new XmlDocument();
            doc.LoadXml(record);
            // Only the first registered search provider is asked, so at least one must be
            // registered, and it must answer this key.
            ISearchSemanticsDefinition semantics = searchProviders[0].GetSearchSemantics("gemini:GEMINI");
            foreach (SearchSemantic semantic in Enum.GetValues(typeof(SearchSemantic)))
            {
                // Each path's matches are concatenated in path order, trimmed, and repeats dropped
                // keeping the first; a semantic with no paths prints an empty list.
                var values = semantics.GetFieldNames(semantic)
                    .SelectMany(path => doc.DocumentElement.SelectNodes(path, semantics.Namespaces).Cast<XmlNode>())
                    .Select(node => node.InnerText.Trim()).Distinct();
                Console.WriteLine("{0}: {1}", semantic, string.Join("; ", values));
            }

            // The schema handler, found through its attribute.
            Type handlerType = typeof(Register).Assembly.GetExportedTypes()
                .Single(t => t.IsDefined(typeof(SingleObjectSchemaProviderAttribute), false));
            // Single throws unless exactly one exported type carries the attribute; the cast to
            // the generic base lets Validate be called without naming the concrete class.
            var handler = (SingleObjectSchemaProviderHandler<MD_Metadata>)Activator.CreateInstance(handlerType);
            Console.WriteLine("Validation results: {0}", handler.Validate(new MD_Metadata(), SchemaProvider.SchemaProvider.ValidationType.Profile).Length);

            ShowViewer(viewerProviders[0], viewName, record);
            return 0;
        }

        /// <summary>
        /// The viewer creates WPF objects, so this part runs on Windows only.
        /// </summary>
        private static void ShowViewer(ISchemaViewerProvider viewerProvider, string viewName, string record)
        {
            // No schema info is passed; the view name and raw record text alone decide the viewer.
            IRecordViewer viewer = viewerProvider.GetViewerForRecord(viewName, record, null);
            if (viewer == null)
            {
                Console.WriteLine("No viewer: not a GEMINI record, or an unknown view.");
                return;
            }

            Console.WriteLine("Output schema: {0}", viewer.OutputSchema);
            foreach (DistributionInfo option in viewer.DistributionOptions)
            {
                Console.WriteLine("Distribution: {0} [{1}] {2}: {3}", option.Url, option.Format, option.Name, option.Description);
            }
            BoundingBox box = viewer.BoundingBox;
            if (box != null)
            {
                Console.WriteLine("Bounding box: west {0}, south {1}, east {2}, north {3}", box.West, box.South, box.East, box.North);
            }

            // Run blocks until the window closes, so Main returns only afterwards; WPF allows one
            // Application per AppDomain, so this can run once per process.
            new Application().Run(new Window { Title = viewer.ViewName, Content = viewer.UserControl, Width = 640, Height = 480 });
        }
    }
}
