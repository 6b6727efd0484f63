using System.Collections.Generic;

using SchemaProviderDefinitions;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// The UI assembly looks for this static class for each provider.
    /// </summary>
    public static class Register
    {
        /// <summary>
        /// Add Schema Viewer Providers to be used by the UI.
        /// </summary>
        /// <param name="list">List of providers supplied by the provider.</param>
        public static void AddProviders(ICollection<ISchemaViewerProvider> list)
        {
            // Adds a fresh viewer provider on each call. Its GetViewerForRecord returns null for
            // any record whose root is not GEMINI_Metadata.
            list.Add(
            new UKGeminiSchemaViewerProviderImpl());
        }

        /// <summary>
        /// Add Search Semantics Providers to be used by the UI.
        /// </summary>
        /// <param name="list">List of providers supplied by the provider.</param>
        public static void AddProviders(ICollection<ISearchSemanticsProvider> list)
        {
            // The search provider added here answers only the "gemini:GEMINI" key and returns null
            // for any other key.
            list.Add(
            new UKGeminiSchemaSearchDefinitionImpl());
        }
    }
}
