/*
 * Builds a clock display area whose constructor fills in every default attribute the clock needs:
 * transition timings, analog and digital appearance, and the index of the machine's current UTC
 * offset in the main form's time-zone list. SetTimeZone turns an offset string into hour and
 * minute offsets, then shifts a DateTime by them and splits the result into separate fields.
 * ClockCommon maps a month number, or the week field set by TransformTime, to English or Chinese
 * names. The calls must run in order: GetTimeZone, then TransformTime, then the week helpers. If
 * GetTimeZone is skipped, the offsets stay zero and the fields hold plain UTC.
 */
using System;
using System.Windows.Forms;
using Zenrotro.Translation;
using Zenrotro;
using Zenrotro.Data;
using System.Drawing;

namespace ClockPlugin
{
    /// <summary>
    /// Node of type "Clock" whose settings live entirely in string-keyed attributes set through
    /// SetAttribute.
    /// </summary>
    class ClockNode : Area 
    {
        #region
        public override string Type { get { return "Clock"; } }
        #endregion

        #region
        public ClockNode()
        {
            // Display name comes from the translation table, so it follows the current UI
            // language.
            Name = LanguageManager.Instance.Tr("ClockPlugin", "Clock");

            //
            // Common
            //
            SetAttribute("clear_effects", 1);
            SetAttribute("clear_interval", 5);
            SetAttribute("disp_effects", 2);
            SetAttribute("disp_interval", 5);
            SetAttribute("hold_interval", 50);            

            //
            // Analog
            //
            SetAttribute("AnalogSwap", "false");
            SetAttribute("AnalogSpace", 10);
            SetAttribute("AnalogLunarinfo", "true");
            SetAttribute("AnalogDateInfo", "true");
            SetAttribute("AnalogWeekInfo", "true");
            SetAttribute("numberHourScaleFontSize", 5);
            SetAttribute("AnalogClockTopTextFontSize", 5);
            SetAttribute("AnalogClockLunarFontSize", 5);
            SetAttribute("AnalogClockDateFontSize", 5);
            SetAttribute("AnalogClockWeekFontSize", 5);
            SetAttribute("numberHourScaleFont", "宋体");
            SetAttribute("AnalogClockTopTextFont", "宋体");
            SetAttribute("AnalogClockLunarFont", "宋体");
            SetAttribute("AnalogClockDateFont", "宋体");
            SetAttribute("AnalogClockWeekFont", "宋体");

            // Looked up once and reused for every analog and digital FontIndex attribute, so each
            // font starts on the same list entry as the default font name.
            int fontDefIndex = HAppConfig.GetDefaultFontIndex("宋体");
            SetAttribute("numberHourScaleFontIndex", fontDefIndex);
            SetAttribute("AnalogClockTopTextFontIndex", fontDefIndex);
            SetAttribute("AnalogClockDateFontIndex", fontDefIndex);
            SetAttribute("AnalogClockWeekFontIndex", fontDefIndex);
            SetAttribute("AnalogClockLunarFontIndex", fontDefIndex);
            SetAttribute("HourHandColor", Color.Red.ToArgb());
            SetAttribute("MinuteHandColor", Color.Green.ToArgb());
            SetAttribute("SecondHandColor", Color.Blue.ToArgb());
            SetAttribute("HouScaleColor", Color.Red.ToArgb());
            SetAttribute("MinuteScaleColor", Color.Green.ToArgb());
            SetAttribute("AnalogClockTopTextColor", Color.Blue.ToArgb());
            SetAttribute("AnalogLuanrColor", Color.Red.ToArgb());
            SetAttribute("AnalogDateColor", Color.Green.ToArgb());
            SetAttribute("AnalogWeekColor", Color.Blue.ToArgb());

            // A new clock starts as analog, with every analog and digital sub-style at its
            // en_default value.
            SetAttribute("ClockType", (int)emClockType.emAnalog);
            SetAttribute("Analoglunartype", (int)emAnalog.en_default);
            SetAttribute("AnalogDatetype", (int)emAnalog.en_default);
            SetAttribute("AnalogWeektype", (int)emAnalog.en_default);
            SetAttribute("HourScaletype", (int)emAnalog.en_default);
            SetAttribute("MinuteScaletype", (int)emAnalog.en_default);
            SetAttribute("AnalogToptext", "北京");

            //
            // digital
            //
            SetAttribute("DigitalToptext", "北京");
            SetAttribute("DigtalClockTopTextFont", "宋体");
            SetAttribute("DigtalClockTopTextFontSize", 5);
            SetAttribute("DigitalTopTextColor", Color.Red.ToArgb());
            SetAttribute("DigiClockDateFont", "宋体");
            SetAttribute("DigiClockDateFontSize", 5);
            SetAttribute("DigiClockDatetype", (int)emDigi.en_default);
            SetAttribute("DigiClockTimeFont", "宋体");
            SetAttribute("DigiClockTimeSize", 5);
            SetAttribute("DigiClockTimetype", (int)emDigi.en_default);
            SetAttribute("DigiClockWeekFont", "宋体");
            SetAttribute("DigiClockWeekSize", 5);
            SetAttribute("DigiClockWeektype", (int)emDigi.en_default);
            SetAttribute("DigiClockLunarFont", "宋体");
            SetAttribute("DigiClockLunarSize", 5);
            SetAttribute("DigiClocklunartype", (int)emDigi.en_default);

            SetAttribute("DigiClockDateColor", Color.Green.ToArgb());
            SetAttribute("DigiClockTimeColor", Color.Red.ToArgb());
            SetAttribute("DigiClockWeekColor", Color.Blue.ToArgb());
            SetAttribute("DigiClockLunarColor", Color.Yellow.ToArgb());

            SetAttribute("DigtalClockTopTextFontIndex", fontDefIndex);
            SetAttribute("DigiClockDateFontIndex", fontDefIndex);
            SetAttribute("DigiClockTimeFontIndex", fontDefIndex);
            SetAttribute("DigiClockWeekFontIndex", fontDefIndex);
            SetAttribute("DigiClockLunarFontIndex", fontDefIndex);
            SetAttribute("digiSwapcheck", "false");
            SetAttribute("MultiSinglecheck", "false");
            SetAttribute("digiDatecheck", "true");
            SetAttribute("digiTimeCheck", "true");
            SetAttribute("digiWeekCheck", "true");
            SetAttribute("digiLunarCheck", "true");
            SetAttribute("digiTopTextCheck", "true");
            SetAttribute("digiTimeStyle24or12", 0);
            SetAttribute("digitalSpace", 10);

            SetAttribute("pictureClockType", "picbutton1");

            DateTime t = DateTime.Now;
            // Only whole hours are kept; a fractional offset such as +05:30 yields "5", so the
            // minutes are lost here.
            string offset = TimeZone.CurrentTimeZone.GetUtcOffset(t).Hours.ToString();
            // Builds a prefix padded to two digits. For example, +8 gives "(UTC+08", 0 gives
            // "(UTC-00", -5 gives "(UTC-05", and -10 keeps "(UTC-10".
            if (int.Parse(offset) > 0)
            {
                if (offset.Length < 2)
                {
                    offset = "0" + offset;
                }
                offset = "(UTC+" + offset;
            }
            else
            {
                if (int.Parse(offset) == 0)
                {
                    offset = "-0" + offset;
                }
                else if (offset.Length < 3)
                {
                    // "-5" has length 2, so the digit after the sign is padded to "-05"; "-10" has
                    // length 3 and skips this branch.
                    offset = "-0" + offset.Substring(1, 1);
                }
                offset = "(UTC" + offset;
            }
            // Reads the static ClockMainForm.instance_, so it must be non-null before any
            // ClockNode is built, including inside Clone.
            int timeZone = ClockMainForm.instance_.GetTimeZoneIndex(offset);
            SetAttribute("timeZone", timeZone);
            // Stores the list entry text next to its index so both agree at creation time.
            SetAttribute("timeZoneItemStr", ClockMainForm.instance_.GetTimeZoneIndexString(timeZone));
            
        }

