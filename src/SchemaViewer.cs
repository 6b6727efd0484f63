/*
 * Adds nothing to SchemaViewerBase; the GEMINI viewer provider fills in its properties.
 */
using SchemaProviderCommon;
using SchemaProviderDefinitions;

namespace UKGeminiSchemaProvider
{
    internal class SchemaViewer : SchemaViewerBase
    {
        public SchemaViewer()
        {}
    }
}
