// Stand-in for an Entity Framework 6 provider for PostgreSQL (EntityFramework6.Npgsql is not served
// by the registry): the DbProviderServices that MAPEntities reaches, over the Npgsql package.
// Only what MedAP_data uses: queries, inserts, updates, deletes and store function calls.
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using Npgsql;

namespace EF6Npgsql
{
    /// <summary>
    /// Registers the ADO.NET factory and the provider services under the invariant name "Npgsql".
    /// Named by the codeConfigurationType of the entityFramework section in App.config.
    /// </summary>
    public class NpgsqlConfiguration : DbConfiguration
    {
        public NpgsqlConfiguration()
        {
            SetProviderFactory(NpgsqlServices.ProviderInvariantName, NpgsqlFactory.Instance);
            SetProviderServices(NpgsqlServices.ProviderInvariantName, NpgsqlServices.Instance);
        }
    }

    public class NpgsqlServices : DbProviderServices
    {
        public const string ProviderInvariantName = "Npgsql";
        public static readonly NpgsqlServices Instance = new NpgsqlServices();
        // made on first use: loading it needs the configuration that registers this provider
        static readonly Lazy<NpgsqlManifest> manifest = new Lazy<NpgsqlManifest>(() => new NpgsqlManifest());

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return NpgsqlManifest.Token;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return manifest.Value;
        }

        /// <summary>
        /// Turns the command tree into PostgreSQL SQL; every value travels as a parameter.
        /// </summary>
        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            command.CommandText = new SqlGenerator(command).Generate(commandTree);
            return CreateCommandDefinition(command);
        }

        /// <summary>
        /// The database exists when a connection to it opens; PostgreSQL answers 3D000 otherwise.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            if (connection.State == System.Data.ConnectionState.Open)
                return true;
            try
            {
                connection.Open();
                connection.Close();
                return true;
            }
            catch (PostgresException exc) when (exc.SqlState == PostgresErrorCodes.InvalidCatalogName)
            {
                return false;
            }
        }
    }
}