        public override Node Clone()
        {
            // The new node runs the full constructor, including the time-zone lookup, before
            // Copy(node) is applied to it.
            ClockNode node = new ClockNode();
            Copy(node);
            return node;
        }

        #endregion

        #region override
        public override int Duration()
        {
            // Fixed at 60 whatever the attributes hold.
            return 60;
        }

        public override void OnScreenSizeChanged(Size old_size, Size new_size)
        {
                // Only logs; no attribute is rescaled when the screen size changes.
                Console.WriteLine("Clock OnScreenSizeChanged ----------------------!");
        }

        #endregion
    }

    /// <summary>
    /// 与控制器同步时间的参数设定
    /// </summary>
    class SetTimeZone
    {
        public int timeZoneHour;
        /// <summary>
        /// Carries the same sign as timeZoneHour, so both offsets shift time in the same direction.
        /// </summary>
        public int timeZoneminute;    /** GMT差分 */
        public int hour;
        public int minute;
        public int seconed;
        public int week;
        public int day;
        public int month;
        public int year;

        /**
         * 构造函数
         * 
         */
        public SetTimeZone()
        {

        }

        /** 
         * 获取时间差
         */
        public void GetTimeZone(string timeStr)
        {
            // Expects a string with the sign at index 4 and the minutes at 8–9. For "(UTC+08:00",
            // the hour is "+08" = 8 and the minutes "+00" = 0; for "(UTC-03:30", the hour is -3
            // and the minutes -30. A shorter string makes Substring throw, and non-digits make
            // int.Parse throw.
            timeZoneHour = int.Parse(timeStr.Substring(4,3));
            timeZoneminute = int.Parse(timeStr.Substring(4,1) + timeStr.Substring(8,2));
        }

