// Part of the stand-in Entity Framework 6 provider for PostgreSQL (see NpgsqlServices.cs).
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Xml;
using NpgsqlTypes;

namespace EF6Npgsql
{
    /// <summary>
    /// The PostgreSQL store types that the store model uses, and how they map to EDM types.
    /// </summary>
    public class NpgsqlManifest : DbXmlEnabledProviderManifest
    {
        public const string Token = "15";

        const string Xml = @"<ProviderManifest Namespace=""Npgsql"" xmlns=""http://schemas.microsoft.com/ado/2006/04/edm/providermanifest"">
  <Types>
    <Type Name=""bool"" PrimitiveTypeKind=""Boolean"" />
    <Type Name=""int4"" PrimitiveTypeKind=""Int32"" />
    <Type Name=""int8"" PrimitiveTypeKind=""Int64"" />
    <Type Name=""float4"" PrimitiveTypeKind=""Single"" />
    <Type Name=""float8"" PrimitiveTypeKind=""Double"" />
    <Type Name=""numeric"" PrimitiveTypeKind=""Decimal"">
      <FacetDescriptions>
        <Precision Minimum=""1"" Maximum=""28"" DefaultValue=""28"" Constant=""false"" />
        <Scale Minimum=""0"" Maximum=""28"" DefaultValue=""2"" Constant=""false"" />
      </FacetDescriptions>
    </Type>
    <Type Name=""text"" PrimitiveTypeKind=""String"">
      <FacetDescriptions>
        <MaxLength Minimum=""1"" Maximum=""1073741823"" DefaultValue=""1073741823"" Constant=""false"" />
        <Unicode DefaultValue=""true"" Constant=""true"" />
        <FixedLength DefaultValue=""false"" Constant=""true"" />
      </FacetDescriptions>
    </Type>
    <Type Name=""date"" PrimitiveTypeKind=""DateTime"">
      <FacetDescriptions>
        <Precision Minimum=""0"" Maximum=""6"" DefaultValue=""6"" Constant=""false"" />
      </FacetDescriptions>
    </Type>
    <Type Name=""timestamp"" PrimitiveTypeKind=""DateTime"">
      <FacetDescriptions>
        <Precision Minimum=""0"" Maximum=""6"" DefaultValue=""6"" Constant=""false"" />
      </FacetDescriptions>
    </Type>
  </Types>
</ProviderManifest>";

        public NpgsqlManifest()
            : base(XmlReader.Create(new StringReader(Xml)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            return WithFacets(PrimitiveType.GetEdmPrimitiveType(kind), storeType);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            return WithFacets(StoreTypeNameToStorePrimitiveType[StoreTypeName(kind)], edmType);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every information type throws, so this stub has no store schema definition or
            // mapping; the EntityFramework6.Npgsql provider returns its store schema XML here.
            throw new ProviderIncompatibleException("No store schema information: " + informationType);
        }

        /// <summary>
        /// Store type of an EDM primitive kind (DateTime as timestamp; a date of the store model keeps its own name).
        /// </summary>
        internal static string StoreTypeName(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return "bool";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Single: return "float4";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                // Only eight kinds have a store type here. Guid, Int16, Binary and the other kinds
                // throw, while the EntityFramework6.Npgsql provider maps them to types such as
                // uuid, int2 and bytea.
                default: throw new ProviderIncompatibleException("Type not supported: " + kind);
            }
        }

        /// <summary>
        /// Npgsql type of a value typed by the tree, store or EDM.
        /// </summary>
        internal static NpgsqlDbType DbType(TypeUsage type)
        {
            var primitive = (PrimitiveType)type.EdmType;
            string name = primitive.NamespaceName == "Edm" ? StoreTypeName(primitive.PrimitiveTypeKind) : primitive.Name;
            switch (name)
            {
                case "bool": return NpgsqlDbType.Boolean;
                case "int4": return NpgsqlDbType.Integer;
                case "int8": return NpgsqlDbType.Bigint;
                case "float4": return NpgsqlDbType.Real;
                case "float8": return NpgsqlDbType.Double;
                case "numeric": return NpgsqlDbType.Numeric;
                case "date": return NpgsqlDbType.Date;
                case "timestamp": return NpgsqlDbType.Timestamp;
                default: return NpgsqlDbType.Text;
            }
        }

        static TypeUsage WithFacets(PrimitiveType type, TypeUsage source)
        {
            switch (type.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    return TypeUsage.CreateStringTypeUsage(type, true, false);
                case PrimitiveTypeKind.Decimal:
                    Facet precision, scale;
                    if (source.Facets.TryGetValue("Precision", false, out precision) && precision.Value is byte
                        && source.Facets.TryGetValue("Scale", false, out scale) && scale.Value is byte)
                        return TypeUsage.CreateDecimalTypeUsage(type, (byte)precision.Value, (byte)scale.Value);
                    return TypeUsage.CreateDecimalTypeUsage(type);
                case PrimitiveTypeKind.DateTime:
                    return TypeUsage.CreateDateTimeTypeUsage(type, null);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(type);
            }
        }
    }
}
