using System;
using System.Globalization;

namespace Renraro.Common
{
    /// <summary>
    /// 定数クラス
    /// </summary>
    public static class Constant
    {
        /// <summary>
        /// フラグ1
        /// </summary>
        public const String FLAG_ON = "1";
        /// <summary>
        /// フラグ0
        /// </summary>
        public const String FLAG_OFF = "0";

        /// <summary>
        /// アプリ用日付フォーマット
        /// </summary>
        public const string APP_DATE_FORMAT = "yyyy/MM/dd";
        /// <summary>
        /// With ParseExact, M and d accept one or two digits, so unpadded input parses.
        /// </summary>
        public const string APP_DATE_FORMAT_PARSE = "yyyy/M/d";
        public const string APP_DATE_FORMAT_PARSE2 = "yyyy-M-d";

        /// <summary>
        /// アプリ用日付入力フォーマット
        /// </summary>
        public const string APP_INPUT_DATE_FORMAT = "yyyy/MM/dd";

        /// <summary>
        /// DB用日付入力フォーマット
        /// </summary>
        public static String DB_DATE_FORMAT = "yyyy/MM/dd";

        /// <summary>
        /// アプリ用日付時間フォーマット
        /// </summary>
        public const string APP_DATETIME_FORMAT = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// Single-letter H, m and s accept unpadded time parts.
        /// </summary>
        public const string APP_DATETIME_FORMAT_PARSE = "yyyy/M/d H:m:s";

        /// <summary>
        /// DB用日付時間入力フォーマット
        /// </summary>
        public static String DB_DATETIME_FORMAT = APP_DATETIME_FORMAT;
        /// <summary>
        /// FFF omits trailing zero fractions and may be absent when parsing. These DB formats are
        /// static fields, not constants; reassigning them changes what DateUtil.ParseDate accepts
        /// and what FormatDbDate writes.
        /// </summary>
        public static String DB_DATETIME_FORMAT2 = "yyyy-MM-dd HH:mm:ss.FFF";

        /// <summary>
        /// ログファイル用日付時間フォーマット
        /// </summary>
        public static String LOG_DATETIME_FORMAT = "yyyyMMdd_HHmmssFFF";

        /// <summary>
        /// アプリ用時間入力フォーマット
        /// </summary>
        public const string APP_TIME_FORMAT = "HH:mm:ss";

        /// <summary>
        /// アプリ用年月入力フォーマット
        /// </summary>
        public const string APP_YEAR_MONTH_FORMAT = "yyyy/MM";

        /// <summary>
        /// アプリ用年入力フォーマット
        /// </summary>
        public const string APP_YEAR_FORMAT = "yyyy";

        /// <summary>
        /// 最小日時
        /// </summary>
        public readonly static DateTime DATE_TIME_MIN_VALUE = new DateTime( 1900, 1, 1 );

        /// <summary>
        /// 文字コード(Shift_JIS)
        /// </summary>
        public const String ENCODE_SHIFT_JIS = "Shift_JIS";
        /// <summary>
        /// 文字コード(EUC-JP)
        /// </summary>
        public const String ENCODE_EUC_JP = "EUC-JP";
        /// <summary>
        /// 文字コード(UTF-8)
        /// </summary>
        public const String ENCODE_UTF_8 = "UTF-8";
        /// <summary>
        /// 復帰文字
        /// </summary>
        public const String CHAR_RETURN = "\r\n";
        /// <summary>
        /// タブ文字
        /// </summary>
        public const String CHAR_TAB = "\t";
        /// <summary>
        /// クォート
        /// </summary>
        public const String CHAR_QUOT = "\"";

        /// <summary>
        /// 小数点データ
        /// </summary>
        public const String DECIMAL_SUFFIX = "m";

        /// <summary>
        /// Set once in the static constructor. DateUtil uses it only for formatting; parsing uses
        /// the invariant culture.
        /// </summary>
        public readonly static CultureInfo DATE_TIME_CULTURE_INFO;

        /// <summary>
        /// タグ置換正規表現
        /// </summary>
        public const String REGX_TAG = "<[^<>]*>";

        /// <summary>
        /// CSVファイル種別
        /// </summary>
        public const String FILE_TYPE_CSV = "CSV";

        /// <summary>
        /// TSVファイル種別
        /// </summary>
        public const String FILE_TYPE_TSV = "TSV";

        #region Private
        /// <summary>
        /// 日付フォーマット情報作成
        /// </summary>
        static Constant( )
        {
            // With useUserOverride false the user's regional settings are ignored, so output is
            // the same on every machine.
            CultureInfo c = new CultureInfo( "ja-JP", false );
            // The Gregorian calendar keeps yyyy a Western year rather than an era year.
            c.DateTimeFormat.Calendar = new GregorianCalendar( );
            DATE_TIME_CULTURE_INFO = c;
        }
        #endregion
    }
}
