/*
 * Evaluates every search semantic's paths against a sample GEMINI record and compares the joined,
 * trimmed, de-duplicated values with what each semantic should find. A wrong path or namespace
 * binding therefore shows up as a missing or extra value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SchemaProviderDefinitions;
using Xunit;

namespace UKGeminiSchemaProvider.Tests
{
    public class SearchSemanticsTests
    {
        /// <summary>
        /// The record binds gmd, gco and gts to the schemas/2005 URIs, not the gmd URI
        /// ProviderTests expects from the schema handler; XPath matches names by URI, so prefixed
        /// paths match only if the semantics' namespace manager binds their prefixes to these same
        /// URIs.
        /// </summary>
        private const string Record =
            @"<gemini:GEMINI_Metadata xmlns:gemini='http://www.gigateway.org.uk/gemini'
                xmlns:gmd='http://www.isotc211.org/schemas/2005/gmd' xmlns:gco='http://www.isotc211.org/schemas/2005/gco'
                xmlns:gts='http://www.isotc211.org/schemas/2005/gts' xmlns:gml='http://www.opengis.net/gml'>
              <gmd:dateStamp><gco:Date>2024-05-01</gco:Date></gmd:dateStamp>
              <gmd:identificationInfo><gmd:GEMINI_MD_DataIdentification>
                <gmd:citation><gmd:GEMINI_Citation>
                  <gmd:title><gco:GEMINI_CharacterString>River levels</gco:GEMINI_CharacterString></gmd:title>
                  <gmd:date><gmd:GEMINI_CI_Date><gmd:date><gco:Date>2023-11-20</gco:Date></gmd:date></gmd:GEMINI_CI_Date></gmd:date>
                </gmd:GEMINI_Citation></gmd:citation>
                <gmd:abstract><gco:GEMINI_CharacterString>Daily gauge readings.</gco:GEMINI_CharacterString></gmd:abstract>
                <gmd:descriptiveKeywords><gmd:GEMINI_MD_Keywords>
                  <gmd:keyword><gco:GEMINI_CharacterString>hydrology</gco:GEMINI_CharacterString></gmd:keyword>
                  <gmd:keyword><gco:GEMINI_CharacterString>rivers</gco:GEMINI_CharacterString></gmd:keyword>
                </gmd:GEMINI_MD_Keywords></gmd:descriptiveKeywords>
                <gmd:extent><gmd:GEMINI_Extent><gmd:temporalElement><gmd:GEMINI_TemporalExtent><gmd:extent>
                  <gts:GEMINI_TimePrimitive gml:id='GEMINI_TimePrimitive'>
                    <gml:begin><gml:GEMINI_TimeInstant gml:id='datasetStartDate'><gml:timePosition>2001-01-01</gml:timePosition></gml:GEMINI_TimeInstant></gml:begin>
                    <gml:end><gml:GEMINI_TimeInstant gml:id='datasetEndDate'><gml:timePosition>2020-12-31</gml:timePosition></gml:GEMINI_TimeInstant></gml:end>
                  </gts:GEMINI_TimePrimitive>
                </gmd:extent></gmd:GEMINI_TemporalExtent></gmd:temporalElement></gmd:GEMINI_Extent></gmd:extent>
              </gmd:GEMINI_MD_DataIdentification></gmd:identificationInfo>
            </gemini:GEMINI_Metadata>";

        [Fact]
        public void EveryMappedPathFindsItsValuesInAGeminiRecord()
        {
            ISearchSemanticsDefinition semantics = ProviderTests.SearchProvider().GetSearchSemantics("gemini:GEMINI");
            var doc = new XmlDocument();
            doc.LoadXml(Record);

            // The bare relative names are read from the record's root.
            var found = new Dictionary<SearchSemantic, string>();
            // Every enum value gets an entry, so a semantic that finds nothing is stored as an
            // empty string rather than missing.
            foreach (SearchSemantic semantic in Enum.GetValues(typeof(SearchSemantic)))
            {
                // Values are joined with | in path order and, within one path, in document order;
                // Distinct keeps the first of any repeated value.
                found[semantic] = string.Join("|", semantics.GetFieldNames(semantic)
                    .SelectMany(path => doc.DocumentElement.SelectNodes(path, semantics.Namespaces).Cast<XmlNode>())
                    .Select(node => node.InnerText.Trim()).Distinct());
            }

            Assert.Equal("River levels", found[SearchSemantic.Title]);
            Assert.Equal("Daily gauge readings.", found[SearchSemantic.Abstract]);
            Assert.Equal("hydrology|rivers", found[SearchSemantic.Keyword]);
            // string.Join over no matches gives an empty string, so these semantics either have no
            // paths or none that match this record, which holds no creation or publication date.
            Assert.Equal("", found[SearchSemantic.CreationDate]);
            Assert.Equal("", found[SearchSemantic.PublishedDate]);
            // The dateStamp value 2024-05-01 comes before the citation date, either by path order
            // or, for one path matching both, by document order.
            Assert.Equal("2024-05-01|2023-11-20", found[SearchSemantic.ModifiedDate]);
            // The temporal extent's begin and end timePosition values, in that order.
            Assert.Equal("2001-01-01|2020-12-31", found[SearchSemantic.GeneralDate]);
        }
    }
}
