/*
 * Clears the host module's workspace data by running a fixed list of delete statements through
 * UpdateDatabase, one statement per host table. The FeatureName property only stores and returns a
 * string for the workspace feature interface.
 */
using System;
using Fenvevo.Core.Workspace.ExtensionPoints;
using Fenvevo.Core.Workspace.Migration;


/// <summary>
/// マイグレーションデータ削除クラス
/// </summary>
namespace Fenvevo.Host.Data.WorkspaceMigration
{
	///<summary>
	///マイグレーションデータ削除クラスです。
	///IWSFeatureインタフェースの継承。
	///IWSClearOutインタフェースの継承。
	///</summary>
    public class HostWSClearOut : IWSClearOut, IWSFeature
    {
        /// <summary>機能名</summary>
        private string featureName;
        #region IWSClearOutメンバ

		///<summary>
		///ワークスペースのデータを削除する
		///</summary>
        public void ClearOutWSData()
        {
            // The tables are emptied in this order, excluded hosts, queues, drivers and then the
            // host list itself, and each delete has no where clause, so every row goes.
            string[] names =
            {
                "delete from HOST_EXCLUDED_HOST",
                "delete from HOST_QUEUE_INFO",
                "delete from HOST_DRIVER_INFO",
                "delete from HOST_HOST_INFO"
            };

            try
            {
                // A fresh UpdateDatabase is made for each clear-out, and any exception from RunSQL
                // goes back to the caller.
                UpdateDatabase updateDB = new UpdateDatabase();
                updateDB.RunSQL(names);
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// 機能名を取得・設定
        /// </summary>
        public string FeatureName
        {
            get
            {
                return featureName;
            }
            set
            {
                featureName = value;
            }
        }
        #endregion
    }
}
