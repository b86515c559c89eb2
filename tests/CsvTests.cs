/*
 * Checks CSV, TSV and log-line parsing and CSV/TSV line building, feeding the readers from
 * in-memory Shift_JIS bytes so that decoding is exercised along with splitting.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace Renraro.Common.Tests
{
    /// <summary>
    /// CSV/TSV読み書きのテスト
    /// </summary>
    public class CsvTests
    {
        /// <summary>
        /// Shift_JISのバイト列からストリームを作成する
        /// </summary>
        private static Stream ShiftJis( String text )
        {
            return new MemoryStream( Encoding.GetEncoding( Constant.ENCODE_SHIFT_JIS ).GetBytes( text ) );
        }

        /// <summary>
        /// CSV: クォート内の区切り文字、空行、ストリームの終わり、Shift_JIS
        /// </summary>
        [Fact]
        public void CSVReader_ReadsShiftJisCsv( )
        {
            // A quoted comma stays in the field, the blank line yields an empty array, and end of
            // stream yields null.
            CSVReader reader = new CSVReader( ShiftJis( "1,\"山田, 太郎\",東京\r\n\r\n" ) );
            Assert.Equal( new[] { "1", "山田, 太郎", "東京" }, reader.ReadLine( ) );
            Assert.Empty( reader.ReadLine( ) );
            Assert.Null( reader.ReadLine( ) );
        }

        /// <summary>
        /// TSVはタブで分割し、MusiQuotでは二重引用符をそのまま残す
        /// </summary>
        [Fact]
        public void CSVReader_TsvAndMusiQuot( )
        {
            // With the TSV type only tabs split, so the comma stays and the quoted tab is kept
            // inside one field.
            CSVReader tsv = new CSVReader( ShiftJis( "a,b\t\"c\td\"" ), Encoding.GetEncoding( Constant.ENCODE_SHIFT_JIS ), Constant.FILE_TYPE_TSV );
            Assert.Equal( new[] { "a,b", "c\td" }, tsv.ReadLine( ) );

            CSVReader csv = new CSVReader( ShiftJis( "" ) );
            csv.MusiQuot = true;
            // MusiQuot makes quotes ordinary characters, so the comma inside them splits the text
            // and each part keeps its quote.
            Assert.Equal( new[] { "\"a", "b\"" }, csv.ReadLine( "\"a,b\"" ) );
        }

        /// <summary>
        /// ログ: 「"」と「[ ]」で囲んだ部分は分割しない
        /// </summary>
        [Fact]
        public void CSVReaderForLog_QuotesWithBracketsAndQuot( )
        {
            // Fields are separated by spaces, but bracketed and quoted runs stay whole and lose
            // their enclosing characters.
            CSVReaderForLog reader = new CSVReaderForLog( ShiftJis( "host - [13/Dec/2026:10:00:00 +0900] \"GET / HTTP/1.1\" 200" ), ' ' );
            Assert.Equal( new[] { "host", "-", "13/Dec/2026:10:00:00 +0900", "GET / HTTP/1.1", "200" }, reader.ReadLine( ) );
            Assert.Null( reader.ReadLine( ) );
        }

        /// <summary>
        /// カンマ・クォート・改行を除き、nullは空文字、クォートなしの列、コピー
        /// </summary>
        [Fact]
        public void CSVWriter_GetLineAndCopy( )
        {
            CSVWriter writer = new CSVWriter( );
            writer.AddColumn( "a,b\"c\r\nd\ne" );
            writer.AddColumn( null );
            writer.AddColumn( "1", false );
            // Trace: the comma becomes a space, and the quote and both line breaks are dropped,
            // giving a bcde; null becomes an empty quoted column, and false leaves 1 unquoted.
            Assert.Equal( "\"a bcde\",\"\",1", writer.GetLine( ) );

            // The copy is unaffected by Clear on the original, and an emptied writer gives an
            // empty line.
            CSVWriter copy = writer.Copy( );
            writer.Clear( );
            Assert.Equal( "", writer.GetLine( ) );
            Assert.Equal( "\"a bcde\",\"\",1", copy.GetLine( ) );

            CSVWriter tsv = new CSVWriter( Constant.FILE_TYPE_TSV );
            tsv.AddColumn( "x", false );
            tsv.AddColumn( "y", false );
            Assert.Equal( "x\ty", tsv.GetLine( ) );
        }
    }
}
