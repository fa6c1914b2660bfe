/*
 * Gives the workspace migration module its activator, which only stores an owner object set
 * through the constructor or the Owner property. Its Initialize, Start and Stop calls accept
 * argument dictionaries but do nothing, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using Fenvevo.Core.Extension;

namespace Fenvevo.Host.Data.WorkspaceMigration
{
    /// <summary>
    /// マイグレーション機能を活性化するクラスです。
    /// </summary>
    sealed class Activator : IActivator
    {
        #region private members

        /// <summary>ActivatorのOwner</summary>
        private object pOwner;

        #endregion

        /// <summary>
        /// OwnerChangedイベント
        /// </summary>
        public event EventHandler OwnerChanged;

        /// <summary>
        /// デフォルトのコンストラクタです。
        /// </summary>
        public Activator()
        {
        }

        /// <summary>
        /// 引数付きのコンストラクタです。
        /// </summary>
        /// <param name="pOwner">Plugin</param>
        public Activator( object pOwner )
        {
            // The owner given here is what the Owner getter returns until a later set replaces it,
            // and the default constructor leaves it null.
            this.pOwner = pOwner;
        }
        #region IActivator メンバ

        /// <summary>
        /// Activator Ownerのアクセッサです
        /// </summary>
        public object Owner
        {
            get
            {
                return pOwner;
            }
            set
            {
                // Setting Owner only replaces the stored reference, and the shown code raises no
                // OwnerChanged notification here.
                pOwner = value;
            }
        }

        /// <summary>
        /// IActivatorのメソッドで、初期化処理です（処理なし）。
        /// </summary>
        public void Initialize( Dictionary<string, string[]> args )
        {
        }

        /// <summary>
        /// IActivatorのメソッドで、停止処理です（処理なし）。
        /// </summary>
        public void Stop( Dictionary<string, string[]> args )
        {
        }

        /// <summary>
        /// IActivatorのメソッドで、開始処理です（処理なし）。
        /// </summary>
        public void Start( Dictionary<string, string[]> args )
        {
        }
        #endregion
    }
}
