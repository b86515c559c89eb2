/*
 * Splits comma- or tab-separated text into string arrays, one physical line at a time. Every
 * constructor ends in Init, which picks the separator from the file type, so the type must be set
 * before Init runs. ReadLine() takes the next line from the wrapped StreamReader and passes it to
 * ReadLine(string), which does the splitting. MusiQuot switches off quote handling for every later
 * call.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Renraro.Common
{
    /// <summary>
    /// CSV/TSVを読み込むクラス
    /// </summary>
    public class CSVReader
    {
        /// <summary>
        /// リーダ
        /// </summary>
        private StreamReader _reader;

        /// <summary>
        /// 分割文字
        /// </summary>
        private char _split;

        /// <summary>
        /// ファイル種別
        /// </summary>
        private string _fileType;

        /// <summary>
        /// 二重引用符を除外
        /// </summary>
        public bool MusiQuot;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="stream">ストリーム</param>
        public CSVReader( Stream stream ) : this( stream, Encoding.GetEncoding( Constant.ENCODE_SHIFT_JIS ) ) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="stream">ストリーム</param>
        /// <param name="encoding">文字コード</param>
        public CSVReader( Stream stream, Encoding encoding ) : this( stream, encoding, Constant.FILE_TYPE_CSV ) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="stream">ストリーム</param>
        /// <param name="encoding">文字コード</param>
        /// <param name="fileType">ファイル種別(CSV/TSV)</param>
        public CSVReader( Stream stream, Encoding encoding, String fileType )
        {
            // The shorter stream constructors chain down to this one, so they default to Shift_JIS
            // and CSV.
            this._reader = new StreamReader( stream, encoding );
            this._fileType = fileType;
            this.Init( );
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="reader">リーダ</param>
        public CSVReader( StreamReader reader ) : this( reader, Constant.FILE_TYPE_CSV ) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="reader">リーダ</param>
        /// <param name="fileType">ファイル種別(CSV/TSV)</param>
        public CSVReader( StreamReader reader, String fileType )
        {
            this._reader = reader;
            this._fileType = fileType;
            this.Init( );
        }

        /// <summary>
        /// 1行を分割して配列を作成
        /// </summary>
        /// <returns>データ配列</returns>
        public string[] ReadLine( )
        {
            // At end of stream StreamReader.ReadLine gives null, and the overload hands that null
            // back, so callers loop until they get null.
            String line = _reader.ReadLine( );
            return this.ReadLine( line );
        }

        /// <summary>
        /// 1行を分割して配列を作成
        /// </summary>
        /// <param name="line">データ配列</param>
        /// <returns></returns>
        public string[] ReadLine( string line )
        {
            //nullならnullを返す
            if(line == null)
            {
                return null;
            }
            else if(line == "")
            {
                // An empty line yields zero fields, not one empty field.
                return new string[ 0 ];
            }

            char ch;
            bool quot = false;
            StringBuilder data = new StringBuilder( );
            ArrayList list = new ArrayList( );

            for(int i = 0; i < line.Length; i++)
            {
                ch = line[ i ];
                // A quote toggles the quoted state and is itself dropped, so a,"b,c",d gives a,
                // b,c and d. A doubled quote inside a field vanishes, so "x""y" becomes xy. With
                // MusiQuot set, quotes are kept as text and commas inside them split the field.
                if(!MusiQuot && ch == '"')
                {
                    quot = !quot;
                }
                else if(quot == false && ch == this._split)
                {
                    list.Add( data.ToString( ) );
                    data = new StringBuilder( );
                }
                else
                {
                    data.Append( ch );
                }
            }
            // The last field is added after the loop, so a trailing separator gives a final empty
            // field: "a," becomes ["a", ""]. A field cannot span lines, because only one line is
            // read per call.
            list.Add( data.ToString( ) );
            return (string[])list.ToArray( typeof( string ) );
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init( )
        {
            // Any file type other than the TSV constant, including null, falls back to a comma.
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
