using System;
using System.Globalization;

namespace SmileBook
{
    /// <summary>
    /// 公历日期对应的农历月、日名称，取自框架的农历（ChineseLunisolarCalendar）。
    /// </summary>
    public class ChineseCalendarInfo
    {
        private static readonly ChineseLunisolarCalendar calendar = new ChineseLunisolarCalendar();
        private static readonly string[] monthNames = { "正", "二", "三", "四", "五", "六", "七", "八", "九", "十", "冬", "腊" };
        private static readonly string[] dayNames = { "初", "十", "廿" };
        private static readonly string[] digitNames = { "十", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        private string lunarMonthText;
        private string lunarDayText;

        public ChineseCalendarInfo(DateTime date)
        {
            int year = calendar.GetYear(date);
            int month = calendar.GetMonth(date);
            int day = calendar.GetDayOfMonth(date);
            // In a year with a leap month the calendar numbers the months 1..13: the leap month
            // takes the number after the month it repeats, and every later month is one higher.
            int leapMonth = calendar.GetLeapMonth(year);
            bool isLeap = leapMonth > 0 && month == leapMonth;
            if (leapMonth > 0 && month >= leapMonth)
            {
                month--;
            }
            lunarMonthText = (isLeap ? "闰" : "") + monthNames[month - 1];
            // 初十, 二十 and 三十 keep their own names; the rest are a tens prefix and a digit.
            if (day == 10)
                lunarDayText = "初十";
            else if (day == 20)
                lunarDayText = "二十";
            else if (day == 30)
                lunarDayText = "三十";
            else
                lunarDayText = dayNames[day / 10] + digitNames[day % 10];
        }

        /// <summary>
        /// 农历日，如“初一”、“十五”、“廿九”
        /// </summary>
        public string LunarDayText
        {
            get { return lunarDayText; }
        }

        /// <summary>
        /// 农历月，不带“月”字，如“正”、“冬”、“闰二”
        /// </summary>
        public string LunarMonthText
        {
            get { return lunarMonthText; }
        }
    }
}
