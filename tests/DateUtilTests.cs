/*
 * Tests the string-based date helpers: the accepted input formats, what unparsable input returns,
 * spans between dates, range checks, weekday names and Julian days.
 */
using System;
using Xunit;

namespace Renraro.Common.Tests
{
    /// <summary>
    /// 日付ユーティリティのテスト
    /// </summary>
    public class DateUtilTests
    {
        /// <summary>
        /// 受け付ける入力フォーマットはすべて解析できる
        /// </summary>
        [Theory]
        [InlineData( "2024/01/05 13:04:05", "2024/01/05 13:04:05" )]
        [InlineData( "2024-01-05 13:04:05.12", "2024/01/05 13:04:05" )]
        [InlineData( "2024/01/05", "2024/01/05 00:00:00" )]
        [InlineData( "2024/1/5 13:4:5", "2024/01/05 13:04:05" )]
        [InlineData( "2024/1/5", "2024/01/05 00:00:00" )]
        public void FormatDateTime_ParsesEachFormat( String input, String expected )
        {
            // Every accepted form normalizes to zero-padded yyyy/MM/dd HH:mm:ss; fractional
            // seconds are dropped, and a date alone gets midnight.
            Assert.Equal( expected, DateUtil.FormatDateTime( input ) );
        }

        /// <summary>
        /// 解析できない文字列は空文字、DB用ではNULLになる
        /// </summary>
        [Fact]
        public void Format_Unparsable( )
        {
            Assert.Equal( "", DateUtil.FormatDate( "2024/13/45" ) );
            // The Db variants yield the SQL literal NULL for bad or empty input and a
            // single-quoted date otherwise.
            Assert.Equal( "NULL", DateUtil.FormatDbDate( "abc" ) );
            Assert.Equal( "NULL", DateUtil.FormatDbDateTime( "" ) );
            Assert.Equal( "'2024/01/05'", DateUtil.FormatDbDate( "2024/1/5" ) );
            Assert.False( DateUtil.IsDateString( "abc" ) );
            // Unlike the Format helpers, ParseDate throws FormatException instead of returning an
            // empty value.
            Assert.Throws<FormatException>( ( ) => DateUtil.ParseDate( "abc" ) );
        }

        /// <summary>
        /// 日数・週数・月数、日付でない値は0
        /// </summary>
        [Fact]
        public void Spans( )
        {
            // In the leap year the two-month range is 31 + 29 = 60 days, and it is 8 whole weeks,
            // since 60 / 7 is about 8.6.
            Assert.Equal( 60, DateUtil.GetDaySpan( "2024/01/01", "2024/03/01" ) );
            Assert.Equal( 8, DateUtil.GetWeekSpan( "2024/01/01", "2024/03/01" ) );
            Assert.Equal( 2, DateUtil.GetMonthSpan( "2024/01/01", "2024/03/01" ) );
            // The month span stays 2 in a non-leap year, so it counts calendar months rather than
            // days.
            Assert.Equal( 2, DateUtil.GetMonthSpan( "2023/01/01", "2023/03/01" ) );
            Assert.Equal( 0, DateUtil.GetDaySpan( "abc", "2024/03/01" ) );
            Assert.Equal( 0, DateUtil.GetDaySpan( "2024/01/01", "" ) );
        }

        /// <summary>
        /// 開始が終了より後ならfalse、空や日付でない値はtrue
        /// </summary>
        [Fact]
        public void CheckRange( )
        {
            Assert.True( DateUtil.CheckRange( "2024/01/01", "2024/01/02" ) );
            Assert.False( DateUtil.CheckRange( "2024/01/02", "2024/01/01" ) );
            // An empty or unparsable bound on either side is accepted rather than rejected.
            Assert.True( DateUtil.CheckRange( "", "2024/01/01" ) );
            Assert.True( DateUtil.CheckRange( "2024/01/02", "abc" ) );
        }

        /// <summary>
        /// 曜日とユリウス日
        /// </summary>
        [Fact]
        public void FormatYoubiAndJulianDay( )
        {
            Assert.Equal( "日", DateUtil.FormatYoubi( new DateTime( 2024, 1, 7 ) ) );
            Assert.Equal( "土", DateUtil.FormatYoubi( new DateTime( 2024, 1, 13 ) ) );
            // Noon at the J2000 epoch is Julian day 2451545.0.
            Assert.Equal( 2451545.0, DateUtil.ToJulianDay( "2000/01/01 12:00:00" ) );
        }
    }
}
