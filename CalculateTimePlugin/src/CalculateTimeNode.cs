using System;
using System.Drawing;
using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Translation;

namespace CalculateTimePlugin
{
    class CalculateTimeNode : Area
    {
        //数据节点,继承自Area
        public override string Type //类型
        {
            // Same value as CalculateTimePlugin.Type.
            get { return "Time"; }
        }

        /// <summary>
        /// Left empty, so the area is not resized when the screen size changes.
        /// </summary>
        public override void OnScreenSizeChanged(Size old_size, Size new_size) //窗口大小改变时
        {
        }

        public CalculateTimeNode() //构造函数
        {
            //名称
            this.Name = LanguageManager.Instance.Tr("CalculateTimePlugin", "Time");
            //参数
            SetAttribute("sapce", 0);
            SetAttribute("displaySymbel", false);

            // One font index is looked up once and shared by all three text groups.
            int fontindex = HAppConfig.GetDefaultFontIndex("宋体");
            //固定字符
            SetAttribute("fixedText", LanguageManager.Instance.Tr("CalculateTimePlugin", "toptext")); //显示文本
            SetAttribute("fixedTextFont", "宋体");
            SetAttribute("fixedTextFontIndex", fontindex);
            SetAttribute("fixedTextSize", 11);
            SetAttribute("fixedTextBold", 0);
            SetAttribute("fixedTextItalic", 0);
            SetAttribute("fixedTextUnline", 0);
            SetAttribute("fixedTextColor", Color.Blue.ToArgb());
            //时间文本
            SetAttribute("timeTextFont", "宋体");
            SetAttribute("timeTextFontIndex", fontindex);
            SetAttribute("timeTextSize", 11);
            SetAttribute("timeTextBold", 0);
            SetAttribute("timeTextItalic", 0);
            SetAttribute("timeTextUnline", 0);
            SetAttribute("timeTextColor", Color.Green.ToArgb());
            //时间字体
            SetAttribute("timeFont", "宋体");
            SetAttribute("timeFontIndex", fontindex);
            SetAttribute("timeSize", 11);
            SetAttribute("timeBold", 0);
            SetAttribute("timeItalic", 0);
            SetAttribute("timeUnline", 0);
            SetAttribute("timeColor", Color.Red.ToArgb());

            // By default all four units are shown, with 1 meaning shown.
            SetAttribute("CountStyle", 0);
            SetAttribute("daychecked", 1);
            SetAttribute("hourchecked", 1);
            SetAttribute("minchecked", 1);
            SetAttribute("secchecked", 1);

            // AddFile replaces this with a value chosen from the interface language.
            SetAttribute("timestringIndex", 0);

            //时间日期
            DateTime dt = DateTime.Now;
            // The parts are not zero-padded, so a time of 9:05:03 is stored as 9:5:3.
            string tempstr = dt.Year.ToString() + "/" + dt.Month.ToString() + "/" + dt.Day.ToString();
            tempstr       += " " + dt.Hour.ToString() + ":" + dt.Minute.ToString() + ":" + dt.Second.ToString();
            SetAttribute("ObjTime", tempstr);  //倒计时时间点
        }
        public override Node Clone() //克隆节点
        {
            // A new node is built first so the clone has this concrete type, including fresh
            // constructor defaults, before base.Copy works on it.
            CalculateTimeNode n = new CalculateTimeNode();
            base.Copy(n);
            return n;
        }
        public override int Duration()
        {
            // A fixed value, whatever the attributes hold.
            return 60;
        }
    } 
}
