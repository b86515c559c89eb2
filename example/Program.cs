using System;
using System.IO;

namespace Renraro.Common.Example
{
    /// <summary>
    /// Shift_JISのCSVファイルを読み込み、TSVで標準出力に書き出すサンプル
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// エントリポイント
        /// </summary>
        /// <param name="args">CSVファイル名</param>
        public static void Main( String[] args )
        {
            Console.WriteLine( CommonUtil.GetCopyright( ) + " Version " + CommonUtil.GetVersion( ) );
            using(FileStream stream = File.OpenRead( args[ 0 ] ))
            {
                CSVReader reader = new CSVReader( stream );
                String[] row;
                // ReadLine returns null at end of stream, which ends the loop.
                while(( row = reader.ReadLine( ) ) != null)
                {
                    // A fresh TSV writer per row means no columns carry over from the previous
                    // line; passing false adds each value without quotes.
                    CSVWriter writer = new CSVWriter( Constant.FILE_TYPE_TSV );
                    foreach(String value in row)
                    {
                        writer.AddColumn( value, false );
                    }
                    Console.WriteLine( writer.GetLine( ) );
                }
            }
        }
    }
}
