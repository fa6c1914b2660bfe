/*
 * Creates the host module's database tables when a workspace comes from an older version.
 * PrepareMigrationSQL queues four create table statements on the UpdateDatabase it is given, and
 * the caller then runs them. MigrateXmlData does nothing, so the host module has no XML data to
 * convert.
 */
using Fenvevo.Core.Workspace.Migration;
using Fenvevo.Core.Workspace;


/// <summary>
/// マイグレーションを実施するクラスです。
/// </summary>
namespace Fenvevo.Host.Data.WorkspaceMigration
{
	///<summary>
	///マイグレーションを実施するクラスです。
	///ワークスペース移行機能でIWSModuleMigrationの継承クラスを実行します。
	///</summary>
    class MigrateHostData : IWSModuleMigration
    {
		///<summary>
		///データを展開し移行できる様にするためのメソッド
		///</summary>
		///<remarks>
		///updateDatabase	SQLステートメント配列を実行
		///oldVersion	過去のワークスペースバージョン
		///</remarks>
        public void PrepareMigrationSQL( UpdateDatabase updateDatabase, string oldVersion )
        {
            // Only versions 1.0, 1.1 and 1.2 get the tables. Any other version, null included,
            // returns here without queueing SQL.
            switch ( oldVersion )
            {
                case "1.0":
                case "1.1":
                case "1.2":
                    break;
                default:
                    return;
            }

            // The host list is keyed by HOST_NAME alone, so each host name can appear only once.
            // MEMORY is the only integer column.
            updateDatabase.PrepareSQL
            (
                "create table HOST_HOST_INFO ("
                + "    HOST_NAME VARCHAR(64) not null,"
                + "    IP_ADDRESS VARCHAR(128),"
                + "    IP_ADDRESS_FOR_SORT VARCHAR(128),"
                + "    OS_INFO VARCHAR(96),"
                + "    BIT_TYPE VARCHAR(8)," 
                + "    MAC_ADDRESS VARCHAR(24),"
                + "    STATUS VARCHAR(32),"
                + "    MEMORY INTEGER,"
                + "    constraint PK_HOST_HOST_INFO primary key (HOST_NAME) "
                + ")"
            );

            // Queues are keyed by QUEUE_ID. Their name, driver and host columns are all required,
            // while SHARE_NAME and PLUGIN may be null.
            updateDatabase.PrepareSQL
            (
                "create table HOST_QUEUE_INFO ("
                + "    QUEUE_ID VARCHAR(128) not null,"
                + "    QUEUE_NAME VARCHAR(256) not null,"
                + "    DRIVER_NAME VARCHAR(128) not null,"
                + "    HOST_NAME VARCHAR(64) not null,"
                + "    SHARE_NAME VARCHAR(128),"
                + "    PLUGIN INTEGER,"
                + "    constraint PK_HOST_QUEUE_INFO primary key (QUEUE_ID) "
                + ")"
            );

            // Drivers have a composite key of driver name and host name, so the same driver name
            // can be stored once for each host.
            updateDatabase.PrepareSQL
            (
                "create table HOST_DRIVER_INFO ("
                + "    DRIVER_NAME VARCHAR(128) not null,"
                + "    DRIVER_VERSION VARCHAR(64),"
                + "    HOST_NAME VARCHAR(64) not null,"
                + "    CATEGORY INTEGER,"
                + "    constraint PK_HOST_DRIVER_INFO primary key (DRIVER_NAME, HOST_NAME) "
                + ")"
            );

            // Excluded hosts keep a subset of the host list columns (operating system, bit type
            // and MAC address) and are keyed by HOST_NAME alone.
            updateDatabase.PrepareSQL
            (
                "create table HOST_EXCLUDED_HOST ("
                + "    HOST_NAME VARCHAR(64) not null,"
                + "    OS_INFO VARCHAR(96),"
                + "    BIT_TYPE VARCHAR(8)," 
                + "    MAC_ADDRESS VARCHAR(24),"
                + "    constraint PK_HOST_EXCLUDED_HOST primary key (HOST_NAME) "
                + ")"
            );
        }

		///<summary>
		///XMLデータからDBにデータを展開するメソッド
		///</summary>
        public void MigrateXmlData( string oldVersion )
        {
            // なし
        }
    }
}
