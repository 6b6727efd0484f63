/*
 * Turns a GEMINI metadata XML string into a SchemaViewer for the requested view, or returns null.
 * GetViewerForRecord parses the record and checks that its root is GEMINI_Metadata in the GEMINI
 * namespace. It then builds an XmlDataProvider with the prefixes used for XPath and picks the
 * full, summary or brief control. Reading the same document with XPath, it fills the viewer's
 * distribution options and bounding box. Editing is not offered: the editor methods return null
 * and false.
 */
using System;
using System.Windows.Data;
using System.Xml;
using System.Globalization;

using Ows = LANVARIO.Ogc.Ows;
using LANVARIO.Ogc.Ows;
using SchemaProviderDefinitions;
using SchemaProviderCommon;
using UKGeminiSchemaProvider;
using Gemini = UKGeminiSchemaProvider;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// This is a factory class which returns UI that visualizes a
    /// GEMINI metadata record.  Null is returned when the record is not
    /// a GEMINI record.
    /// </summary>
    public class UKGeminiSchemaViewerProviderImpl : ISchemaViewerProvider
    {
        /// <summary>
        /// Namespace used both to recognise GEMINI records and as the viewer's OutputSchema.
        /// </summary>
        const string GEMINI_SCHEMA_NS = "http://www.gigateway.org.uk/gemini";
        const string UKGEMINI_LOCAL_NAME = "GEMINI_Metadata";

///<summary>
        /// Get the UI object with DataBinding to supplied metadata record.
        /// Returns null if the schema named in the record, or the view name, is
        /// unknown to this provider.
        /// </summary>
        /// <param name="xmlRecord">XML string with GEMINI metadata.</param>
        /// <returns>A viewer which visualizes the GEMINI metadata record.</returns>
        public IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo schemaInfo)
        {
            // The viewer gets the raw text and view name before parsing, but it is returned only
            // when every check below passes.
            SchemaViewer sv = new SchemaViewer();

            sv.RawValue = xmlRecord;
            sv.ViewName = viewName;

            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml fetches no external DTDs or entities that the record
            // refers to.
            doc.XmlResolver = null;
            bool ukGemini = false;

            try
            {
                // Malformed or empty text throws XmlException, and the method then returns null
                // instead of passing the error on.
                doc.LoadXml(xmlRecord);
            }
            catch (XmlException)
            {
                return null;
            }

            // GetPrefixOfNamespace returns an empty string both when the namespace is not in scope
            // and when it is the default namespace. The inner test therefore still accepts a root
            // that sits in the GEMINI namespace without a prefix.
            string geminiPrefix = doc.DocumentElement.GetPrefixOfNamespace(GEMINI_SCHEMA_NS);
            if (string.IsNullOrEmpty(geminiPrefix))
            {
                // Reached when no prefix is in scope; a root outside the GEMINI namespace is
                // rejected here.
                if (doc.DocumentElement.NamespaceURI != GEMINI_SCHEMA_NS)
                {
                    return null;
                }
            }

            // Only a root named GEMINI_Metadata is handled. Any other root that passed the
            // namespace test skips this block, leaving ukGemini false.
            if (doc.DocumentElement.LocalName == UKGEMINI_LOCAL_NAME)
            {
                ukGemini = true;

                //
                // XPath Prep
                //
                var provider = new XmlDataProvider();
                // The manager shares the document's name table. Its prefixes are the ones used by
                // the XPath queries below and by XPath bindings against the provider, whatever
                // prefixes the record itself writes.
                var geminiNSManager = new XmlNamespaceManager(doc.NameTable);

                geminiNSManager.AddNamespace("gemini", GEMINI_SCHEMA_NS);
                geminiNSManager.AddNamespace("egemini", "http://www.gigateway.org.uk/egemini");
                geminiNSManager.AddNamespace("gco", "http://www.isotc211.org/schemas/2005/gco");
                geminiNSManager.AddNamespace("gmd", "http://www.isotc211.org/schemas/2005/gmd");
                geminiNSManager.AddNamespace("gml", "http://www.opengis.net/gml");
                geminiNSManager.AddNamespace("gts", "http://www.isotc211.org/schemas/2005/gts");
                geminiNSManager.AddNamespace("srv", "http://www.isotc211.org/2005/srv");
                geminiNSManager.AddNamespace("geonet", "http://www.fao.org/geonetwork");
                geminiNSManager.AddNamespace("ows", "http://www.opengis.net/ows");
                geminiNSManager.AddNamespace("ogc", "http://www.opengis.net/ogc");

                provider.XmlNamespaceManager = geminiNSManager;
                // The provider wraps the already parsed document, so the controls see exactly the
                // nodes queried below.
                provider.Document = doc;

                //
                // Set Viewer
                //
                if (viewName == "full")
                {
                    sv.UserControl = new Gemini.UKGeminiFull();
                }
                else if (viewName == "summary")
                {
                    sv.UserControl = new Gemini.UKGeminiSummary();
                }
                else if (viewName == "brief")
                {
                    sv.UserControl = new Gemini.UKGeminiBrief();
                }
                else
                {
                    // View names match exactly and case-sensitively, so any other name, such as
                    // "Full", gives no viewer.
                    return null;
                }
                // With the provider as DataContext, the control's bindings read the parsed
                // document.
                sv.UserControl.DataContext = provider;

                //
                // Set Output Schema
                //
                sv.OutputSchema = GEMINI_SCHEMA_NS;

                //
                // Distribution Options
                //
                var distInfoOptions = doc.SelectNodes("/gemini:GEMINI_Metadata/gmd:distributionInfo/gmd:GEMINI_Distribution/gmd:transferOptions/gmd:GEMINI_DigitalTransferOptions/gmd:onLine/gmd:GEMINI_OnlineResource", geminiNSManager);
                if (distInfoOptions != null)
                {
                    // Each GEMINI_OnlineResource that has a linkage becomes one DistributionInfo,
                    // in document order.
                    foreach (XmlNode xmlItem in distInfoOptions)
                    {
                        string url = null;
                        string format = null;
                        string description = null;
                        string name = null;

                        // The child lookups below use the XmlElement indexer, which matches
                        // qualified names. They find children only when the record itself writes
                        // the gmd prefix.
                        XmlElement elem = xmlItem as XmlElement;

                        if (elem != null)
                        {
                            // URL
                            XmlElement linkage = elem["gmd:linkage"];
                            if (linkage != null)
                            {
                                url = linkage.InnerText.Trim();
                            }
                            else
                            {
                                // Only this item is skipped: later resources with a linkage
                                // are still added.
                                continue; // URLs are required.
                            }

                            // Protocol text is stored as the format. Protocol, description and
                            // name are optional and stay null when absent.
                            XmlElement protocol = elem["gmd:protocol"];
                            if (protocol != null)
                            {
                                format = protocol.InnerText.Trim();
                            }

                            XmlElement desc = elem["gmd:description"];
                            if (desc != null)
                            {
                                description = desc.InnerText.Trim();
                            }

                            XmlElement nameElement = elem["gmd:name"];
                            if (nameElement != null)
                            {
                                name = nameElement.InnerText.Trim();
                            }

                            // Arguments go in the order url, format, name, description, each
                            // already trimmed of surrounding whitespace.
                            sv.DistributionOptionsInternal.Add(new DistributionInfo(url, format, name, description));
                        }
                    }
                }

                //
                // Get the bounding box
                //
                XmlNode geoBoundNode = doc.DocumentElement.SelectSingleNode(
                      "/gemini:GEMINI_Metadata"
                    + "/gmd:identificationInfo"
                    + "/gmd:GEMINI_MD_DataIdentification"
                    + "/gmd:extent"
                    + "/gmd:GEMINI_Extent"
                    + "/gmd:geographicElement"
                    + "/gmd:GEMINI_GeographicBoundingBox", geminiNSManager);
                // A record without this exact path leaves BoundingBox unset.
                if (geoBoundNode != null)
                {
                    XmlElement geoBBoxElement = geoBoundNode as XmlElement;
                    if (geoBBoxElement != null)
                    {
                        XmlElement westBoundLongitude = geoBBoxElement["gmd:westBoundLongitude"];
                        XmlElement eastBoundLongitude = geoBBoxElement["gmd:eastBoundLongitude"];
                        XmlElement northBoundLatitude = geoBBoxElement["gmd:northBoundLatitude"];
                        XmlElement southBoundLatitude = geoBBoxElement["gmd:southBoundLatitude"];

                        // All four edges must be present; if one is missing, BoundingBox stays
                        // unset.
                        if (westBoundLongitude != null && eastBoundLongitude != null
                             && northBoundLatitude != null && southBoundLatitude != null)
                        {
                            try
                            {
                                // Parsing uses the invariant culture with NumberStyles.Float, so
                                // text like " -2.5 " or "1e1" parses but "2,5" throws.
                                double west =
                                    double.Parse(
                                        westBoundLongitude.InnerText,
                                        NumberStyles.Float,
                                        CultureInfo.InvariantCulture);

                                double east =
                                    double.Parse(
                                        eastBoundLongitude.InnerText,
                                        NumberStyles.Float,
                                        CultureInfo.InvariantCulture);

                                double north =
                                    double.Parse(
                                        northBoundLatitude.InnerText,
                                        NumberStyles.Float,
                                        CultureInfo.InvariantCulture);

                                double south =
                                    double.Parse(
                                        southBoundLatitude.InnerText,
                                        NumberStyles.Float,
                                        CultureInfo.InvariantCulture);

                                // The constructor takes west, south, east, north. For example,
                                // west -2.5, east 1.8, north 55.8 and south 50.1 give
                                // BoundingBox(-2.5, 50.1, 1.8, 55.8). Assignment comes after all
                                // four parses, so one bad value leaves no partial box.
                                sv.BoundingBox = new BoundingBox(west, south, east, north);
                            }
                            catch (Exception)
                            {   // paranoid just in case.
                            }
                        }
                    }
                }
            }

            // Reached with ukGemini false only when the root's local name is not GEMINI_Metadata;
            // every other failure has already returned.
            if (! ukGemini)
            {
                return null;
            }

            return sv;
        }

        ///<summary>
        /// Returns null.  Editors are not supported yet in this schema.
        /// </summary>
        public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo)
        {
            return null;
        }

        /// <summary>
        /// Returns false.  Editors are not supported yet in this schema.
        /// </summary>
        public bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo)
        {
            return false;
        }
    }
}
