/*
 * Formats, parses, validates and compares dates held as strings or DateTime values. Formatting
 * always goes through FormatDate(DateTime, format) with the shared ja-JP Gregorian culture from
 * Constant. Most parsing goes through ParseDate(string, format), which uses ParseExact under the
 * invariant culture. The string-to-string helpers chain the two and turn empty or unparsable input
 * into an empty string. Span and range checks validate with IsDateString first and then parse with
 * the multi-format ParseDate. The DB helpers return SQL literal text: a quoted value or the bare
 * word NULL.
 */
using System;
using System.Data;
using System.Globalization;

namespace Renraro.Common
{
    /// <summary>
    /// 日付ユーティリティ
    /// </summary>
    public static class DateUtil
    {

        /// <summary>
        /// 1日あたりのTicks
        /// </summary>
        private const long DayOfTicks = TimeSpan.TicksPerDay;
        /// <summary>
        /// 最初の日(チックス->ユリウス日変換時に使用する)
        /// </summary>
        private const double FirstDayOfJulianDay = 1721425.5;

        #region 日付変換
        /// <summary>
        /// 現在の日付を返す
        /// </summary>
        /// <returns></returns>
        public static string GetSystemDateString( )
        {
            return DateUtil.GetSystemDateString( "yyyy/MM/dd" );
        }

        /// <summary>
        /// 現在の日時を返す
        /// </summary>
        /// <returns></returns>
        public static string GetSystemDateTimeString( )
        {
            return DateUtil.GetSystemDateString( "yyyy/MM/dd HH:mm:ss" );
        }

        /// <summary>
        /// 指定した形式で現在の日付を返す
        /// </summary>
        /// <param name="format">日付フォーマット</param>
        /// <returns></returns>
        public static string GetSystemDateString( string format )
        {
            return DateUtil.FormatDate( DateTime.Now, format );
        }


        /// <summary>
        /// 日付文字列を表示用フォーマットに変換する
        /// </summary>
        /// <param name="dt">DateTime</param>
        /// <returns></returns>
        public static string FormatDate( DateTime dt )
        {
            return DateUtil.FormatDate( dt, Constant.APP_DATE_FORMAT );
        }

        /// <summary>
        /// 日付文字列を表示用フォーマットに変換する
        /// </summary>
        /// <param name="dt"DateTime></param>
        /// <param name="format">日付フォーマット</param>
        /// <returns></returns>
        public static string FormatDate( DateTime dt, string format )
        {
            // Constant.DATE_TIME_CULTURE_INFO is ja-JP with a Gregorian calendar, so
            // culture-dependent parts of the format follow ja-JP while years stay Gregorian.
            return dt.ToString( format, Constant.DATE_TIME_CULTURE_INFO );
        }

        /// <summary>
        /// DB格納用日付文字列に変換する
        /// </summary>
        /// <param name="dateString">日付文字列</param>
        /// <returns></returns>
        public static String FormatDbDate( string dateString )
        {
            string s = DateUtil.FormatDate( dateString, Constant.DB_DATE_FORMAT );

            if(StringUtil.IsKara( s ) == true)
            {
                // The result is SQL literal text: an unquoted NULL for empty or unparsable input,
                // otherwise the formatted date inside single quotes.
                return "NULL";
            }
            return "'" + s + "'";
        }

        /// <summary>
        /// DB格納用日付文字列に変換する
        /// </summary>
        /// <param name="dt"DateTime></param>
        /// <returns></returns>
        public static String FormatDbDate( DateTime dt )
        {
            string s = DateUtil.FormatDate( dt, Constant.DB_DATE_FORMAT );
            // DB_DATE_FORMAT is a static field, not a constant, so changing it at run time changes
            // every later DB string.
            return "'" + s + "'";
        }

        /// <summary>
        /// 日付文字列を表示用フォーマットに変換する
        /// </summary>
        /// <param name="dateString">日付文字列</param>
        /// <returns></returns>
        public static string FormatDate( string dateString )
        {
            return DateUtil.FormatDate( dateString, "yyyy/MM/dd" );
        }

        /// <summary>
        /// 時間文字列を表示用フォーマットに変換する
        /// </summary>
        /// <param name="dateString">日付文字列</param>
        /// <returns></returns>
        public static string FormatTime( string dateString )
        {
            return DateUtil.FormatDate( dateString, "HH:mm:ss" );
        }

        /// <summary>
        /// 日付文字列を表示用フォーマットに変換する
        /// </summary>
        /// <param name="dateString">日付文字列</param>
        /// <returns></returns>
        public static string FormatDateTime( string dateString )
        {
            return DateUtil.FormatDate( dateString, "yyyy/MM/dd HH:mm:ss" );
        }

