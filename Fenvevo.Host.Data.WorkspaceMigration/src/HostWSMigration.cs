/*
 * Runs the host module's workspace migration in phases and reports progress to a BackgroundWorker
 * between them. The phases are SQL preparation by every module, one database update, one extra
 * progress step, and XML data conversion by every module. One UpdateDatabase instance is shared by
 * all the modules' PrepareMigrationSQL calls and the RunSQL call that follows them.
 */
using System;
using Fenvevo.Core.Workspace;
using Fenvevo.Core.Workspace.ExtensionPoints;
using Fenvevo.Core.Workspace.Migration;


using System.ComponentModel;


/// <summary>
/// ワークスペースマイグレーションクラス
/// </summary>
namespace Fenvevo.Host.Data.WorkspaceMigration
{
	///<summary>
	///ワークスペースマイグレーションを実施するクラス
	///</summary>
    public class HostWSMigration: IWSMigration, IWSFeature
    {
        /// <summary>機能名</summary>
        private string featureName;
        #region IWSMigrationメンバ
		///<summary>
		///ワークスペースのデータをマイグレーションする
		///</summary>
		///<remarks>
		///oldVersion	マイグレーション前のワークスペースバージョン
		///bgwImport	バックグランドワーカー
		///nStartProgress	現在のプログレスバー開始フェーズ
		///nEndProgress	現在のプログレスバー終了フェーズ
		///</remarks>
        public void MigrateWSData( string oldVersion, BackgroundWorker bgwImport, int nStartProgress, int nEndProgress )
        {
            // A workspace at version 2.2 needs no migration, so the method returns before any
            // progress is reported.
            if ( oldVersion == "2.2" )
            {
                return;
            }

            UpdateDatabase updateDB = new UpdateDatabase();

            // The host data migration is the only module in this list, so nModuleCnt is 1.
            IWSModuleMigration[] moduleMigrations = 
            { 
                new MigrateHostData()      // 本機能
            };

            int nModuleCnt = moduleMigrations.Length;
            // There is one phase per module for preparation and one for conversion, plus two more.
            // With 0 to 100 and one module the divisor is 4, the phase size is 25, and progress
            // goes 25, 50, 75, 100. With a range of 10, integer division gives 2 and progress ends
            // at 8, not 10.
            int nPhaseSize = ( nEndProgress - nStartProgress ) / ( nModuleCnt * 2 + 2 );
            int nCurProgress = nStartProgress;

            try
            {
                // マイグレーション用SQLステートメントを生成 
                for ( int i = 0; i < nModuleCnt; ++i )
                {
                    IWSModuleMigration each = moduleMigrations[i];
                    // Each module adds its statements to the shared updateDB before anything runs,
                    // so the statements from every module run together in the single RunSQL call.
                    each.PrepareMigrationSQL( updateDB, oldVersion );

                    nCurProgress += nPhaseSize;
                    bgwImport.ReportProgress( nCurProgress );
                }

                updateDB.RunSQL();        // DB更新
                nCurProgress += nPhaseSize;
                bgwImport.ReportProgress( nCurProgress );

                // This second step follows the database update with no work between them, so it
                // only advances the bar by one more phase.
                nCurProgress += nPhaseSize;
                bgwImport.ReportProgress( nCurProgress );

                // マイグレーション用データ変換処理　
                for ( int i = 0; i < nModuleCnt; ++i )
                {
                    IWSModuleMigration each = moduleMigrations[i];
                    // XML conversion runs only after the database update, so a module can rely on
                    // the tables that its prepared SQL created.
                    each.MigrateXmlData( oldVersion );

                    nCurProgress += nPhaseSize;
                    bgwImport.ReportProgress( nCurProgress );
                }
            }
            catch ( Exception ex )
            {
                throw ex;
            }
        }
		///<summary>
		///機能名を取得・設定
		///</summary>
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
