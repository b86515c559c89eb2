/*
 * Builds one separated text line from columns added in order. AddColumn stores each value with its
 * quoting choice as a CSValue. GetLine joins the values with the separator that Init chose from
 * the file type. Clear empties the list so the same writer can build the next line.
 */
using System;
using System.Collections;
using System.Text;

namespace Renraro.Common
{
    /// <summary>
    /// CSV/TSVを作成するクラス
    /// </summary>
    public class CSVWriter
    {
        /// <summary>
        /// 分割文字
        /// </summary>
        private char _split;

        /// <summary>
        /// 値リスト
        /// </summary>
        IList _values = new ArrayList( );

        /// <summary>
        /// ファイル種別
        /// </summary>
        private string _fileType;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CSVWriter( ) : this( Constant.FILE_TYPE_CSV ) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileType">ファイル種別</param>
        public CSVWriter( String fileType )
        {
            this._fileType = fileType;
            this.Init( );
        }

        /// <summary>
        /// 列を追加する
        /// </summary>
        /// <param name="value">値</param>
        public void AddColumn( string value )
        {
            this.AddColumn( value, true );
        }

        /// <summary>
        /// 列を追加する
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="quot">クォート使用時：true 不使用時：false</param>
        public void AddColumn( string value, Boolean quot )
        {
            // Values are stored raw; all cleaning happens later, in GetLine.
            CSValue c = new CSValue( );
            c.Value = value;
            c.Quot = quot;
            _values.Add( c );
        }

        /// <summary>
        /// 行を取得する
        /// </summary>
        /// <returns></returns>
        public string GetLine( )
        {
            StringBuilder line = new StringBuilder( );
            int i = 0;

            foreach(CSValue c in _values)
            {
                // The separator goes before every column except the first, so n columns give n-1
                // separators.
                if(i != 0)
                {
                    line.Append( _split );
                }

                if(c.Quot)
                {
                    line.Append( "\"" );
                }
                // Commas and the current separator become spaces, and double quotes and line
                // breaks are removed, so a field never needs escaping and the line never breaks.
                // For example, a quoted CSV value x,"y" comes out as "x y". Commas are replaced
                // even in TSV mode. Because CRLF is removed before LF, a lone CR is kept.
                line.Append(
                    StringUtil.KaraTo( c.Value, "" ).
                    Replace( ",", " " ).
                    Replace( this._split.ToString( ), " " ).
                    Replace( "\"", "" ).
                    Replace( "\r\n", "" ).
                    Replace( "\n", "" ) );
                if(c.Quot)
                {
                    line.Append( "\"" );
                }

                i++;
            }
            return line.ToString( );
        }

        /// <summary>
        /// クリアする
        /// </summary>
        public void Clear( )
        {
            _values.Clear( );
        }

        /// <summary>
        /// CSVWriterをコピーする
        /// </summary>
        /// <returns></returns>
        public CSVWriter Copy( )
        {
            // The copy holds the same CSValue objects, not clones, but in its own list, so calling
            // Clear on one writer leaves the other unchanged.
            CSVWriter w = new CSVWriter( this._fileType );
            foreach(CSValue value in this._values)
            {
                w._values.Add( value );
            }
            return w;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init( )
        {
            if(_fileType == Constant.FILE_TYPE_TSV)
            {
                _split = '\t';
            }
            else
            {
                _split = ',';
            }
        }
    }
}