        /// <summary>
        /// DateTime型を日付文字列に変換する
        /// </summary>
        /// <param name="dt">日付</param>
        /// <returns></returns>
        public static string FormatDateTime( DateTime dt )
        {
            return DateUtil.FormatDate( dt, "yyyy/MM/dd HH:mm:ss" );
        }

        /// <summary>
        /// DB格納用の時間文字列に変換する
        /// </summary>
        /// <param name="dateString">日付文字列</param>
        /// <returns></returns>
        public static string FormatDbDateTime( string dateString )
        {
            // DB_DATETIME_FORMAT equals the app date-time format unless it is reassigned at run
            // time, since it is a static field.
            string s = DateUtil.FormatDate( dateString, Constant.DB_DATETIME_FORMAT );

            if(StringUtil.IsKara( s ) == true)
            {
                return "NULL";
            }
            return "'" + s + "'";
        }

        /// <summary>
        /// DB格納用の時間文字列に変換する
        /// </summary>
        /// <param name="dt"日付></param>
        /// <returns></returns>
        public static string FormatDbDateTime( DateTime dt )
        {
            string s = DateUtil.FormatDate( dt, Constant.DB_DATETIME_FORMAT );
            return "'" + s + "'";
        }


        /// <summary>
        /// 日付文字列を表示用フォーマットに変換する
        /// </summary>
        /// <param name="dateString">日付文字列</param>
        /// <param name="viewFormat">表示フォーマット</param>
        /// <returns></returns>
        public static string FormatDate( string dateString, string viewFormat )
        {
            if(StringUtil.IsKara( dateString ))
            {
                // Empty input returns an empty string before any parse is tried.
                return "";
            }
            try
            {
                DateTime dt = DateUtil.ParseDate( dateString );
                return DateUtil.FormatDate( dt, viewFormat );
            }
            catch(FormatException)
            {
                // Only FormatException is caught: input that none of ParseDate's formats accepts
                // gives an empty string.
                return "";
            }
        }

        /// <summary>
        /// 時刻文字列を表示用フォーマットに変換する
        /// </summary>
        /// <param name="dateString">時刻文字列</param>
        /// <param name="viewFormat">表示フォーマット</param>
        /// <returns></returns>
        public static string FormatTime( string dateString, string viewFormat )
        {
            // Time strings go through the same multi-format parse as dates, so the input must
            // match one of ParseDate's date or date-time formats.
            return DateUtil.FormatDate( dateString, viewFormat );
        }

        /// <summary>
        /// Like the two-argument overload, but it parses with exactly parseFormat; empty or
        /// unmatched input gives an empty string.
        /// </summary>
        public static string FormatDate( string dateString, string parseFormat, string viewFormat )
        {
            if(StringUtil.IsKara( dateString ))
            {
                return "";
            }
            try
            {
                DateTime dt = DateUtil.ParseDate( dateString, parseFormat );
                return DateUtil.FormatDate( dt, viewFormat );
            }
            catch(FormatException)
            {
                return "";
            }
        }

        /// <summary>
        /// 日付文字列を解析する
        /// </summary>
        /// <param name="dateString">日付</param>
        /// <returns></returns>
        public static bool IsDateString( string dateString )
        {
            // Accepts year/month/day with or without zero padding; a string that also carries a
            // time fails both checks.
            return IsDateString( dateString, Constant.APP_DATE_FORMAT_PARSE ) ||
                IsDateString( dateString, Constant.APP_DATE_FORMAT );
        }

        /// <summary>
        /// 日付時間文字列を解析する
        /// </summary>
        /// <param name="dateTimeString">日付</param>
        /// <returns></returns>
        public static bool IsDateTimeString( string dateTimeString )
        {
            // Only the padding-tolerant date-time form is tried, so a date without a time fails.
            return IsDateString( dateTimeString, Constant.APP_DATETIME_FORMAT_PARSE );
        }

        /// <summary>
        /// 日付文字列を解析する
        /// </summary>
        /// <param name="dateString">日付文字列</param>
        /// <param name="format">日付フォーマット</param>
        /// <returns></returns>
        public static bool IsDateString( string dateString, string format )
        {
            if(StringUtil.IsKara( dateString ))
            {
                // Empty input counts as valid, so callers that need a value must test for
                // emptiness themselves, as GetDaySpan and CheckRange do.
                return true;
            }

            try
            {
                DateUtil.ParseDate( dateString, format );
                return true;
            }
            catch(FormatException)
            {
                return false;
            }
        }
        #endregion

