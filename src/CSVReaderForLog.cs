/*
 * Splits log-style lines into fields on a separator the caller chooses, and treats text between
 * double quotes or square brackets as one field. Each instance wraps a reader and a separator. Its
 * ReadLine() feeds the next line into the static ReadLine(line, splitChar), which can also be
 * called directly on any string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Renraro.Common
{
    /// <summary>
    /// ログなどを読み込むクラス
    /// </summary>
    public class CSVReaderForLog
    {
        /// <summary>
        /// リーダー
        /// </summary>
        private StreamReader _reader;

        /// <summary>
        /// 分割文字
        /// </summary>
        private char _splitChar = ' ';
        /// <summary>
        /// クォート文字
        /// </summary>
        private List<char> _quoteChars = new List<char>( );

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="stream">ストリーム</param>
        /// <param name="splitChar">分割文字</param>
        public CSVReaderForLog( Stream stream, char splitChar )
        {
            // The stream is always decoded as Shift_JIS here; pass a StreamReader to choose
            // another encoding.
            _reader = new StreamReader( stream, Encoding.GetEncoding( Constant.ENCODE_SHIFT_JIS ) );
            _splitChar = splitChar;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="reader">リーダ</param>
        /// <param name="splitChar">分割文字</param>
        public CSVReaderForLog( StreamReader reader, char splitChar )
        {
            _reader = reader;
            _splitChar = splitChar;
        }

        /// <summary>
        /// 1行を分割して配列を作成
        /// </summary>
        /// <returns></returns>
        public string[] ReadLine( )
        {
            String line = _reader.ReadLine( );
            return CSVReaderForLog.ReadLine( line, _splitChar );
        }

        /// <summary>
        /// 1行を分割して配列を作成
        /// </summary>
        /// <param name="line">行</param>
        /// <param name="splitChar">分割文字</param>
        /// <returns></returns>
        public static string[] ReadLine( string line, char splitChar )
        {
            if(line == null)
            {
                // Null means the reader reached the end of the stream; an empty line gives an
                // empty array instead.
                return null;
            }
            else if(line == "")
            {
                return new string[ 0 ];
            }

            char ch;
            bool quot = false;
            StringBuilder data = new StringBuilder( );
            ArrayList list = new ArrayList( );

            for(int i = 0; i < line.Length; i++)
            {
                ch = line[ i ];
                // Opening and closing marks share one flag, and the marks themselves are dropped.
                // With a space separator, a [b c] "d e" splits into a, b c and d e. A bracket
                // inside quotes, or a quote inside brackets, flips the flag too.
                if(CheckQuotChar( ch ))
                {
                    quot = !quot;
                }
                else if(quot == false && ch == splitChar)
                {
                    // Separators are not merged: two spaces in a row produce an empty field
                    // between them.
                    list.Add( data.ToString( ) );
                    data = new StringBuilder( );
                }
                else
                {
                    data.Append( ch );
                }
            }
            list.Add( data.ToString( ) );
            return (string[])list.ToArray( typeof( string ) );
        }

        /// <summary>
        /// クォート文字かチェック
        /// </summary>
        /// <param name="ch">チェック文字</param>
        /// <returns></returns>
        private static bool CheckQuotChar( char ch )
        {
            switch(ch)
            {
                // Only these three characters count as quote marks.
                case '"':
                case '[':
                case ']':
                    return true;
            }
            return false;
        }
    }
}
