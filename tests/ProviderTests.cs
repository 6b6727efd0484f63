/*
 * Checks the plug-in as the host meets it: the single search semantics provider answers only the
 * GEMINI key, in any letter case, and the attribute-marked schema handler validates an empty
 * record with no findings and binds the gmd prefix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SchemaProviderDefinitions;
using Xunit;
using SP = SchemaProvider.SchemaProvider;

namespace UKGeminiSchemaProvider.Tests
{
    public class ProviderTests
    {
        internal static ISearchSemanticsProvider SearchProvider()
        {
            var list = new List<ISearchSemanticsProvider>();
            Register.AddProviders(list);
            // Single fails the test unless AddProviders adds exactly one search semantics
            // provider; SearchSemanticsTests reuses this helper.
            return list.Single();
        }

        [Fact]
        public void SearchSemanticsAnswerOnlyTheGeminiKeyInAnyCase()
        {
            var provider = SearchProvider();

            Assert.NotNull(provider.GetSearchSemantics("gemini:GEMINI"));
            Assert.NotNull(provider.GetSearchSemantics("GEMINI:gemini"));
            Assert.Null(provider.GetSearchSemantics("iso:19139"));
            Assert.Null(provider.GetSearchSemantics(null));
        }

        [Fact]
        public void SchemaHandlerValidatesProfileAndMapsGmd()
        {
            // The host finds the handler through its attribute.
            Type handlerType = typeof(Register).Assembly.GetExportedTypes()
                .Single(t => t.IsDefined(typeof(SchemaProvider.SingleObjectSchemaProviderAttribute), false));
            // Casting to the concrete type makes the test fail if the marked type is some other
            // handler.
            var handler = (UKGeminiSchemaProvider)Activator.CreateInstance(handlerType);

            Assert.Empty(handler.Validate(new LANVARIO.Ogc.Ows.MD_Metadata(), SP.ValidationType.Profile));
            Assert.Equal("http://www.isotc211.org/2005/gmd", handler.Namespaces.LookupNamespace("gmd"));
        }
    }
}
