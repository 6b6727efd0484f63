/*
 * Handles MD_Metadata records for the schema-provider framework, which the attribute ties to this
 * type. Defaults are filled in by delegating to IsoResourceMetadataHandler, Namespaces supplies
 * prefix mappings for XPath queries, and Initialize sets the summary context.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;
using LANVARIO.Ogc.Ows;
using SchemaProvider;
using SP = SchemaProvider.SchemaProvider;

namespace UKGeminiSchemaProvider
{
    [SingleObjectSchemaProvider(typeof(MD_Metadata))]
    public class UKGeminiSchemaProvider : SingleObjectSchemaProviderHandler<MD_Metadata>
    {
        public override void ResolveDefaults(MD_Metadata mdm, ValidationType validationType)
        {
            // All default rules come from the shared ISO handler with the validation type passed
            // through, so changes to defaults belong there.
            IsoResourceMetadataHandler.ResolveDefaults(mdm, validationType);
        }

        public override XmlNamespaceManager Namespaces
        {
            get
            {
                // A new manager and name table are built on every read, so a caller adding
                // prefixes never affects another caller.
                XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
                // Binds the gmd prefix to the ISO 19139 metadata namespace so expressions such as
                // gmd:MD_Metadata resolve.
                namespaceManager.AddNamespace("gmd", @"http://www.isotc211.org/2005/gmd");
                return namespaceManager;
            }
        }

        public override ValidationResult[] Validate(MD_Metadata mdm, ValidationType vt)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            switch (vt)
            {
                case ValidationType.Profile:
                    break;
                default:
                    break;
            }
            return results.ToArray();
        }

        public override void Initialize()
        {
            using (Stream strm = this.GetType().Assembly.GetManifestResourceStream("UKGeminiSchemaProvider.UKGeminiSummary.xaml"))
            {
                // Each call replaces SummaryContext with a new UKGeminiSummary.
                SummaryContext = new UKGeminiSummary();
            }
        }
    }
}
