/*
 * Integration tests for DbUtil against a live PostgreSQL server through the Npgsql provider, using
 * the connection string from COMMON_TEST_DB or a local default. They cover parameterized inserts,
 * reading rows and dates, commit and rollback, output parameters of a function, and a data adapter
 * from a copied DbUtil. Tests call Commit before a new DbUtil reads their data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Xunit;

namespace Renraro.Common.Tests
{
    /// <summary>
    /// データベースユーティリティのテスト(PostgreSQL、Npgsql)
    /// </summary>
    public class DbUtilTests
    {
        /// <summary>
        /// 接続文字列(環境変数COMMON_TEST_DB、既定はローカルのサーバ)
        /// </summary>
        private static readonly String Connection =
            Environment.GetEnvironmentVariable( "COMMON_TEST_DB" ) ?? "Host=localhost;Username=postgres;Password=postgres;Database=postgres";

        /// <summary>
        /// プロバイダ
        /// </summary>
        private const String Provider = "Npgsql";

        /// <summary>
        /// 作成・パラメータ付き登録・読み込み・コミット
        /// </summary>
        [Fact]
        public void InsertReadAndCommit( )
        {
            using(DbUtil db = new DbUtil( Connection, Provider ))
            {
                // Dropping first lets the test rerun after an earlier run left the table behind.
                db.ExecuteNonQuery( "DROP TABLE IF EXISTS dbutil_item" );
                db.ExecuteNonQuery( "CREATE TABLE dbutil_item ( id integer, name text, created timestamp )" );
                // The second row checks that an empty string and null are stored as NULL.
                foreach(Object[] row in new[] { new Object[] { 1, "りんご", new DateTime( 2024, 1, 5, 13, 4, 5 ) }, new Object[] { 2, "", null } })
                {
                    // InitCommand runs for each row before the three parameters are added, and
                    // each execution must report 1 affected row.
                    db.InitCommand( "INSERT INTO dbutil_item ( id, name, created ) VALUES ( @id, @name, @created )" );
                    db.AddCommandParam( "id", row[ 0 ], DbType.Int32 );
                    db.AddCommandParam( "name", row[ 1 ], DbType.String );
                    db.AddCommandParam( "created", row[ 2 ], DbType.DateTime );
                    Assert.Equal( 1, db.ExecuteNonQuery( ) );
                }

                List<Dictionary<String, Object>> rows;
                using(DbDataReader reader = db.ExecuteReader( "SELECT id, name FROM dbutil_item ORDER BY id" ))
                {
                    // GetReaderAll turns every row into a dictionary keyed by column name.
                    rows = DbUtil.GetReaderAll( reader );
                }
                Assert.Equal( 2, rows.Count );
                Assert.Equal( "りんご", rows[ 0 ][ "name" ] );
                Assert.Equal( DBNull.Value, rows[ 1 ][ "name" ] );

                using(DbDataReader reader = db.ExecuteReader( "SELECT created FROM dbutil_item ORDER BY id" ))
                {
                    reader.Read( );
                    Assert.Equal( new DateTime( 2024, 1, 5, 13, 4, 5 ), DateUtil.GetDateTime( reader, "created" ) );
                    reader.Read( );
                    // A NULL timestamp reads back as Constant.DATE_TIME_MIN_VALUE rather than
                    // throwing.
                    Assert.Equal( Constant.DATE_TIME_MIN_VALUE, DateUtil.GetDateTime( reader, "created" ) );
                }
                db.Commit( );
            }

            using(DbUtil db = new DbUtil( Connection, Provider ))
            {
                // count(*) is bigint in PostgreSQL, so the scalar is a long, hence 2L.
                Assert.Equal( 2L, db.ExecuteScalar( "SELECT count(*) FROM dbutil_item" ) );
                db.ExecuteNonQuery( "DROP TABLE dbutil_item" );
                db.Commit( );
            }
        }

        /// <summary>
        /// ロールバックで登録が取り消され、その後も同じコマンドが使え、リーダが開いたままでも解放で接続が閉じる
        /// </summary>
        [Fact]
        public void RollbackUndoesInsert( )
        {
            DbConnection con;
            using(DbUtil db = new DbUtil( Connection, Provider ))
            {
                // The temp table is created in the first committed transaction, so the later
                // rollback does not remove it.
                db.ExecuteNonQuery( "CREATE TEMP TABLE dbutil_temp ( id integer )" );
                db.InitCommand( "INSERT INTO dbutil_temp ( id ) VALUES ( 1 )" );
                db.ExecuteNonQuery( );
                // Sequence: insert and commit (1 row), insert and roll back (still 1), then insert
                // again (2), showing that the command set up by InitCommand still works after a
                // rollback.
                db.Commit( );
                db.ExecuteNonQuery( );
                db.Rollback( );
                Assert.Equal( 1L, db.ExecuteScalar( "SELECT count(*) FROM dbutil_temp" ) );
                db.ExecuteNonQuery( );
                Assert.Equal( 2L, db.ExecuteScalar( "SELECT count(*) FROM dbutil_temp" ) );
                con = db.GetConnection( );
                // The reader is left open; disposing DbUtil must still close the connection
                // captured above.
                db.ExecuteReader( "SELECT id FROM dbutil_temp" );
            }
            Assert.Equal( ConnectionState.Closed, con.State );
        }

        /// <summary>
        /// ストアドファンクションの出力パラメータを取得する
        /// </summary>
        [Fact]
        public void OutputParam( )
        {
            using(DbUtil db = new DbUtil( Connection, Provider ))
            {
                // pg_temp keeps the function private to this session, so nothing needs dropping.
                db.ExecuteNonQuery( "CREATE FUNCTION pg_temp.dbutil_twice( x integer, OUT result integer ) AS 'SELECT x * 2' LANGUAGE sql" );
                db.InitCommand( "pg_temp.dbutil_twice", CommandType.StoredProcedure );
                db.AddCommandParam( "x", 21, DbType.Int32 );
                // The output parameter takes null as its value and is read back after execution:
                // 21 * 2 = 42.
                db.AddCommandParam( "result", null, DbType.Int32, ParameterDirection.Output );
                db.ExecuteNonQuery( );
                Assert.Equal( 42, db.GetOutputParam( "result" ) );
            }
        }

        /// <summary>
        /// コピーしたDbUtilのDataAdapterでDataTableを埋め、コピーを解放しても元は使える
        /// </summary>
        [Fact]
        public void CopyCreatesDataAdapter( )
        {
            using(DbUtil db = new DbUtil( Connection, Provider ))
            {
                DataTable table = new DataTable( );
                // The copy is built from an existing DbUtil and disposed before the original is
                // used again.
                using(DbUtil copy = new DbUtil( db ))
                {
                    DbDataAdapter adapter = copy.CreateDataAdapter( );
                    adapter.SelectCommand = copy.CreateCommand( "SELECT 1 AS one UNION ALL SELECT 2" );
                    adapter.Fill( table );
                }
                Assert.Equal( 2, table.Rows.Count );
                // SELECT 1 returns an int, unlike count(*), and shows the original still works.
                Assert.Equal( 1, db.ExecuteScalar( "SELECT 1" ) );
            }
        }
    }
}
