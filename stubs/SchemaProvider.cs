// Stand-in for the host's plug-in SDK (SchemaProvider): only what the plug-in calls and the host reads back.
using System;
using System.Xml;
using LANVARIO.Ogc.Ows;

namespace SchemaProvider
{
    /// <summary>
    /// The base of every schema provider that the host loads.
    /// </summary>
    public abstract class SchemaProvider
    {
        /// <summary>
        /// Nested, so that it wins over System.Xml.ValidationType inside derived classes.
        /// </summary>
        public enum ValidationType
        {
            Profile
        }
    }

    /// <summary>
    /// Names the object type that a schema provider handles; the host finds providers by it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SingleObjectSchemaProviderAttribute : Attribute
    {
        public SingleObjectSchemaProviderAttribute(Type objectType)
        {
            ObjectType = objectType;
        }

        public Type ObjectType { get; private set; }
    }

    /// <summary>
    /// A schema provider that handles one object type.
    /// </summary>
    public abstract class SingleObjectSchemaProviderHandler<T> : SchemaProvider
    {
        /// <summary>
        /// The control that the host shows as the record's summary.
        /// </summary>
        public object SummaryContext { get; set; }

        public abstract void ResolveDefaults(T obj, ValidationType validationType);

        public abstract XmlNamespaceManager Namespaces { get; }

        public abstract ValidationResult[] Validate(T obj, ValidationType validationType);

        public abstract void Initialize();
    }

    /// <summary>
    /// One finding of a validation.
    /// </summary>
    public class ValidationResult
    {
    }

    /// <summary>
    /// The host's ISO defaults are not rebuilt: this plain stand-in leaves the metadata as it is.
    /// </summary>
    public static class IsoResourceMetadataHandler
    {
        public static void ResolveDefaults(MD_Metadata mdm, SchemaProvider.ValidationType validationType)
        {
        }
    }
}
