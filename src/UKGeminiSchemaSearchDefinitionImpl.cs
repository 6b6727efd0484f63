using System;
using SchemaProviderDefinitions;

namespace UKGeminiSchemaProvider
{
    /// <summary>
    /// Supplies the GEMINI search semantics.
    /// </summary>
    class UKGeminiSchemaSearchDefinitionImpl : ISearchSemanticsProvider
    {
        // ISearchSemanticsProvider has the same defaulting problem as the Viewer,
        // and no further method can be added to the interface.  For this reason,
        // development teams should normalize to "gemini:GEMINI" in the
        // SearchSemantics, until this can be resolved through software update.
        #region ISearchSemanticsProvider Members

        public bool ActiveByDefault
        {
            get
            {
                // Kept false so that semantics are supplied only for the explicit key checked
                // below.
                return false;
            }
        }

        public ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey)
        {
            // The comparison ignores case, so "GEMINI:gemini" also matches. A null key compares
            // unequal and falls through to null.
            if (ActiveByDefault || string.Compare(providerSupportKey, "gemini:GEMINI", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                // only supply these semantics when the GEMINI namespace is requested,
                // so that partner providers are not disturbed.
                return new UKGeminiSearchSemantics();
            }

            return null;
        }

        #endregion
    }
}
