// Stands in for SQL Server, which no machine here has: Entity Framework's own SQL Server
// provider writes the SQL, and Microsoft.Data.Sqlite runs it on an SQLite file.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class SqlServerStandInServices : DbProviderServices
    {
        public static readonly SqlServerStandInServices Instance = new SqlServerStandInServices();

        public SqlServerStandInServices()
        {
            DbProviderFactories.RegisterFactory("Microsoft.Data.Sqlite", SqliteFactory.Instance);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // This is a fixed token whatever the connection. SQL Server's own provider instead
            // derives the token from the version of the server it connects to.
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return new SqliteCommandDefinition(SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree));
        }

        private class SqliteCommandDefinition : DbCommandDefinition
        {
            private readonly DbCommandDefinition sqlServerDefinition;

            public SqliteCommandDefinition(DbCommandDefinition sqlServerDefinition)
            {
                this.sqlServerDefinition = sqlServerDefinition;
            }

            public override DbCommand CreateCommand()
            {
                var sqlServerCommand = sqlServerDefinition.CreateCommand();
                var text = sqlServerCommand.CommandText.Replace("[dbo].", "");
                var top = Regex.Match(text, @"^SELECT TOP \((\d+)\)");
                if (top.Success)
                {
                    text = "SELECT" + text.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
                }

                var command = new SqliteCommand(text);
                foreach (DbParameter parameter in sqlServerCommand.Parameters)
                {
                    command.Parameters.Add(new DateParameter { ParameterName = parameter.ParameterName, Value = parameter.Value });
                }
                return command;
            }
        }

        // As in SQL Server, a date equals its midnight if midnight is sent as a date.
        private class DateParameter : SqliteParameter
        {
            public override object Value
            {
                get { return base.Value; }
                set { base.Value = value is DateTime date && date == date.Date ? DateOnly.FromDateTime(date) : value; }
            }
        }
    }
}
