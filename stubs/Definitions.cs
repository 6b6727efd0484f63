// Stand-in for the host's plug-in SDK (SchemaProviderDefinitions): only what the plug-in calls and the host reads back.
using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml;
using LANVARIO.Ogc.Ows;

namespace SchemaProviderDefinitions
{
    /// <summary>
    /// What the host knows of the schema of a record.
    /// </summary>
    public interface ISchemaInfo
    {
    }

    /// <summary>
    /// Gives the host a viewer, or an editor, for a metadata record.
    /// </summary>
    public interface ISchemaViewerProvider
    {
        IRecordViewer GetViewerForRecord(string viewName, string xmlRecord, ISchemaInfo schemaInfo);

        IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo);

        bool CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo);
    }

    /// <summary>
    /// A record as the host shows it.
    /// </summary>
    public interface IRecordViewer
    {
        string ViewName { get; }

        string RawValue { get; }

        UserControl UserControl { get; }

        string OutputSchema { get; }

        IEnumerable<DistributionInfo> DistributionOptions { get; }

        BoundingBox BoundingBox { get; }
    }

    /// <summary>
    /// One way to get the resource that a record describes.
    /// </summary>
    public class DistributionInfo
    {
        public DistributionInfo(string url, string format, string name, string description)
        {
            Url = url;
            Format = format;
            Name = name;
            Description = description;
        }

        public string Url { get; private set; }

        public string Format { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }
    }

    /// <summary>
    /// Opens a distribution's URL for the user.
    /// </summary>
    public interface IDistributionInfoLauncher
    {
        void LaunchUrl(DistributionInfo distributionInfo, object context, bool download);
    }

    /// <summary>
    /// The fields that the host searches and shows.
    /// </summary>
    public enum SearchSemantic
    {
        Title,
        Abstract,
        Keyword,
        CreationDate,
        PublishedDate,
        ModifiedDate,
        GeneralDate
    }

    /// <summary>
    /// Gives the host the search semantics for a provider key.
    /// </summary>
    public interface ISearchSemanticsProvider
    {
        bool ActiveByDefault { get; }

        ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey);
    }

    /// <summary>
    /// The XPath paths of each search semantic, and the namespaces they are written against.
    /// </summary>
    public interface ISearchSemanticsDefinition
    {
        XmlNamespaceManager Namespaces { get; }

        IList<string> GetFieldNames(SearchSemantic semantic);
    }

    /// <summary>
    /// Records the paths that a schema maps to each search semantic.
    /// </summary>
    public abstract class SearchSemanticsBase : ISearchSemanticsDefinition
    {
        protected XmlNamespaceManager _namespaces = new XmlNamespaceManager(new NameTable());

        private readonly Dictionary<SearchSemantic, List<string>> _fieldNames = new Dictionary<SearchSemantic, List<string>>();

        public XmlNamespaceManager Namespaces
        {
            get { return _namespaces; }
        }

        /// <summary>
        /// The paths recorded for the semantic, in the order they were added; empty when none.
        /// </summary>
        public IList<string> GetFieldNames(SearchSemantic semantic)
        {
            List<string> names;
            return _fieldNames.TryGetValue(semantic, out names) ? names.AsReadOnly() : new List<string>().AsReadOnly();
        }

        protected void AddFieldName(SearchSemantic semantic, string fieldName)
        {
            List<string> names;
            if (!_fieldNames.TryGetValue(semantic, out names))
            {
                names = new List<string>();
                _fieldNames.Add(semantic, names);
            }
            names.Add(fieldName);
        }

        protected abstract void SetTitleFields();

        protected abstract void SetAbstractFields();

        protected abstract void SetKeywordFields();

        protected abstract void SetCreationDateFields();

        protected abstract void SetPublishedDateFields();

        protected abstract void SetModifiedDateFields();

        protected abstract void SetGeneralDateFields();

        protected abstract void SetNamespaces();
    }
}
