using SchemaProviderDefinitions;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// This class is used by the library to map fields for searching on a 
    /// per-schema basis.
    /// 
    /// It is recommended that you search within the namespace of your schema
    /// to map equivalent fields.  This can also be used to extract fields from
	/// the search document for display in the user interface.
	/// 
	/// Returns lists of system fields, when requested of the search semantic
	/// provided by this library.
    /// </summary>
    public class UKGeminiSearchSemantics : SearchSemanticsBase
    {
        /// <summary>
        /// These virtual overrides run from the constructor, so a further-derived override executes
        /// before that class's own constructor body.
        /// </summary>
        public UKGeminiSearchSemantics()
        {
            SetTextFields();
            SetDateFields();
            SetNamespaces();
        }

        /// <summary>
        /// Used to make this method available to change for folks who need to only 
        /// override the text field maps.
        /// </summary>
        private void SetTextFields()
        {
            SetTitleFields();
            SetAbstractFields();
            SetKeywordFields();
        }

        /// <summary>
        /// Used to individualize the title fields, for those who need
        /// to override only the title fields.
        /// </summary>
        protected override void SetTitleFields()
        {
            // Title holds several paths: a bare relative name, plus the absolute citation title
            // both with and without its gco:GEMINI_CharacterString child.
            AddFieldName(SearchSemantic.Title, @"gmd:title");
            AddFieldName(SearchSemantic.Title, @"/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:citation/gmd:GEMINI_Citation/gmd:title");
            AddFieldName(SearchSemantic.Title, @"/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:citation/gmd:GEMINI_Citation/gmd:title/gco:GEMINI_CharacterString");
        }

        /// <summary>
        /// Used to individualize the abstract fields, for those who need
        /// to override only the abstract fields.
        /// </summary>
        protected override void SetAbstractFields()
        {
            // The absolute abstract path requires the gco:GEMINI_CharacterString child. An
            // abstract without it matches only the relative name.
            AddFieldName(SearchSemantic.Abstract, @"gmd:abstract");
            AddFieldName(SearchSemantic.Abstract, @"/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:abstract/gco:GEMINI_CharacterString");
        }

        /// <summary>
        /// Used to individualize the keyword fields, for those who need
        /// to override only the keyword fields.
        /// </summary>
        protected override void SetKeywordFields()
        {
            // As with abstract, the absolute keyword path requires the gco:GEMINI_CharacterString
            // child.
            AddFieldName(SearchSemantic.Keyword, @"gmd:keyword");
            AddFieldName(SearchSemantic.Keyword, @"/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:descriptiveKeywords/gmd:GEMINI_MD_Keywords/gmd:keyword/gco:GEMINI_CharacterString");
        }

        /// <summary>
        /// Used to make this method available to change for folks who need to only 
        /// override the date field maps.
        /// </summary>
        private void SetDateFields()
        {
            // The creation and published overrides below are empty. Dates therefore map only to
            // ModifiedDate and GeneralDate.
            SetCreationDateFields();
            SetPublishedDateFields();
            SetModifiedDateFields();
            SetGeneralDateFields();     
        }

        /// <summary>
        /// Used to individualize the creation date fields, for those who need
        /// to override only the creation date fields.
        /// </summary>
        protected override void SetCreationDateFields()
        {
        }

        /// <summary>
        /// Used to individualize the published date fields, for those who need
        /// to override only the publication dates fields.
        /// </summary>
        protected override void SetPublishedDateFields()
        {
        }

        /// <summary>
        /// Used to individualize the modified date fields, for those who need
        /// to override only the modified date fields.
        /// </summary>
        protected override void SetModifiedDateFields()
        {
            // ModifiedDate combines the metadata dateStamp with the citation date. The
            // GEMINI_CI_Date path does not filter on date type, so any citation date counts.
            AddFieldName(SearchSemantic.ModifiedDate, @"gmd:dateStamp");
            AddFieldName(SearchSemantic.ModifiedDate, @"/gemini:GEMINI_Metadata/gmd:dateStamp/gco:Date");
            AddFieldName(SearchSemantic.ModifiedDate, @"/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:citation/gmd:GEMINI_Citation/gmd:date/gmd:GEMINI_CI_Date/gmd:date/gco:Date");
        }

        /// <summary>
        /// Used to individualize the general date fields, for those who need
        /// to override only the general date fields.
        /// </summary>
        protected override void SetGeneralDateFields()
        {
            // Both the start and the end of the temporal extent map to GeneralDate. The predicates
            // require the exact gml:id values shown, so extents carrying other ids do not match.
            AddFieldName(SearchSemantic.GeneralDate, @"/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:extent/gmd:GEMINI_Extent/gmd:temporalElement/gmd:GEMINI_TemporalExtent/gmd:extent/gts:GEMINI_TimePrimitive[@gml:id='GEMINI_TimePrimitive']/gml:begin/gml:GEMINI_TimeInstant[@gml:id='datasetStartDate']/gml:timePosition");
            AddFieldName(SearchSemantic.GeneralDate, @"/gemini:GEMINI_Metadata/gmd:identificationInfo/gmd:GEMINI_MD_DataIdentification/gmd:extent/gmd:GEMINI_Extent/gmd:temporalElement/gmd:GEMINI_TemporalExtent/gmd:extent/gts:GEMINI_TimePrimitive[@gml:id='GEMINI_TimePrimitive']/gml:end/gml:GEMINI_TimeInstant[@gml:id='datasetEndDate']/gml:timePosition");
        }

        /// <summary>
        /// convenience method to declare the namespaces used
        /// in building the maps.
        /// </summary>
        protected override void SetNamespaces()
        {
            // Each URI must equal the one the viewer registers for the same prefix. Note that gmd,
            // gco and gts are the "/schemas/2005/..." form.
            _namespaces.AddNamespace("gemini", "http://www.gigateway.org.uk/gemini");
            _namespaces.AddNamespace("gmd", "http://www.isotc211.org/schemas/2005/gmd");
            _namespaces.AddNamespace("gco", "http://www.isotc211.org/schemas/2005/gco");
            _namespaces.AddNamespace("gts", "http://www.isotc211.org/schemas/2005/gts");
            _namespaces.AddNamespace("gml", "http://www.opengis.net/gml");
        }
    }
}
