/*
 * Wraps one ADO.NET connection from a provider factory, an optional transaction on it, a current
 * command and the last reader, and offers SQL helpers over them. The main constructor opens the
 * connection and, by default, begins a transaction that every command from CreateCommand joins.
 * Commit and Rollback end the transaction and start a new one at once, so work stays in a
 * transaction until Dispose, which rolls back whatever was not committed and closes the
 * connection. The command-based calls need InitCommand first, because parameters, ExecuteReader()
 * and the parameterless Execute methods all act on the command it stores.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Renraro.Common
{
    /// <summary>
    /// データベースユーティリティクラス
    /// </summary>
    public class DbUtil : IDisposable
    {
        /// <summary>
        /// コネクション
        /// </summary>
        private DbConnection _con;

        /// <summary>
        /// トランザクション
        /// </summary>
        private DbTransaction _tran;

        /// <summary>
        /// コマンド
        /// </summary>
        private DbCommand _cmd;

        /// <summary>
        /// リーダ
        /// </summary>
        private DbDataReader _reader;

        /// <summary>
        /// データベースファクトリ
        /// </summary>
        private DbProviderFactory _dataFactory;

        /// <summary>
        /// 他のDbUtilの接続・トランザクションを共有しているか(共有時は解放で閉じない)
        /// </summary>
        private Boolean _share;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="provider"></param>
        public DbUtil( String connection, String provider )
            : this( connection, provider, true )
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="provider"></param>
        public DbUtil( String connection, String provider, Boolean tran )
        {
            // The provider is an invariant name registered with DbProviderFactories; an unknown
            // name throws before any connection is made.
            _dataFactory = DbProviderFactories.GetFactory( provider );
            _con = _dataFactory.CreateConnection( );
            _con.ConnectionString = connection;
            _con.Open( );

            if(tran)
            {
                // When tran is false there is no transaction: commands run without one, and Commit
                // and Rollback do nothing.
                _tran = _con.BeginTransaction( );
            }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="db"></param>
        public DbUtil( DbUtil db )
        {
            // The shared instance borrows the other instance's connection, transaction and
            // factory. _share stops its Dispose from rolling back or closing them, so the owner
            // stays responsible for that.
            _con = db._con;
            _tran = db._tran;
            _dataFactory = db._dataFactory;
            _share = true;
        }
        /// <summary>
        /// 解放
        /// </summary>
        public void Dispose( )
        {
            // The reader from ExecuteReader is closed before the transaction and connection are
            // touched.
            if(_reader != null && !_reader.IsClosed)
            {
                _reader.Close( );
                _reader = null;
            }
            if(_cmd != null)
            {
                _cmd = null;
            }
            try
            {
                // Any work not committed by this point is rolled back, so a caller must call
                // Commit before Dispose to keep changes.
                if(this._tran != null && !this._share)
                {
                    this._tran.Rollback( );
                    this._tran = null;
                }
            }
            finally
            {
                // The finally block closes the connection even if Rollback throws.
                if(this._con != null && !this._share)
                {
                    this._con.Close( );
                    this._con = null;
                }
            }
        }

        /// <summary>
        /// 接続を閉じる
        /// </summary>
        public void Close( )
        {
            // Close is the same as Dispose: it also rolls back uncommitted work. For an owning
            // instance _con is null afterwards, so later commands fail.
            Dispose( );
        }

        /// <summary>
        /// コミットする
        /// </summary>
        public void Commit( )
        {
            if(this._tran == null)
            {
                return;
            }

            this._tran.Commit( );
            // A new transaction starts at once so later commands stay inside a transaction. The
            // stored command is pointed at it, so InitCommand need not be called again.
            this._tran = this._con.BeginTransaction( );
            if(this._cmd != null)
            {
                this._cmd.Transaction = this._tran;
            }
        }

        /// <summary>
        /// ロールバックをする
        /// </summary>
        public void Rollback( )
        {
            if(this._tran == null)
            {
                return;
            }
            this._tran.Rollback( );
            // The same restart as in Commit, so the instance keeps a live transaction after a
            // rollback.
            this._tran = this._con.BeginTransaction( );
            if(this._cmd != null)
            {
                this._cmd.Transaction = this._tran;
            }
        }



        /// <summary>
        /// クエリを実行する
        /// </summary>
        public Int32 ExecuteNonQuery( )
        {
            // Runs the command stored by InitCommand, with any parameters added since.
            return _cmd.ExecuteNonQuery( );
        }

        /// <summary>
        /// クエリを実行する
        /// </summary>
        /// <param name="sql"></param>
        public Int32 ExecuteNonQuery( String sql )
        {
            return ExecuteNonQuery( sql, CommandType.Text );
        }

        /// <summary>
        /// クエリを実行する
        /// </summary>
        /// <param name="sql"></param>
        public Int32 ExecuteNonQuery( String sql, CommandType type )
        {
            // This overload builds a new, throwaway command, so _cmd and its parameters are left
            // as they were.
            DbCommand cmd = this.CreateCommand( sql, type );
            return cmd.ExecuteNonQuery( );
        }

        /// <summary>
        /// クエリを実行する
        /// </summary>
        public object ExecuteScalar( )
        {
            return _cmd.ExecuteScalar( );
        }

        /// <summary>
        /// クエリを実行する
        /// </summary>
        public object ExecuteScalar( String sql )
        {
            DbCommand cmd = this.CreateCommand( sql, System.Data.CommandType.Text );
            return cmd.ExecuteScalar( );
        }

        /// <summary>
        /// クエリを実行する
        /// </summary>
        public DbDataReader ExecuteReader( )
        {
            // The reader is kept in _reader so Dispose can close it if the caller has not.
            this._reader = _cmd.ExecuteReader( );
            return _reader;
        }

        /// <summary>
        /// クエリを実行する
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DbDataReader ExecuteReader( String sql )
        {
            // Replaces the stored command, which drops any parameters added to the earlier one.
            this.InitCommand( sql );
            return this.ExecuteReader( );
        }

        /// <summary>
        /// クエリを初期化する
        /// </summary>
        /// <param name="text"></param>
        public void InitCommand( String text )
        {
            this.InitCommand( text, CommandType.Text );
        }

        /// <summary>
        /// クエリを初期化する
        /// </summary>
        /// <param name="text"></param>
        public void InitCommand( String text, CommandType type )
        {
            this._cmd = this.CreateCommand( text, type );
        }

        /// <summary>
        /// クエリを初期化する
        /// </summary>
        /// <param name="text"></param>
        public void InitCommand( String text, CommandType type, int timeout )
        {
            this._cmd = this.CreateCommand( text, type, timeout );
        }

        /// <summary>
        /// クエリパラメータを追加する（入力）
        /// </summary>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">パラメータ値</param>
        /// <param name="type">パラメータ型</param>
        public void AddCommandParam( string name, Object value,
            DbType type )
        {
            this.AddCommandParam( name, value, type, ParameterDirection.Input );
        }

        /// <summary>
        /// クエリパラメータを追加する（入出力）
        /// </summary>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">パラメータ値</param>
        /// <param name="type">パラメータ型</param>
        public void AddCommandParam( string name, Object value,
            DbType type, ParameterDirection direction )
        {
            this.AddCommandParam( name, value, type, -1, direction );
        }

        /// <summary>
        /// クエリパラメータを追加する（入出力）
        /// </summary>
        /// <param name="name">パラメータ名</param>
        /// <param name="value">パラメータ値</param>
        /// <param name="type">パラメータ型</param>
        /// <param name="size">パラメータサイズ</param>
        /// <param name="direction">パラメータ入出力</param>
        public void AddCommandParam( string name, Object value,
            DbType type, int size, ParameterDirection direction )
        {
            DbParameter param = _cmd.CreateParameter( );
            param.ParameterName = name;
            // Values for which StringUtil.IsKara is true are sent as DBNull.
            if(StringUtil.IsKara( value ))
            {
                param.Value = DBNull.Value;
            }
            else
            {
                param.Value = value;
            }
            param.DbType = type;
            // Only a non-negative size is applied; the -1 passed by the shorter overloads leaves
            // the provider's default size in place.
            if(size >= 0)
            {
                param.Size = size;
            }
            param.Direction = direction;
            _cmd.Parameters.Add( param );
        }

        /// <summary>
        /// クエリパラメータを取得する
        /// </summary>
        /// <returns></returns>
        public DbParameterCollection GetCommandParams( )
        {
            return _cmd.Parameters;
        }

        /// <summary>
        /// 出力パラメータを取得する
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public object GetOutputParam( string name )
        {
            // Read this after the command has run, once the provider has filled in output values.
            return _cmd.Parameters[ name ].Value;
        }

        /// <summary>
        /// クエリパラメータをクリアする
        /// </summary>
        public void RemoveCommandParams( )
        {
            _cmd.Parameters.Clear( );
        }

        /// <summary>
        /// コネクションを取得する
        /// </summary>
        /// <returns></returns>
        public DbConnection GetConnection( )
        {
            return _con;
        }

        /// <summary>
        /// DataAdapterを作成する
        /// </summary>
        public DbDataAdapter CreateDataAdapter( )
        {
            // The adapter comes from the same provider factory, so it matches this connection's
            // provider; the caller still sets its commands.
            return _dataFactory.CreateDataAdapter( );
        }

        /// <summary>
        /// DataReaderから１行を取得する
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static Dictionary<String, Object> GetRecordData( DbDataReader reader )
        {
            Dictionary<String, Object> ret = new Dictionary<string, object>( );
            for(Int32 i = 0; i < reader.FieldCount; i++)
            {
                // Keys are column names: if two columns share a name, the later one overwrites the
                // earlier. DBNull values are kept as DBNull.Value.
                ret[ reader.GetName( i ) ] = reader[ i ];
            }
            return ret;
        }

        /// <summary>
        /// DataReaderから全行を取得する
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static List<Dictionary<String, Object>> GetReaderAll( DbDataReader reader )
        {
            List<Dictionary<String, Object>> ret = new List<Dictionary<String, Object>>( );
            // Reads to the end, so the reader is exhausted afterwards and every row is held in
            // memory.
            while(reader.Read( ))
            {
                ret.Add( GetRecordData( reader ) );
            }
            return ret;
        }

        /// <summary>
        /// DbCommandを作成する
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public DbCommand CreateCommand( String text )
        {
            return this.CreateCommand( text, CommandType.Text );
        }


        /// <summary>
        /// DbCommandを作成する
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public DbCommand CreateCommand( String text, CommandType type )
        {
            return CreateCommand( text, type, -1 );
        }


        /// <summary>
        /// DbCommandを作成する
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public DbCommand CreateCommand( String text, CommandType type, int timeout )
        {
            DbCommand cmd = _con.CreateCommand( );
            if(_tran != null)
            {
                // Every command joins the current transaction; many providers reject a command on
                // a connection with a pending transaction unless it is enlisted.
                cmd.Transaction = _tran;
            }

            cmd.CommandType = type;
            cmd.CommandText = text;
            // A timeout of 0 or less, including the -1 passed by the shorter overloads, becomes
            // 600 seconds, so 0, which ADO.NET reads as no limit, cannot be requested here.
            if(timeout > 0)
            {
                cmd.CommandTimeout = timeout;
            }
            else
            {
                cmd.CommandTimeout = 600; // 10分
            }
            return cmd;
        }
    }
}