        #region 日付文字列パース

        /// <summary>
        /// 日付文字列を解析して日付を作成する
        /// </summary>
        /// <param name="dateString">日付文字列</param>
        /// <returns></returns>
        public static DateTime ParseDate( string dateString )
        {
            System.Collections.Generic.List<String> formatList =
                new System.Collections.Generic.List<string>( );
            // The format list is never empty, so the loop either breaks on a match or rethrows the
            // last format's FormatException; this starting value is never returned.
            DateTime parseDt = Constant.DATE_TIME_MIN_VALUE;

            // Formats are tried in this order and the first match wins. The strict DB date-time
            // forms come first, then the forms that allow single digits, then plain dates.
            formatList.Add( Constant.DB_DATETIME_FORMAT );
            formatList.Add( Constant.DB_DATETIME_FORMAT2 );
            formatList.Add( Constant.DB_DATE_FORMAT );
            formatList.Add( Constant.APP_DATETIME_FORMAT_PARSE );
            formatList.Add( Constant.APP_DATE_FORMAT_PARSE );
            formatList.Add( Constant.APP_DATE_FORMAT );

            int i = 0;

            foreach(string format in formatList)
            {
                try
                {
                    parseDt = DateUtil.ParseDate( dateString, format );
                    break;
                }
                catch(FormatException e)
                {
                    // Only the failure of the last format propagates; earlier failures just move
                    // on to the next format.
                    if(i == formatList.Count - 1)
                    {
                        throw e;
                    }
                }
                i++;
            }

            return parseDt;
        }

        /// <summary>
        /// 日付文字列を解析して日付を作成する
        /// </summary>
        /// <param name="dateString">日付文字列</param>
        /// <param name="format">日付フォーマット</param>
        /// <returns></returns>
        public static DateTime ParseDate( string dateString, string format )
        {
            // ParseExact with DateTimeStyles.None rejects leading or trailing spaces and any text
            // beyond the format.
            return DateTime.ParseExact( dateString, format,
                CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None );
        }
        #endregion

        #region Datareader用

        /// <summary>
        /// DataReaderの日付項目からNullを返さないDateTimeを返す
        /// DBの値がNullの場合は最小日付を返す
        /// </summary>
        /// <param name="reader">reader</param>
        /// <param name="field">field</param>
        /// <returns></returns>
        public static DateTime GetDateTime( IDataReader reader, String field )
        {
            Int32 idx = reader.GetOrdinal( field );
            // A NULL column gives Constant.DATE_TIME_MIN_VALUE instead of throwing, so that value
            // stands for a missing date. An unknown field name makes GetOrdinal throw.
            if(reader.IsDBNull( idx ))
            {
                return Constant.DATE_TIME_MIN_VALUE;
            }
            else
            {
                return reader.GetDateTime( idx );
            }
        }
        #endregion

        #region 日付の差
        /// <summary>
        /// 月初日を返す
        /// </summary>
        /// <returns></returns>
        public static string GetMonthFirstDay( )
        {
            // The day part of the format is the literal 01, which gives the first of the current
            // month as text. The string overload then parses it back and reformats it as
            // yyyy/MM/dd.
            return DateUtil.FormatDate( DateUtil.FormatDate( DateTime.Now, "yyyy/MM/01" ) );
        }

        /// <summary>
        /// 月末日を返す
        /// </summary>
        /// <returns></returns>
        public static string GetMonthLastDay( )
        {
            // Takes the first of next month and steps back one day, which gives the last day
            // whatever the month's length. DateTime.Parse here uses the current culture.
            DateTime firstDay = DateTime.Parse(
                DateUtil.FormatDate( DateTime.Now.AddMonths( 1 ), "yyyy/MM/01" ) );
            return DateUtil.FormatDate( firstDay.AddDays( -1 ) );
        }
        /// <summary>
        /// 日付文字列間の月数を返す
        /// </summary>
        /// <param name="fromDate">始め</param>
        /// <param name="toDate">終わり</param>
        /// <returns></returns>
        public static int GetMonthSpan( string fromDate, string toDate )
        {
            // GetDaySpan returns 0 for invalid or empty input as well as for equal dates, so past
            // this check both strings are known to parse.
            if(DateUtil.GetDaySpan( fromDate, toDate ) == 0)
            {
                return 0;
            }

            DateTime from = DateUtil.ParseDate( fromDate );
            DateTime to = DateUtil.ParseDate( toDate );
            // This is the raw month difference from the year and month fields, corrected below
            // when the day of the month has not yet been reached. For example, January 31 to
            // February 28 of a leap year gives 1, but adding one month lands on February 29, past
            // the end, so the result becomes 0.
            int months = ( to.Year - from.Year ) * 12 + to.Month - from.Month;
            if(months > 0 && from.AddMonths( months ) > to)
            {
                months--;
            }
            else if(months < 0 && from.AddMonths( months ) < to)
            {
                // The same correction, mirrored for a backward span, so the result truncates
                // toward zero in both directions.
                months++;
            }
            return months;
        }

