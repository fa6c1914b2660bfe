// Stand-in for the workbench's database access (Fenvevo.Core.Services.DbController): the workspace database
// is a Firebird file in the workspace directory, opened embedded through the Firebird ADO.NET client.
// FIREBIRD_LOCK must point at a writable folder. The parts' positional "?" parameters go to the client as they are.
using System.Data.Common;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace Fenvevo.Core.Services.DbController
{
    public interface IDbController
    {
        /// <summary>A new, closed connection to the workspace database (an FbConnection).</summary>
        DbConnection CreateConnection();

        /// <summary>A new data adapter of the workspace database's provider.</summary>
        DbDataAdapter CreateDataApdaper();

        /// <summary>A new command of the workspace database's provider, without connection.</summary>
        DbCommand CreateCommand();

        /// <summary>A new parameter of the workspace database's provider.</summary>
        DbParameter CreateParameter();

        /// <summary>The connection string of the workspace database.</summary>
        string GetConnectionString();
    }

    public static class DbControllerFactory
    {
        private static readonly FbDbController controller = new FbDbController();

        public static IDbController GetDbController()
        {
            return controller;
        }
    }

    internal class FbDbController : IDbController
    {
        /// <summary>Name of the database file in the workspace directory.</summary>
        internal const string DatabaseFileName = "fenvevo.gdb";

        /// <summary>
        /// An attachment held while the workspace is open. Each call opens and closes its own embedded attachment;
        /// where one thread detaches the database's last attachment while another attaches, the engine locks up.
        /// </summary>
        private FbConnection workspaceAttachment;

        internal string DatabasePath
        {
            get { return Path.Combine(Configuration.Configuration.WorkspaceDirectory, DatabaseFileName); }
        }

        internal string ConnectionString
        {
            get
            {
                FbConnectionStringBuilder builder = new FbConnectionStringBuilder();
                builder.Database = DatabasePath;
                builder.ServerType = FbServerType.Embedded;
                builder.ClientLibrary = "libfbclient.so.2";
                builder.UserID = "SYSDBA";
                builder.Charset = "UTF8";
                // Pooled embedded attachments are closed at process exit, where Mono then waits for ever.
                builder.Pooling = false;
                return builder.ToString();
            }
        }

        /// <summary>Holds an attachment to the database of the workspace just opened, instead of the one before.</summary>
        internal void HoldAttachment()
        {
            if (workspaceAttachment != null)
            {
                workspaceAttachment.Close();
            }
            workspaceAttachment = new FbConnection(ConnectionString);
            workspaceAttachment.Open();
        }

        public DbConnection CreateConnection()
        {
            return new FbConnection(ConnectionString);
        }

        public DbDataAdapter CreateDataApdaper()
        {
            return new FbDataAdapter();
        }

        public DbCommand CreateCommand()
        {
            return new FbCommand();
        }

        public DbParameter CreateParameter()
        {
            return new FbParameter();
        }

        public string GetConnectionString()
        {
            return ConnectionString;
        }
    }
}
