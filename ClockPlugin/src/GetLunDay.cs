using System;
using System.Globalization;

namespace ClockPlugin
{
    /// <summary>
    /// 农历日期, e.g. "农历五月二十五".
    /// </summary>
    class GetLunDay
    {
        private static readonly string[] numbers_ = { "", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };

        public string GetLunarCalendar(int year, int month, int day)
        {
            ChineseLunisolarCalendar calendar = new ChineseLunisolarCalendar();
            DateTime date = new DateTime(year, month, day);
            int lunar_year = calendar.GetYear(date);
            int lunar_month = calendar.GetMonth(date);
            int lunar_day = calendar.GetDayOfMonth(date);
            // GetMonth counts a leap month as a month of its own (1..13)
            int leap_month = calendar.GetLeapMonth(lunar_year);
            string leap = "";
            if (leap_month > 0 && lunar_month >= leap_month)
            {
                if (lunar_month == leap_month)
                {
                    leap = "闰";
                }
                lunar_month--;
            }
            string month_text = lunar_month == 1 ? "正" : Number(lunar_month);
            string day_text = lunar_day <= 10 ? "初" + numbers_[lunar_day] : Number(lunar_day);
            return "农历" + leap + month_text + "月" + day_text;
        }

        private static string Number(int n)
        {
            // 11 -> 十一, 20 -> 二十, 25 -> 二十五
            if (n <= 10)
            {
                return numbers_[n];
            }
            return (n >= 20 ? numbers_[n / 10] : "") + "十" + numbers_[n % 10];
        }
    }
}