        /// <summary>
        /// 日付文字列間の週数を返す
        /// </summary>
        /// <param name="fromDate">始め</param>
        /// <param name="toDate">終わり</param>
        /// <returns></returns>
        public static int GetWeekSpan( string fromDate, string toDate )
        {
            // Integer division truncates toward zero: 13 days give 1 week, and -13 days give -1.
            return DateUtil.GetDaySpan( fromDate, toDate ) / 7;
        }

        /// <summary>
        /// 日付文字列間の日数を返す
        /// </summary>
        /// <param name="fromDate">始め</param>
        /// <param name="toDate">終わり</param>
        /// <returns></returns>
        public static int GetDaySpan( string fromDate, string toDate )
        {
            // IsDateString lets empty strings through, so the emptiness checks below are still
            // needed before parsing; any invalid or empty input gives 0.
            if(!DateUtil.IsDateString( fromDate ))
            {
                return 0;
            }
            if(!DateUtil.IsDateString( toDate ))
            {
                return 0;
            }

            if(StringUtil.IsKara( fromDate ))
            {
                return 0;
            }
            if(StringUtil.IsKara( toDate ))
            {
                return 0;
            }

            DateTime from = DateUtil.ParseDate( fromDate );
            DateTime to = DateUtil.ParseDate( toDate );

            TimeSpan span = to - from;
            // TimeSpan.Days is the whole-day part and is negative when toDate is earlier, for
            // example -3.
            return span.Days;
        }

        /// <summary>
        /// 日付文字列範囲チェック
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public static bool CheckRange( string fromDate, string toDate )
        {
            // Invalid or empty bounds count as in range. The method returns false only when both
            // dates parse and fromDate is later than toDate; equal dates pass.
            if(!DateUtil.IsDateString( fromDate ))
            {
                return true;
            }
            if(!DateUtil.IsDateString( toDate ))
            {
                return true;
            }

            if(StringUtil.IsKara( fromDate ))
            {
                return true;
            }
            if(StringUtil.IsKara( toDate ))
            {
                return true;
            }

            if(DateUtil.ParseDate( fromDate ) > DateUtil.ParseDate( toDate ))
            {
                return false;
            }
            return true;
        }
        #endregion
        #region その他
        /// <summary>
        /// 日付文字列から曜日を返す
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static String FormatYoubi( DateTime dt )
        {
            String ret = "";
            // Maps the weekday to its one-character Japanese name; the default branch leaves an
            // empty string.
            switch(dt.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    ret = "日";
                    break;
                case DayOfWeek.Monday:
                    ret = "月";
                    break;
                case DayOfWeek.Tuesday:
                    ret = "火";
                    break;
                case DayOfWeek.Wednesday:
                    ret = "水";
                    break;
                case DayOfWeek.Thursday:
                    ret = "木";
                    break;
                case DayOfWeek.Friday:
                    ret = "金";
                    break;
                case DayOfWeek.Saturday:
                    ret = "土";
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// ユリウス日に変換する
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static double ToJulianDay( string dateTime )
        {
            // The string is parsed with the multi-format ParseDate, so an unparsable string throws
            // FormatException. The DateTime overload adds FirstDayOfJulianDay days' worth of ticks
            // to the tick count and divides by the ticks per day. Tick 0 therefore gives
            // 1721425.5, each later day adds 1, and the time of day becomes the fraction, with
            // noon adding 0.5.
            return DateUtil.ToJulianDay( ParseDate( dateTime ) );
        }

        /// <summary>
        /// DateTimeからJulianDayのdoubleに変換する
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static double ToJulianDay( DateTime dateTime )
        {
            //時刻をticksに
            Int64 ticks = dateTime.Ticks;
            //ユリウス日に変換
            return ( ticks + FirstDayOfJulianDay * DayOfTicks ) / DayOfTicks;
        }

        /// <summary>
        /// 最大値の日付か
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static bool IsMaxDate( DateTime dateTime )
        {
            // DateTime.MaxValue.Date is midnight of the last representable day, so any time on
            // that day counts as the maximum.
            return dateTime >= DateTime.MaxValue.Date;
        }
        #endregion
    }
}
