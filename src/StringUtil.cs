using System;

namespace Renraro.Common
{
    /// <summary>
    /// 文字列ユーティリティクラス
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// 値が空(null、DBNull、空文字)か
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>空の場合：true</returns>
        public static bool IsKara( Object value )
        {
            return value == null || value == DBNull.Value || value.ToString( ) == "";
        }

        /// <summary>
        /// 値が空の場合は既定値を返す
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="def">既定値</param>
        /// <returns></returns>
        public static String KaraTo( String value, String def )
        {
            if(StringUtil.IsKara( value ))
            {
                return def;
            }
            return value;
        }
    }
}
