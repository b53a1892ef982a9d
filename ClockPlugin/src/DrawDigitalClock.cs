/*
 * Renders a digital clock into a bitmap sized to the parent frame's content area.
 * DrawDigitalClockFunction first reloads all settings from the node through InitDigitalClockValue,
 * which also precomputes the vertical positions for the stacked layout through GetTextInfoArea and
 * the Computations*Count methods. It then builds a SetTimeZone for the node's zone and converts
 * the current time. Depending on the single/multi flag, it either lays the visible items out left
 * to right in one centred row (SingleDisplay, sized by GetAllStringWidth) or stacks them, each
 * centred horizontally at its precomputed y (MultiDisplay). Every measurement goes through
 * GetStrSize, which draws on the shared ClockBitmap, so that bitmap must exist before any layout
 * or measuring happens.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace ClockPlugin
{
	/// <summary>
	/// 绘制数字时钟.
	/// </summary>
	class DrawDigitalClock
	{
		#region 属性
		/// <summary>
		/// Default canvas size, used until a parent Frame supplies ContentSize; a node whose parent
		/// carries no Frame keeps whatever size an earlier call set.
		/// </summary>
		private int width = 256;
		private int height = 256;
		/// <summary>
		/// 时间颜色.
		/// </summary>
		Color timeColor;
		/// <summary>
		/// 阴历颜色.
		/// </summary>
		Color lunarColor;
		/// <summary>
		/// 日期颜色.
		/// </summary>
		Color dateColor;
		/// <summary>
		/// 周颜色.
		/// </summary>
		Color weekColor;
		/// <summary>
		/// 顶部文字颜色.
		/// </summary>
		Color topTextColor;
		/// <summary>
		/// 日期类型.
		/// </summary>
		int datetype;
		/// <summary>
		/// 时间类型.
		/// </summary>
		int timetype;
		/// <summary>
		/// 周类型.
		/// </summary>
		int weektype;
		/// <summary>
		/// 阴历类型.
		/// </summary>
		int lunartype;
		/// <summary>
		/// 阴历是否显示.
		/// </summary>
		string lunarSymbel;
		/// <summary>
		/// 日期是否显示.
		/// </summary>
		string dateSymbel;
		/// <summary>
		/// 周是否显示.
		/// </summary>
		string weekSymbel;
		/// <summary>
		/// 时间是否显示.
		/// </summary>
		string timeSymbel;
		/// <summary>
		/// 顶部文字是否显示.
		/// </summary>
		string topTextSymbel;
		/// <summary>
		/// 顶部文字显示的区域.
		/// </summary>
		int toptextArea;
		/// <summary>
		/// 阴历显示的区域.
		/// </summary>
		int lunarArea;
		/// <summary>
		/// 日期显示的区域.
		/// </summary>
		int dateArea;
		/// <summary>
		/// 周显示的区域.
		/// </summary>
		int weekArea;
		/// <summary>
		/// 时间显示的区域.
		/// </summary>
		int timeArea;
		/// <summary>
		/// 顶部文字字体.
		/// </summary>
		string toptextFontName;
		/// <summary>
		/// 阴历字体.
		/// </summary>
		string lunarFontName;
		/// <summary>
		/// 日期字体.
		/// </summary>
		string dateFontName;
		/// <summary>
		/// 周字体.
		/// </summary>
		string weekFontName;
		/// <summary>
		/// 时间字体.
		/// </summary>
		string timeFontName;
		/// <summary>
		/// 顶部文字字体大小.
		/// </summary>
		int toptextFontSize;
		/// <summary>
		/// 阴历字体大小.
		/// </summary>
		int lunarFontSize;
		/// <summary>
		/// 日期字体大小.
		/// </summary>
		int dateFontSize;
		/// <summary>
		/// 周字体大小.
		/// </summary>
		int weekFontSize;
		/// <summary>
		/// 时间字体大小.
		/// </summary>
		int timeFontSize;
		/// <summary>
		/// 文字间间隔.
		/// </summary>
		int space;
		/// <summary>
		/// 顶部文字的内容.
		/// </summary>
		string toptext;
		/// <summary>
		/// 交换日期和周的次序.
		/// </summary>
		string swapArea;
		/// <summary>
		/// 单行或多行.
		/// </summary>
		string MultiSingle;
		/// <summary>
		/// Shared drawing and measuring surface. It is disposed and recreated on every
		/// InitDigitalClockValue call, so a bitmap returned by an earlier draw is disposed by the
		/// next one.
		/// </summary>
		Bitmap ClockBitmap;
		/// <summary>
		/// One format object reused for every DrawString call in both layouts.
		/// </summary>
		StringFormat drawFormat;
		/// <summary>
		/// Supplies year, month, day, hour, minute and seconed for every date, week, time and lunar
		/// string. It is replaced on each DrawDigitalClockFunction call, and the string helpers
		/// read it, so they only work after that call has set it.
		/// </summary>
		SetTimeZone timeZone;
		#endregion
		#region 表示是12小时制或24小时制
		/// <summary>
		/// True when the node's digiTimeStyle24or12 attribute is nonzero; GetTimeString then
		/// converts hours to the AM/PM form.
		/// </summary>
		private bool t24HOr12HSymbol_;
		#endregion
		public DrawDigitalClock()
		{
			drawFormat = new StringFormat(StringFormatFlags.DisplayFormatControl);
		}
		#region 初始化字体数据
		/// <summary>
		/// 初始化字体数据.
		/// </summary>
		public void InitDigitalClockValue(Zenrotro.Data.Node node)
		{
			// Without a tree parent there is no frame to size from, so the method returns and all
			// settings from the previous call stay in place.
			if (node == null || node.tree_node_ == null ||node.tree_node_.Parent==null)
				return;
			// When the parent's Tag is not a Frame, width and height keep their previous values,
			// which are 256 on the first call.
			Zenrotro.Data.Frame frame = node.tree_node_.Parent.Tag as Zenrotro.Data.Frame;
			if (frame != null) {
				width = frame.ContentSize.Width;
				height = frame.ContentSize.Height;
			}

			// The old bitmap is released before the new one is created, so repeated draws do not
			// pile up undisposed bitmaps.
			if (ClockBitmap!=null)
			{
				ClockBitmap.Dispose();
			}
			ClockBitmap = new Bitmap(width,height);
			// Colours are stored on the node as packed ARGB integers.
			timeColor = Color.FromArgb(node.GetAttribute2Int("DigiClockTimeColor"));
			lunarColor = Color.FromArgb(node.GetAttribute2Int("DigiClockLunarColor"));
			dateColor = Color.FromArgb(node.GetAttribute2Int("DigiClockDateColor"));
			weekColor = Color.FromArgb(node.GetAttribute2Int("DigiClockWeekColor"));
			topTextColor = Color.FromArgb(node.GetAttribute2Int("DigitalTopTextColor"));
			
			this.toptextFontName = node.GetAttribute2String("DigtalClockTopTextFont");
			this.lunarFontName = node.GetAttribute2String("DigiClockLunarFont");
			this.dateFontName = node.GetAttribute2String("DigiClockDateFont");
			this.weekFontName = node.GetAttribute2String("DigiClockWeekFont");
			this.timeFontName = node.GetAttribute2String("DigiClockTimeFont");
			
			// Stored font sizes are offset by 7 before use. For example, a stored 5 becomes size
			// 12 for both GetFont and GetStrSize, so layout and drawing use the same size.
			this.toptextFontSize = node.GetAttribute2Int("DigtalClockTopTextFontSize")+7;
			this.lunarFontSize = node.GetAttribute2Int("DigiClockLunarSize")+7;
			this.dateFontSize = node.GetAttribute2Int("DigiClockDateFontSize")+7;
			this.weekFontSize = node.GetAttribute2Int("DigiClockWeekSize")+7;
			this.timeFontSize = node.GetAttribute2Int("DigiClockTimeSize")+7;
			
			// Gap in pixels: horizontal between items in SingleDisplay and vertical between rows
			// in the Computations methods.
			this.space = node.GetAttribute2Int("digitalSpace");
			
			this.toptext = node.GetAttribute2String("DigitalToptext");
			// The display code and GetInfoCount treat an item as visible only when its flag equals
			// "true". Computations3Count and Computations4Count also test some flags, and
			// swapArea, against "false".
			this.lunarSymbel = node.GetAttribute2String("digiLunarCheck");
			this.dateSymbel = node.GetAttribute2String("digiDatecheck");
			this.weekSymbel = node.GetAttribute2String("digiWeekCheck");
			this.timeSymbel = node.GetAttribute2String("digiTimeCheck");
			this.topTextSymbel = node.GetAttribute2String("digiTopTextCheck");
			
			this.lunartype = node.GetAttribute2Int("DigiClocklunartype");
			this.datetype = node.GetAttribute2Int("DigiClockDatetype");
			this.weektype = node.GetAttribute2Int("DigiClockWeektype");
			this.timetype = node.GetAttribute2Int("DigiClockTimetype");
			// swapArea chooses the date/week order in the stacked layouts; SingleDisplay reads the
			// same digiSwapcheck attribute from the node itself.
			this.swapArea = node.GetAttribute2String("digiSwapcheck");
			this.MultiSingle = node.GetAttribute2String("MultiSinglecheck");
			// Zero keeps 24-hour output; any other value switches GetTimeString to AM/PM.
			if (node.GetAttribute2Int("digiTimeStyle24or12") == 0)
			{
				t24HOr12HSymbol_ = false;
			}
			else
			{
				t24HOr12HSymbol_ = true;
			}
			// Must run last. It needs every flag, font, size and space value loaded above, and the
			// new ClockBitmap for measuring.
			this.GetTextInfoArea();
		}
		#endregion
		#region 产生数字时钟Bitmap 并返回 用来播放.
		/// <summary>
		/// 产生数字时钟Bitmap 并返回 用来播放.
		/// </summary>
		public Bitmap DrawDigitalClockFunction(Zenrotro.Data.Node node
		                                       ,int FrameSymbel,int FrameHeight)
		{
			// A null node yields a null bitmap and leaves all state unchanged.
			if (node == null)
				return null;
			// Settings are reloaded on every draw, so attribute changes show up on the next frame.
			this.InitDigitalClockValue(node);
			// The shown values come from timeZone; now is only passed along to helpers that read
			// timeZone's fields instead.
			DateTime now = System.DateTime.Now;
			// Created before either layout runs, because every date, week, time and lunar string
			// reads its fields.
			timeZone = new SetTimeZone();
			timeZone.GetTimeZone(node.GetAttribute2String("timeZoneItemStr"));
			// After this call, the date, time and lunar date come from the converted time.
			timeZone.TransformTime(now);
			// This Graphics draws onto ClockBitmap itself, so the returned bitmap holds the
			// finished frame.
			Graphics g = Graphics.FromImage(ClockBitmap);
			g.SmoothingMode = SmoothingMode.HighQuality;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality;
			// The value "true" selects the single-row layout; any other value, including empty,
			// selects the stacked layout.
			if (MultiSingle == "true")
			{
				this.SingleDisplay(node,
				                   g, this.width, this.height, now);
			}
			else
			{
				this.MultiDisplay(g, this.width,
				                  now);
			}
			// Only the Graphics is disposed; ClockBitmap stays owned by this instance and is
			// returned as is.
			g.Dispose();
			return ClockBitmap;
		}
		#endregion
		#region 只显示单行时.  显示数字时钟.
		/// <summary>
		/// 只显示单行时.  显示数字时钟.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="now"></param>
		private void SingleDisplay(Zenrotro.Data.Node node_t, Graphics g, int width, int height,
		                           DateTime now)
		{
			// The row is centred as a whole. For example, with width 256, items 60 and 80 wide and
			// space 10, the total is 150, so drawing starts at 128 - 75 = 53. The second item
			// starts at 53 + 60 + 10 = 123.
			int curWidth = this.GetAllStringWidth();
			int t_x = width / 2 - curWidth / 2;
			// Becomes 1 once anything has been drawn, so space is inserted only between items and
			// never before the first.
			int temp = 0;
			if (this.topTextSymbel == "true")
			{
				// Each item is vertically centred on its own measured height: y = height/2 - h/2.
				float curs = this.GetStrSize(this.toptext, this.toptextFontName, this.toptextFontSize).Width;
				float curh = this.GetStrSize(this.toptext, this.toptextFontName, this.toptextFontSize).Height;
				g.DrawString(this.toptext,
				             this.GetFont(this.toptextFontName,
				                          this.toptextFontSize),
				             new SolidBrush(this.topTextColor),
				             t_x,
				             (height / 2) - curh / 2,
				             this.drawFormat);
				temp = 1;
				// The cast truncates each width. GetAllStringWidth truncates the same way, so the
				// sum and the advances agree.
				t_x += (int)curs;
			}
			// When swapped, the date comes before the weekday; otherwise the weekday comes first.
			// Both orders give the same total width, so the centring is unaffected.
			if (node_t.GetAttribute2String("digiSwapcheck") == "true")
			{
				if (this.dateSymbel == "true")
				{
					string curstr = this.GetDateString(datetype, now);
					float curwidth = this.GetStrSize(curstr, this.dateFontName,
					                                 this.dateFontSize).Width;
					float curheight = this.GetStrSize(curstr, this.dateFontName,
					                                  this.dateFontSize).Height;
					if (temp == 1)
					{
						t_x += this.space;
					}
					g.DrawString(curstr, this.GetFont(this.dateFontName,
					                                  this.dateFontSize),
					             new SolidBrush(this.dateColor),
					             t_x, height / 2 - curheight / 2, this.drawFormat);
					t_x += (int)curwidth;
					temp = 1;
				}
				if (weekSymbel == "true")
				{
					// weektype 1 selects ClockCommon.Week, 2 selects JanEnWeek, and any other
					// value keeps EnWeek. The same choice is repeated in MultiDisplay and
					// GetAllStringWidth.
					string curstr = ClockCommon.EnWeek(timeZone);
					if (this.weektype == 1)
					{
						curstr = ClockCommon.Week(timeZone);
					}
					else if (this.weektype == 2)
					{
						curstr = ClockCommon.JanEnWeek(timeZone);
					}
					float curwidth = this.GetStrSize(curstr, this.weekFontName,
					                                 this.weekFontSize).Width;
					float curheight = this.GetStrSize(curstr, this.weekFontName,
					                                  this.weekFontSize).Height;
					if (temp == 1)
					{
						t_x += this.space;
					}
					g.DrawString(curstr, this.GetFont(this.weekFontName,
					                                  this.weekFontSize),
					             new SolidBrush(this.weekColor),
					             t_x, (height / 2) - curheight / 2, drawFormat);
					t_x += (int)curwidth;
					temp = 1;
				}
			}
			else
			{
				if (this.weekSymbel == "true")
				{
					string curstr = ClockCommon.EnWeek(timeZone);
					if (this.weektype == 1)
					{
						curstr = ClockCommon.Week(timeZone);
					}
					else if (this.weektype == 2)
					{
						curstr = ClockCommon.JanEnWeek(timeZone);
					}
					float curwidth = this.GetStrSize(curstr, this.weekFontName,
					                                 this.weekFontSize).Width;
					float curheight = this.GetStrSize(curstr, this.weekFontName,
					                                  this.weekFontSize).Height;
					if (temp == 1)
					{
						t_x += this.space;
					}
					g.DrawString(curstr, this.GetFont(this.weekFontName,
					                                  this.weekFontSize),
					             new SolidBrush(this.weekColor),
					             t_x, height / 2 - curheight / 2, drawFormat);
					t_x += (int)curwidth;
					temp = 1;
				}
				if (this.dateSymbel == "true")
				{
					string curstr = this.GetDateString(datetype, now);
					float curwidth = this.GetStrSize(curstr, this.dateFontName,
					                                 this.dateFontSize).Width;
					float curheight = this.GetStrSize(curstr, this.dateFontName,
					                                  this.dateFontSize).Height;
					if (temp == 1)
					{
						t_x += this.space;
					}
					g.DrawString(curstr, this.GetFont(this.dateFontName,
					                                  this.dateFontSize),
					             new SolidBrush(this.dateColor),
					             t_x, height / 2 - curheight / 2, drawFormat);
					t_x += (int)curwidth;
					temp = 1;
				}
			}
			// The time always follows the date and weekday, and the lunar date comes last,
			// whatever swap says.
			if (this.timeSymbel == "true")
			{
				string curstr = this.GetTimeString(timetype, now);
				float curwidth = this.GetStrSize(curstr, this.timeFontName,
				                                 this.timeFontSize).Width;
				float curheight = this.GetStrSize(curstr, this.timeFontName,
				                                  this.timeFontSize).Height;
				if (temp == 1)
				{
					t_x += this.space;
				}
				g.DrawString(curstr, this.GetFont(this.timeFontName,
				                                  this.timeFontSize),
				             new SolidBrush(this.timeColor),
				             t_x, height / 2 - curheight / 2, drawFormat);
				t_x += (int)curwidth;
				temp = 1;
			}
			
			if (lunarSymbel == "true")
			{
				// The lunar text is derived from the converted year, month and day, not from the
				// local now.
				GetLunDay lunarday = new GetLunDay();
				string curstr = lunarday.GetLunarCalendar(timeZone.year, timeZone.month,
				                                          timeZone.day);
				float curwidth = this.GetStrSize(curstr, this.lunarFontName,
				                                 this.lunarFontSize).Width;
				float curheight = this.GetStrSize(curstr, this.lunarFontName,
				                                  this.lunarFontSize).Height;
				if (temp == 1)
				{
					t_x += this.space;
				}
				// As the last item, the lunar date needs no x advance afterwards.
				g.DrawString(curstr, this.GetFont(this.lunarFontName,
				                                  this.lunarFontSize),
				             new SolidBrush(this.lunarColor),
				             t_x, height / 2 - curheight / 2, drawFormat);
			}
		}
		#endregion
		#region 多行显示.
		/// <summary>
		/// 多行显示.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="width"></param>
		/// <param name="now"></param>
		private void MultiDisplay(Graphics g, int width, DateTime now)
		{
			// Each visible item is centred horizontally with x = width/2 - (int)w/2 and placed at
			// the y its area field got from GetTextInfoArea. For example, text 100 wide on a
			// 256-wide canvas starts at 78. Positions are absolute, so the drawing order does not
			// matter.
			if (topTextSymbel == "true")
			{
				float curw = this.GetStrSize(toptext, this.toptextFontName, toptextFontSize).Width;
				g.DrawString(toptext, this.GetFont(this.toptextFontName, this.toptextFontSize),
				             new SolidBrush(this.topTextColor), width / 2 - (int)curw / 2,
				             toptextArea, this.drawFormat);
			}
			if (this.dateSymbel == "true")
			{
				string curstr = GetDateString(datetype, now);
				float curw = this.GetStrSize(curstr, this.dateFontName, dateFontSize).Width;
				g.DrawString(curstr, this.GetFont(this.dateFontName, this.dateFontSize),
				             new SolidBrush(this.dateColor), width / 2 - (int)curw / 2,
				             dateArea, this.drawFormat);
			}
			if (weekSymbel == "true")
			{
				string curstr = ClockCommon.EnWeek(timeZone);
				if (this.weektype == 1)
				{
					curstr = ClockCommon.Week(timeZone);
				}
				else if (weektype == 2)
				{
					curstr = ClockCommon.JanEnWeek(timeZone);
				}
				float curw = this.GetStrSize(curstr, this.weekFontName, weekFontSize).Width;
				g.DrawString(curstr, this.GetFont(this.weekFontName, this.weekFontSize),
				             new SolidBrush(this.weekColor), width / 2 - (int)curw / 2,
				             weekArea, this.drawFormat);
			}
			if (timeSymbel == "true")
			{
				string curstr = GetTimeString(timetype, now);
				float curw = GetStrSize(curstr, this.timeFontName, this.timeFontSize).Width;
				g.DrawString(curstr, this.GetFont(this.timeFontName, this.timeFontSize),
				             new SolidBrush(this.timeColor), width / 2 - (int)curw / 2,
				             this.timeArea, this.drawFormat);
			}
			if (lunarSymbel == "true")
			{
				GetLunDay lunarday = new GetLunDay();
				string curstr = lunarday.GetLunarCalendar(timeZone.year,
				                                          timeZone.month,
				                                          timeZone.day);
				float curw = GetStrSize(curstr, this.lunarFontName, this.lunarFontSize).Width;
				g.DrawString(curstr, this.GetFont(this.lunarFontName, this.lunarFontSize),
				             new SolidBrush(this.lunarColor), width / 2 - (int)curw / 2,
				             this.lunarArea, this.drawFormat);
			}
		}
		#endregion
		#region 获取字体
		/// <summary>
		/// 获取字体.
		/// </summary>
		/// <param name="fontName"></param>
		/// <param name="fontSize"></param>
		/// <returns></returns>
		private Font GetFont(string fontName, int fontSize)
		{
			// If building the font throws, a fixed fallback family of the same size is used, so
			// drawing continues.
			try
			{
				return new Font(fontName, fontSize);
			}
			catch (Exception)
			{
				return new Font("微软雅黑", fontSize);
			}
		}
		#endregion
		#region 计算指定情况下所有字符串的总长度.
		/// <summary>
		/// 计算指定情况下所有字符串的总长度.
		/// </summary>
		/// <returns></returns>
		private int GetAllStringWidth()
		{
			// Mirrors the measuring in SingleDisplay: the widths of all visible items plus one
			// space per gap.
			int wid = 0;
			// Only passed to the string helpers, which read the converted timeZone fields.
			DateTime now = System.DateTime.Now;
			int temp = 0;
			if (this.topTextSymbel == "true")
			{
				float curwidth = this.GetStrSize(this.toptext, this.toptextFontName,
				                                 this.toptextFontSize).Width;
				wid += (int)curwidth;
				temp++;
			}
			if (dateSymbel == "true")
			{
				string curstr = GetDateString(datetype, now);
				float curwidth = this.GetStrSize(curstr, this.dateFontName, this.dateFontSize).Width;
				wid += (int)curwidth;
				temp++;
			}
			if (weekSymbel == "true")
			{
				// The weekday text SingleDisplay draws: EnWeek unless weektype is 1 or 2.
				string curstr = ClockCommon.EnWeek(timeZone);
				if (this.weektype == 1)
				{
					curstr = ClockCommon.Week(timeZone);
				}
				else if (this.weektype == 2)
				{
					curstr = ClockCommon.JanEnWeek(timeZone);
				}
				float curwidth =
					this.GetStrSize(curstr, this.weekFontName, this.weekFontSize).Width;
				wid += (int)curwidth;
				temp++;
			}
			if (timeSymbel == "true")
			{
				string curstr = GetTimeString(timetype, now);
				float curwidth =
					this.GetStrSize(curstr, this.timeFontName, this.timeFontSize).Width;
				wid += (int)curwidth;
				temp++;
			}
			if (lunarSymbel == "true")
			{
				GetLunDay lunarday = new GetLunDay();
				string curstr = lunarday.GetLunarCalendar
					(timeZone.year, timeZone.month, timeZone.day);
				float curwidth = this.GetStrSize(curstr,
				                                 this.lunarFontName, this.lunarFontSize).Width;
				wid += (int)curwidth;
				temp++;
			}
			// n visible items have n - 1 gaps. For example, widths 60 and 80 with space 10 give 60
			// + 80 + 10 = 150.
			wid += (temp - 1) * this.space;
			return wid;
		}
		#endregion
		#region 获得日期的显示样式
		/// <summary>
		/// 获得日期的显示样式
		/// </summary>
		/// <param name="type"></param>
		/// <param name="now"></param>
		/// <returns></returns>
		private string GetDateString(int type, DateTime now)
		{
			// Stays null for any type outside 0–6.
			string str = null;
			
			string year, month, day;
			int cur_year = timeZone.year;
			year = cur_year.ToString();
			int cur_month = timeZone.month;
			month = cur_month.ToString();
			day = timeZone.day.ToString();
			// Month and day are zero-padded to two digits (month 3 becomes "03"); the year is used
			// unpadded.
			if (month.Length < 2)
			{
				month = "0" + month;
			}
			if (day.Length < 2)
			{
				day = "0" + day;
			}
			switch (type)
			{
				case 0:
					str = year + "/" + month + "/" + day;
					break;
				case 1:
					str = month + "/" + day + "/" + year;
					break;
				case 2:
					str = day + "/" + month + "/" + year;
					break;
				case 3:
					// The month name comes from ClockCommon.monthstring with first argument 1.
					// Case 3 uses the padded day; case 4 below uses the raw day, so 7 prints as
					// "7".
					str = ClockCommon.monthstring(1, timeZone.month) + " " + day + "," + year;
					break;
				case 4:
					str = timeZone.day + " " + ClockCommon.monthstring(1, timeZone.month) + "," + year;
					break;
				case 5:
					// Cases 5 and 6 join the parts with CJK year/month/day markers; case 6 omits
					// the year.
					str = year + "年" + month + "月" + day + "日";
					break;
				case 6:
					str = month + "月" + day + "日";
					break;
				default:
					break;
			}
			return str;
		}
		#endregion
		#region 获得时间的显示样式
		/// <summary>
		/// 获得时间的显示样式.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="now"></param>
		private string GetTimeString(int type, DateTime now)
		{
			string str = null;
			string curHourStr;
			// Hour, minute and second are each zero-padded to two digits: 9 becomes "09".
			if (timeZone.hour < 10)
			{
				curHourStr = "0" + timeZone.hour.ToString();
			}
			else
			{
				curHourStr = timeZone.hour.ToString();
			}
			string min;
			if (timeZone.minute < 10)
			{
				min = "0" + timeZone.minute;
			}
			else
			{
				min = timeZone.minute.ToString();
			}
			string sec;
			if (timeZone.seconed < 10)
			{
				sec = "0" + timeZone.seconed;
			}
			else
			{
				int sect = timeZone.seconed;
				sec = sect.ToString();
			}
			// The hour is reparsed from the padded string. 15 becomes "PM 3", because the
			// subtraction result is not repadded. 12 becomes "PM 12", and 9 becomes "AM 09".
			if (t24HOr12HSymbol_)
			{
				// AM 上午 PM 下午
				if (System.Int32.Parse(curHourStr) > 12)
				{
					curHourStr = "PM " + (System.Int32.Parse(curHourStr) - 12);
				}
				else if (System.Int32.Parse(curHourStr) == 12)
				{
					curHourStr = "PM " + curHourStr;
				}
				else
				{
					curHourStr = "AM " + curHourStr;
				}
			}
			// The hour suffix used by types 2 and 3 switches to its traditional-script form when
			// the application's language setting equals the traditional Chinese label.
			var hourStr = "时";
			if (Zenrotro.HAppConfig.Instance.GetSetting2String("language") == "繁体中文")
			{
				hourStr = "時";
			}
			// Types 0 and 1 use colons, with 1 dropping seconds. Types 2 and 3 use unit suffixes,
			// with 3 dropping seconds. Any other type returns null.
			switch (type)
			{
				case 0:
					str = curHourStr + ":" + min + ":" + sec;
					break;
				case 1:
					str = curHourStr + ":" + min;
					break;
				case 2:
					str = curHourStr + hourStr + min + "分" + sec + "秒";
					break;
				case 3:
					str = curHourStr + hourStr + min + "分";
					break;
			}
			return str;
		}
		#endregion
		#region 获取字符串大小.
		/// <summary>
		/// 获取字符串大小.
		/// </summary>
		/// <returns></returns>
		public SizeF GetStrSize(string charStr, string tfontName, int fontsize)
		{
			// A null font name is replaced by a fixed family before measuring.
			if (tfontName == null)
			{
				tfontName = "宋体";
			}
			FontFamily fontfamily = null;
			Font font;
			try
			{
				// FontFamily throws for a family that is not installed; the catch then measures
				// with a fixed fallback family instead.
				fontfamily = new FontFamily(tfontName);
				font = new Font(fontfamily, fontsize);
			}
			catch (Exception)
			{
				font = new Font("微软雅黑", fontsize);
			}
			// Measures against ClockBitmap, so the bitmap must already exist.
			// InitDigitalClockValue creates it before GetTextInfoArea for this reason. The
			// temporary Graphics, Font and FontFamily are all disposed before returning.
			Graphics graphics = Graphics.FromImage(ClockBitmap);
			SizeF sizef = graphics.MeasureString(charStr, font);
			graphics.Dispose();
			font.Dispose();
			if (fontfamily != null)
			{
				fontfamily.Dispose();
			}
			return sizef;
		}
		#endregion
		#region 获取显示的标签的个数.
		/// <summary>
		/// 获取显示的标签的个数.
		/// </summary>
		/// <returns></returns>
		private int GetInfoCount()
		{
			// Counts flags equal to "true", so the result is 0 to 5. GetTextInfoArea uses it to
			// pick a stacked layout.
			int count = 0;
			if (this.lunarSymbel == "true")
			{
				count++;
			}
			if (this.dateSymbel == "true")
			{
				count++;
			}
			if (weekSymbel == "true")
			{
				count++;
			}
			if (this.timeSymbel == "true")
			{
				count++;
			}
			if (this.topTextSymbel == "true")
			{
				count++;
			}
			return count;
		}
		#endregion
		#region 计算显示的数字时钟的区域.
		/// <summary>
		/// 计算显示的数字时钟的区域.
		/// </summary>
		private void GetTextInfoArea()
		{
			// Zero visible items match no branch. The area fields are never reset, so hidden items
			// keep stale values; MultiDisplay only reads the areas of visible items.
			int num = this.GetInfoCount();
			if (num == 1)
			{
				this.Computations1Count(height);
			}
			else if (num == 2)
			{
				this.Computations2Count(height);
			}
			else if (num == 3)
			{
				this.Computations3Count(height);
			}
			else if (num == 4)
			{
				this.Computations4Count(height);
			}
			else if (num == 5)
			{
				this.Computations5Count(height);
			}
		}
		#region 5行时的显示样式.
		/// <summary>
		/// 5行时的显示样式.
		/// </summary>
		/// <param name="height"></param>
		private void Computations5Count(int height)
		{
			// Swapped: the weekday is centred, the date and caption stack above it, and the time
			// and lunar date stack below. For example, with height 256, weekday height 20 and
			// space 4, weekArea is 118 and dateArea is 118 - 4 - 20 = 94 when the date is also 20
			// high.
			if (this.swapArea == "true")
			{
				weekArea = height / 2 - (int)GetStrSize("monday", weekFontName, weekFontSize).Height / 2;
				dateArea = weekArea - space - (int)GetStrSize("2012", this.dateFontName, this.dateFontSize).Height;
				toptextArea = dateArea - space - (int)GetStrSize("ABCD", toptextFontName, this.toptextFontSize).Height;
				this.timeArea = height / 2 + space + (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height / 2;
				lunarArea = timeArea + space + (int)GetStrSize("2012", timeFontName, timeFontSize).Height;
			}
			else
			{
				// Unswapped, the date sits in the centre, with the weekday and caption above and
				// the time and lunar date below.
				dateArea = height / 2 - (int)GetStrSize("2012", dateFontName, dateFontSize).Height / 2;
				weekArea = dateArea - space - (int)GetStrSize("monday", weekFontName, weekFontSize).Height;
				toptextArea = weekArea - space - (int)GetStrSize("ABCD", toptextFontName, this.toptextFontSize).Height;
				timeArea = height / 2 + space + (int)GetStrSize("2012", dateFontName, dateFontSize).Height / 2;
				lunarArea = timeArea + space + (int)GetStrSize("2012", timeFontName, timeFontSize).Height;
			}
		}
		#endregion
		#region 1行时的显示样式.
		/// <summary>
		/// 1行时的显示样式.
		/// </summary>
		/// <param name="height"></param>
		private void Computations1Count(int height)
		{
			
			// Exactly one flag is set when this runs, so the chain sets only that item's area,
			// centring it on height/2. The sample strings serve only to measure line height.
			if (this.topTextSymbel == "true")
			{
				toptextArea = height / 2 - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height / 2;
			}
			else if (this.dateSymbel == "true")
			{
				dateArea = height / 2 - (int)GetStrSize("2012", dateFontName, dateFontSize).Height / 2;
			}
			else if (this.weekSymbel == "true")
			{
				weekArea = height / 2 - (int)GetStrSize("monday", weekFontName, weekFontSize).Height / 2;
			}
			else if (this.timeSymbel == "true")
			{
				this.timeArea = height / 2 - (int)GetStrSize("9876", timeFontName, timeFontSize).Height / 2;
			}
			else if (this.lunarSymbel == "true")
			{
				this.lunarArea = height / 2 - (int)GetStrSize("Lunar", lunarFontName, lunarFontSize).Height / 2;
			}
		}
		#endregion
		#region 3行时的显示样式.
		/// <summary>
		/// 3行时的显示样式.
		/// </summary>
		/// <param name="height"></param>
		private void Computations3Count(int height)
		{
			 // Each branch handles one set of three visible items.
			 if (this.topTextSymbel == "true" && this.dateSymbel == "true")
			{
				// Caption and date plus a third item. With no swap and the weekday shown, the
				// weekday is centred, the caption sits above and the date below.
				if (this.swapArea == "false" && this.weekSymbel == "true")
				{
					weekArea = height / 2 - (int)GetStrSize("monday", weekFontName, weekFontSize).Height / 2;
					toptextArea = weekArea - space - (int)GetStrSize("ABCD", toptextFontName, this.toptextFontSize).Height;
					dateArea = height / 2 +
						space + (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height / 2;
				}
				else
				{
					// Otherwise the date is centred and the caption sits above. The third item
					// goes below the centre, offset by half the caption's height.
					dateArea = height / 2 - (int)GetStrSize("2012", dateFontName, dateFontSize).Height / 2;
					toptextArea = dateArea - space - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height;
					if (this.weekSymbel == "true")
					{
						weekArea = height / 2 +
							space + (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height / 2;
					}
					if (timeSymbel == "true")
					{
						timeArea = height / 2 +
							space + (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height / 2;
					}
					if (lunarSymbel == "true")
					{
						lunarArea = height / 2 + space + (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height / 2;
					}
				}
			}
			else if (this.dateSymbel == "true" && this.weekSymbel == "true")
			{
				// Date and weekday plus time or lunar. Unswapped, the weekday is centred with the
				// date above; the third item sits below, offset by half the weekday height.
				if (this.swapArea == "false")
				{
					weekArea = height / 2 - (int)GetStrSize("monday", weekFontName, weekFontSize).Height / 2;
					dateArea = weekArea - space - (int)GetStrSize("2012", dateFontName, dateFontSize).Height;
					if (timeSymbel == "true")
					{
						timeArea = height / 2 +
							space + (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height / 2;
					}
					if (lunarSymbel == "true")
					{
						lunarArea = height / 2 +
							space + (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height / 2;
					}
				}
				else
				{
					// Swapped: the date is centred and the weekday goes above it.
					dateArea = height / 2 - (int)GetStrSize("2012", dateFontName, dateFontSize).Height / 2;
					weekArea = dateArea - space - (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height;
					if (timeSymbel == "true")
					{
						timeArea = height / 2 +
							space + (int)GetStrSize("2012", dateFontName, dateFontSize).Height / 2;
					}
					if (lunarSymbel == "true")
					{
						lunarArea = height / 2 +
							space + (int)GetStrSize("2012", dateFontName, dateFontSize).Height / 2;
					}
				}
			}
			else if (weekSymbel == "true" && timeSymbel == "true")
			{
				// Weekday and time plus either the caption or the lunar date. With the caption:
				// the weekday is centred, the caption above and the time below. With the lunar
				// date: the time is centred, the weekday above and the lunar date below.
				if (topTextSymbel == "true")
				{
					weekArea = height / 2 - (int)GetStrSize("monday", weekFontName, weekFontSize).Height / 2;
					toptextArea = weekArea - space - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height;
					timeArea = height / 2 +
						space + (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height / 2;
				}
				else
				{
					if (lunarSymbel == "true")
					{
						timeArea = height / 2 - (int)GetStrSize("2012", timeFontName, timeFontSize).Height / 2;
						weekArea = timeArea - space - (int)GetStrSize("monday", weekFontName, weekFontSize).Height;
						lunarArea = height / 2 +
							space + (int)GetStrSize("2012", timeFontName, timeFontSize).Height / 2;
					}
				}
			}
			else if (this.timeSymbel == "true" && this.lunarSymbel == "true")
			{
				// Time and lunar plus the caption or the date. The time is centred, the lunar date
				// goes below and the third item above.
				this.timeArea = height / 2 - (int)GetStrSize("897654", timeFontName, timeFontSize).Height / 2;
				this.lunarArea = height / 2 + space + (int)GetStrSize("897654", timeFontName, timeFontSize).Height / 2;
				if (topTextSymbel == "true")
				{
					toptextArea = timeArea - space - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height;
				}
				else
				{
					if (dateSymbel == "true")
					{
						dateArea = timeArea - space - (int)GetStrSize("2012", dateFontName, dateFontSize).Height;
					}
				}
			}
			else if (this.topTextSymbel == "true" && this.weekSymbel == "true" && this.lunarSymbel == "true")
			{
				// The weekday is centred, the caption above it and the lunar date below it.
				weekArea = height / 2 - (int)GetStrSize("monday", weekFontName, weekFontSize).Height / 2;
				toptextArea = weekArea - space - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height;
				lunarArea = height / 2 +
					space + (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height / 2;
			}
			
		}
		#endregion
		#region 2行时的显示样式.
		/// <summary>
		/// 2行时的显示样式.
		/// </summary>
		/// <param name="height"></param>
		private void Computations2Count(int height)
		{
			// Places the first visible item (order: caption, date, weekday, time, lunar) above the
			// centre, so its bottom is at mid - space/2, and the second item below, with its top
			// at mid + space/2. temp counts the items placed so far.
			int temp = 0;
			int mid = height / 2;
			if (this.topTextSymbel == "true")
			{
				// For example, with height 256, space 10 and a caption 20 high, toptextArea = 128
				// - 5 - 20 = 103 and the second item starts at 133.
				int curh = (int)GetStrSize("ABCDEFG", this.toptextFontName, this.toptextFontSize).Height;
				toptextArea = mid - space / 2 - curh;
				temp++;
			}
			if (this.dateSymbel == "true")
			{
				int curh = (int)GetStrSize("2012", dateFontName, dateFontSize).Height;
				if (temp == 1)
				{
					dateArea = mid + space / 2;
				}
				else
				{
					dateArea = mid - space / 2 - curh;
				}
				temp++;
			}
			if (weekSymbel == "true")
			{
				int curh = (int)GetStrSize("2012", this.weekFontName, this.weekFontSize).Height;
				if (temp == 1)
				{
					// With the date first and swap on, the weekday takes the upper slot and the
					// date is moved to the lower one.
					if (this.dateSymbel == "true" && this.swapArea == "true")
					{
						weekArea = height / 2 - space / 2 - curh;
						dateArea = mid + space / 2;
					}
					else
					{
						weekArea = mid + space / 2;
					}
				}
				else
				{
					// When the weekday or time comes first and space is odd, one more pixel is
					// subtracted. For example, with space 5, space/2 is 2, and the item ends at
					// mid - 3.
					if (space % 2 != 0)
					{
						weekArea = height / 2 - space / 2 - curh - 1;
					}
					else
					{
						weekArea = height / 2 - space / 2 - curh;
					}
				}
				temp++;
			}
			if (timeSymbel == "true")
			{
				int curh = (int)GetStrSize("987", timeFontName, timeFontSize).Height;
				if (temp == 1)
				{
					timeArea = mid + space / 2;
				}
				else
				{
					if (space % 2 != 0)
					{
						timeArea = mid - space / 2 - curh - 1;
					}
					else
					{
						timeArea = mid - space / 2 - curh;
					}
				}
				temp++;
			}
			if (lunarSymbel == "true")
			{
				// With two items shown, the lunar date is always second in the order, so it always
				// takes the lower slot.
				lunarArea = mid + space / 2;
			}
			
		}
		#endregion
		#region 4行时的显示样式.
		/// <summary>
		/// 4行时的显示样式.
		/// </summary>
		/// <param name="height"></param>
		private void Computations4Count(int height)
		{
			// Four visible items means exactly one is hidden. Here the caption is hidden: the date
			// and weekday stack above mid - space/2, with their order set by swapArea, and the
			// time and lunar date stack from mid + space/2 down.
			if (this.topTextSymbel == "false")
			{
				if (this.swapArea == "false")
				{
					weekArea = height / 2 - space / 2 - (int)GetStrSize("monday", weekFontName, weekFontSize).Height;
					dateArea = weekArea - space - (int)GetStrSize("2012", dateFontName, dateFontSize).Height;
				}
				else
				{
					dateArea = height / 2 - space / 2 - (int)GetStrSize("2012", dateFontName, dateFontSize).Height;
					weekArea = dateArea - space - (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height;
				}
				
				timeArea = height / 2 + space / 2;
				lunarArea = timeArea + space + (int)GetStrSize("1211", this.timeFontName, this.timeFontSize).Height;
				
			}
			else
			{
				// The caption is shown, and the date or weekday is hidden. The remaining one sits
				// just above the centre with the caption over it, and the time and lunar date go
				// below.
				if (this.dateSymbel == "false" || this.weekSymbel == "false")
				{
					if (this.dateSymbel == "false")
					{
						weekArea = height / 2 - space / 2 - (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height;
						toptextArea = weekArea - space - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height;
					}
					else if (this.weekSymbel == "false")
					{
						dateArea = height / 2 - space / 2 - (int)GetStrSize("2012", dateFontName, dateFontSize).Height;
						toptextArea = dateArea - space - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height;
					}
					timeArea = height / 2 + space / 2;
					lunarArea = timeArea + space + (int)GetStrSize("1211", this.timeFontName, this.timeFontSize).Height;
				}
				else if (this.timeSymbel == "false")
				{
					// The time is hidden. One of date and weekday sits just below the centre with
					// the lunar date under it. The other sits just above, with the caption over
					// it; swapArea decides which goes where.
					if (this.swapArea == "false")
					{
						weekArea = height / 2 + space / 2;
						lunarArea = weekArea + space + (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height;
						dateArea = height / 2 - space / 2 - (int)GetStrSize("2012", dateFontName, dateFontSize).Height;
						toptextArea = dateArea - space - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height;
					}
					else
					{
						dateArea = height / 2 + space / 2;
						lunarArea = dateArea + space + (int)GetStrSize("2012", dateFontName, dateFontSize).Height;
						weekArea = height / 2 - space / 2 - (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height;
						toptextArea = weekArea - space - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height;
					}
				}
				else if (this.lunarSymbel == "false")
				{
					// The lunar date is hidden. This is the same split as above, with the time
					// taking the lunar slot under the lower item.
					if (this.swapArea == "false")
					{
						weekArea = height / 2 + space / 2;
						timeArea = weekArea + space + (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height;
						dateArea = height / 2 - space / 2 - (int)GetStrSize("2012", dateFontName, dateFontSize).Height;
						toptextArea = dateArea - space - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height;
					}
					else
					{
						dateArea = height / 2 + space / 2;
						timeArea = dateArea + space + (int)GetStrSize("2012", dateFontName, dateFontSize).Height;
						weekArea = height / 2 - space / 2 - (int)GetStrSize("monday", this.weekFontName, this.weekFontSize).Height;
						toptextArea = weekArea - space - (int)GetStrSize("ABCD", this.toptextFontName, this.toptextFontSize).Height;
					}
				}
			}
		}
		#endregion
		#endregion
	}
}