        public void TransformTime(DateTime datetime)
        {
            ////以Utc格式转化时间，再加上时间差的各数，时间才正确
            datetime = datetime.ToUniversalTime();
            // A local or unspecified time is first moved to UTC, then shifted by the parsed
            // offset. For example, UTC 23:30 with +08:00 becomes 07:30 the next day, and day,
            // month, year and week all follow that shifted date.
            datetime = datetime.AddHours(timeZoneHour);
            datetime = datetime.AddMinutes(timeZoneminute);
            hour = datetime.Hour;
            minute = datetime.Minute;
            seconed = datetime.Second;
            day = datetime.Day;
            month = datetime.Month;
            year = datetime.Year;
            // DayOfWeek converts to 0 for Sunday through 6 for Saturday, which matches the order
            // of the arrays in ClockCommon.
            week = Convert.ToInt32(datetime.DayOfWeek);
        }
    }

    class ClockCommon
    {
        #region 月份,星期相关函数

        /** 月份的初始化类型中英法文 */
        static public string monthstring(int type, int moth)
        {
            // Stays null when type is neither 0 nor 1.
            string words = null;

            /** 月份的类型，英文 */
            string[] engMonth = new string[] { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
            /** 月份类型，英文简写 */
            string[] EngMonth1 = new string[] { "Jan.", "Feb.", "Mar.", "Apr.", "May", "Jun.", "Jul.", "Aug", "Sep.", "Oct.", "Nov.", "Dec." };

            // Type 0 gives the full name and type 1 the short form; moth=3 with type=1 gives
            // "Mar.". A moth outside 1–12 throws IndexOutOfRangeException.
            if (type == 0)
            {
                words = engMonth[moth - 1];
            }
            else if (type == 1)
            {
                words = EngMonth1[moth - 1];
            }

            return words;
        }

        /** 获得当前的星期 */
        static public string Week(SetTimeZone timeZone)
        {
            /** 星期的初始化 中文 */
            string[] chineseWeek = new string[] { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };

            // The index must be 0–6, which TransformTime guarantees. A SetTimeZone never
            // transformed has week 0 and yields 星期日.
            string word = chineseWeek[timeZone.week];

            return word;
        }

        /** 获得当前的星期 */
        static public string EnWeek(SetTimeZone timeZone)
        {
            /**  星期的初始化 英语 */
            string[] engWeek = new string[] { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };

            // Uses the same 0-based Sunday-first index as Week, so the two names always describe
            // the same day.
            string word = engWeek[timeZone.week];

            return word;
        }

        /** 短句子类型的星期日期 */
        static public string JanEnWeek(SetTimeZone timeZone)
        {
            /** 星期初始化  英语 短句子 */
            string[] JanEngWeek = new string[] { "Sun.", "Mon.", "Tues.", "Wed.", "Thurs.", "Fri.", "Sat." };

            // Same index rule as Week; a week value outside 0–6 throws.
            string word = JanEngWeek[timeZone.week];

            return word;
        }

        #endregion
    }
}
