/*
 * Renders an analog clock face into a bitmap sized to a frame. DrawAnalogClock drives everything:
 * it copies styling attributes into fields, allocates ClockBitmap, computes the text row
 * positions, and converts the current time into the node's time zone. It then draws the text rows
 * and any numeric hour labels directly on ClockBitmap. Tick marks and hands go on a separate
 * square bitmap that is stretched over it. The steps share state through fields, so GetStrSize
 * needs ClockBitmap allocated, and GetTextInfoArea needs width, height and the font fields set
 * first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Zenrotro.Data;

namespace ClockPlugin
{
	/// <summary>
	/// Description of DrawAnalogColck.
	/// </summary>
	class DrawAnalogColck
	{
	
		/// <summary>
		/// Output bitmap reused across calls: each DrawAnalogClock call disposes and replaces it,
		/// so callers must not keep a returned bitmap past the next call. GetStrSize also measures
		/// text on it.
		/// </summary>
		private Bitmap ClockBitmap;
		
		private Color hourHandColor,minuteHandColor,secondHandColor,hourScaleColor,minuteScaleColor;
		private Color lunarColor,dateColor,weekColor,topTextColor;
		/// <summary>
		/// Hour scale codes: 0 dots, 1 lines, 2 squares, 3 lines at the non-quarter hours plus
		/// numbers 12/3/6/9, 4 all twelve numbers with no hour ticks. Minute scale codes: 0 dots, 1
		/// lines, 2 squares.
		/// </summary>
		private int hourScaletype,minuteScaletype;
		private string lunarSymbel,dateSymbel,weekSymbel;
		/// <summary>
		/// Top y coordinates, in pixels from the top of ClockBitmap, of the top text and the lunar,
		/// date and week rows; GetTextInfoArea fills them.
		/// </summary>
		private int toptextArea,lunarArea,dateArea,weekArea;
		private string toptextFontName,lunarFontName,dateFontName,weekFontName,hourScaleFontName;
		private int hourScaleFotSize,toptextFontSize,lunarFontSize,dateFontSize,weekFontSize;
		
		/// <summary>
		/// Pixel gap between stacked info rows.
		/// </summary>
		private int space;
		private string toptext;
		private int lunartype,datetype,weektype;
		private List<string> monthEnList = new List<string>();
		private StringFormat drawFormat;
		private int width;
		private int height;
		/// <summary>
		/// Side of the square dial bitmap: the larger frame side minus the margin, raised to at
		/// least 256.
		/// </summary>
		private int map_width;
		/// <summary>
		/// Sine and cosine of 30 degrees, used to place hour numbers at 30-degree steps.
		/// </summary>
		private float SIN30 = 0.5f;
		private float COS30 = 0.86602540f;
		private float Genhao3 = 1.73205080f;
		/// <summary>
		/// Replaced on every draw; DrawClockString reads the year, month and day from it, so it
		/// must be assigned before text is drawn.
		/// </summary>
		private SetTimeZone timeZone;
		
		public DrawAnalogColck()
		{
			// One StringFormat is shared by every DrawString call in this class.
			drawFormat = new StringFormat(StringFormatFlags.DisplayFormatControl);
		}
		/// <summary>
		/// Copies every styling attribute into fields; the later steps read only these fields, so
		/// this must run first. Colors are stored as ARGB integers. On a null node it returns
		/// without changes, and the previous values remain.
		/// </summary>
		public void GetDrawClockInfoValue(Node node){
			if(node == null ) return;
			hourHandColor = Color.FromArgb(node.GetAttribute2Int("HourHandColor"));
			minuteHandColor = Color.FromArgb(node.GetAttribute2Int("MinuteHandColor"));
			secondHandColor = Color.FromArgb(node.GetAttribute2Int("SecondHandColor"));
			hourScaleColor = Color.FromArgb(node.GetAttribute2Int("HouScaleColor"));
			minuteScaleColor = Color.FromArgb(node.GetAttribute2Int("MinuteScaleColor"));
			lunarColor = Color.FromArgb(node.GetAttribute2Int("AnalogLuanrColor"));
			dateColor = Color.FromArgb(node.GetAttribute2Int("AnalogDateColor"));
			weekColor = Color.FromArgb(node.GetAttribute2Int("AnalogWeekColor"));
			topTextColor = Color.FromArgb(node.GetAttribute2Int("AnalogClockTopTextColor"));
			hourScaletype = node.GetAttribute2Int("HourScaletype");
			minuteScaletype = node.GetAttribute2Int("MinuteScaletype");
			//特定字体，字号
			toptextFontName = node.GetAttribute2String("AnalogClockTopTextFont");
			lunarFontName = node.GetAttribute2String("AnalogClockLunarFont");
			dateFontName = node.GetAttribute2String("AnalogClockDateFont");
			weekFontName = node.GetAttribute2String("AnalogClockWeekFont");
			// Font sizes are the stored attribute plus 7 points, so an attribute value of 0 gives
			// 7-point text.
			toptextFontSize = node.GetAttribute2Int("AnalogClockTopTextFontSize") + 7;
			lunarFontSize = node.GetAttribute2Int("AnalogClockLunarFontSize") + 7;
			dateFontSize = node.GetAttribute2Int("AnalogClockDateFontSize") + 7;
			weekFontSize = node.GetAttribute2Int("AnalogClockWeekFontSize") + 7;
			space = node.GetAttribute2Int("AnalogSpace");
			toptext = node.GetAttribute2String("AnalogToptext");
			lunarSymbel = node.GetAttribute2String("AnalogLunarinfo");
			dateSymbel = node.GetAttribute2String("AnalogDateInfo");
			weekSymbel = node.GetAttribute2String("AnalogWeekInfo");
			lunartype = node.GetAttribute2Int("Analoglunartype");
			datetype = node.GetAttribute2Int("AnalogDatetype");
			weektype = node.GetAttribute2Int("AnalogWeektype");
			
			hourScaleFontName = node.GetAttribute2String("numberHourScaleFont");
			hourScaleFotSize = node.GetAttribute2Int("numberHourScaleFontSize") + 7 ;
			
		}
		/// <summary>
		/// If building the configured font throws, a fixed fallback font is used at the same size.
		/// </summary>
		private Font GetFont(string fontName, int fontSize)
		{
			try {
				return new Font(fontName, fontSize);
			} catch (Exception) {
				return new Font("微软雅黑", fontSize);
			} 
			
		}
		/// <summary>
		/// Each row is centred horizontally at x = width/2 minus half its measured width; with
		/// width 200 and text 60 wide, x = 100 - 30 = 70. The y value comes from the Area fields.
		/// Optional rows are drawn only when their flag string equals "true".
		/// </summary>
		private void DrawClockString(Graphics g)
		{
			using(Font font = GetFont(toptextFontName, toptextFontSize))
			using(SolidBrush brush = new SolidBrush(topTextColor))
				g.DrawString(this.toptext,font, brush, width/2-(int)GetStrSize(this.toptext,toptextFontName,toptextFontSize).Width/2, toptextArea, drawFormat);
			if (this.lunarSymbel == "true") {
				GetLunDay gtd = new GetLunDay();
				string lunarString = gtd.GetLunarCalendar(this.timeZone.year, this.timeZone.month, this.timeZone.day);
				using(Font font = GetFont(lunarFontName, lunarFontSize))
				using(SolidBrush brush = new SolidBrush(lunarColor))
					g.DrawString(lunarString,font, brush,width/2-(int)GetStrSize(lunarString,lunarFontName,lunarFontSize).Width/2,lunarArea, drawFormat);
			}
			if(this.dateSymbel == "true"){
				// A datetype outside 0–6 leaves showStr null.
				string showStr = null;
				string year = timeZone.year.ToString();
				string month = timeZone.month.ToString();
				string date =  timeZone.day.ToString();
				// Month and day are zero-padded to two digits, so month 3 and day 9 become "03"
				// and "09" in every numeric format.
				if(month.Length < 2) month = "0" +month;
				if(date.Length < 2) date = "0"+date;
				switch (this.datetype) {
					case 0:   //2017/12/9
						showStr = year +"/"+ month +"/"+ date;
						break;
					case 1:   //12/9/2017
						showStr = month +"/"+ date +"/" +year;
						break;
					case 2:   //9/12/2018
						showStr = date+"/"+ month +"/" +year ;
						break;
					case 3:   //Dec 9,2017
						showStr = ClockCommon.monthstring(1,timeZone.month) +" "+ date + "," + year;
						break;
					case 4:  //9 Dec,2017
						showStr = date+" "+ClockCommon.monthstring(1,timeZone.month)+","+year ;
						break;  // 2017y12m9d
					case 5:
						showStr = year+"年"+month+"月"+date+"日" ;
						break;
					case 6:
						showStr = month+"月"+date+"日"  ;  //  12m9d
						break;
				}
				using(Font font = GetFont(dateFontName, dateFontSize))
				using(SolidBrush brush = new SolidBrush(dateColor))
					g.DrawString(showStr, font, brush, width/2-(int)GetStrSize(showStr,dateFontName,dateFontSize).Width/2, dateArea, drawFormat);
			}
			if(this.weekSymbel == "true"){
				// Any weektype other than 1 or 2 keeps the EnWeek text.
				string showStr = ClockCommon.EnWeek(this.timeZone);
				if(this.weektype == 1)
					showStr = ClockCommon.Week(this.timeZone);
				else if(this.weektype == 2)
					showStr = ClockCommon.JanEnWeek(this.timeZone);
				using(Font font = GetFont(weekFontName, weekFontSize))
				using(SolidBrush brush = new SolidBrush(weekColor))
					g.DrawString(showStr,font, brush,width/2-(int)GetStrSize(showStr,weekFontName,weekFontSize).Width/2, weekArea, drawFormat);
			}
		}
		/// <summary>
		/// Expects the origin at the bitmap centre, which the caller's translation sets. 12 is
		/// centred at the top edge, 6 sits on the bottom edge, 3 is right-aligned at the right
		/// edge, and 9 starts at the left edge. Type 4 adds the other eight on an ellipse with
		/// semi-axes width/2 and height/2. For hour 1 the offsets are (SIN30·W/2, −COS30·H/2); with
		/// width 200 and height 100 that is about (50, −43.3), before the label's own half size is
		/// subtracted.
		/// </summary>
		private void DrawClockNumberhourScale(Graphics g){
			int R = this.width;
			SizeF SizeConst;
			float WFloat = R/2f, HFloat = height/2.0f;
			float sin30xW = COS30 * WFloat;
			float sin30yH = SIN30 * HFloat;
			float cos30xH = COS30 * HFloat;
			float cos30xW = SIN30 * WFloat;
			Font NumberFont;
			try {
				NumberFont = new Font(hourScaleFontName, hourScaleFotSize);
			} catch (Exception) {
				NumberFont = new Font("微软雅黑", hourScaleFotSize);
			}
			SolidBrush SnumberBrush = new SolidBrush(this.hourScaleColor);
		
			SizeConst = GetStrSize("12",hourScaleFontName,hourScaleFotSize);
			g.DrawString("12", NumberFont,SnumberBrush , 0-SizeConst.Width/2, -1*height/2,drawFormat);
			SizeConst = GetStrSize("6",hourScaleFontName,hourScaleFotSize);
			g.DrawString("6", NumberFont,SnumberBrush , 0-SizeConst.Width/2, height/2-SizeConst.Height, drawFormat);
			SizeConst = GetStrSize("3",hourScaleFontName,hourScaleFotSize);
			g.DrawString("3", NumberFont, SnumberBrush, R/2-SizeConst.Width , 0-SizeConst.Height/2, drawFormat);
			SizeConst = GetStrSize("9", hourScaleFontName,hourScaleFotSize);
			g.DrawString("9", NumberFont, SnumberBrush, -1 * R/2, 0-SizeConst.Height/2,drawFormat);
			// Hours 2 and 4 are 30 degrees from horizontal, so they use x = COS30·W/2 and y =
			// ∓SIN30·H/2. Hours 1 and 5 use the swapped factors; the left side mirrors x.
			if(this.hourScaletype == 4){
				SizeConst = GetStrSize("1", hourScaleFontName,hourScaleFotSize);
				g.DrawString("1", NumberFont, SnumberBrush, cos30xW-SizeConst.Width/2, -1*cos30xH-SizeConst.Height/2,drawFormat);
				SizeConst = GetStrSize("2", hourScaleFontName,hourScaleFotSize);
				g.DrawString("2", NumberFont, SnumberBrush, sin30xW-SizeConst.Width/2, -1*(sin30yH+SizeConst.Height/2),drawFormat);
				SizeConst = GetStrSize("4", hourScaleFontName,hourScaleFotSize);
				g.DrawString("4", NumberFont, SnumberBrush, sin30xW-SizeConst.Width/2, sin30yH-SizeConst.Height/2,drawFormat);
				SizeConst = GetStrSize("5", hourScaleFontName,hourScaleFotSize);
				g.DrawString("5", NumberFont, SnumberBrush, cos30xW-SizeConst.Width/2, cos30xH-SizeConst.Height/2,drawFormat);
				SizeConst = GetStrSize("7", hourScaleFontName,hourScaleFotSize);
				g.DrawString("7", NumberFont, SnumberBrush, -1*cos30xW-SizeConst.Width/2, cos30xH-SizeConst.Height/2,drawFormat);
				SizeConst = GetStrSize("8", hourScaleFontName,hourScaleFotSize);
				g.DrawString("8", NumberFont, SnumberBrush, -1*sin30xW, sin30yH-SizeConst.Height/2,drawFormat);
				SizeConst = GetStrSize("10", hourScaleFontName,hourScaleFotSize);
				g.DrawString("10", NumberFont, SnumberBrush, -1*sin30xW-SizeConst.Width/2, -1*(sin30yH+SizeConst.Height/2),drawFormat);
				SizeConst = GetStrSize("11", hourScaleFontName,hourScaleFotSize);
				g.DrawString("11", NumberFont, SnumberBrush, -1*cos30xW-SizeConst.Width/2, -1*cos30xH-SizeConst.Height/2,drawFormat);
			}
			SnumberBrush.Dispose();
			NumberFont.Dispose();
		}
		/// <summary>
		/// Returns null when node is null, the node's tree node has no parent, the parent's Tag is
		/// not a Frame, or either bitmap cannot be allocated. A nonzero FrameSymbel trims
		/// FrameHeight from each side. For example, a 300×200 frame with FrameHeight 10 gives width
		/// 280, height 180 and map_width 280.
		/// </summary>
		public Bitmap DrawAnalogClock(Node node, int FrameSymbel, int FrameHeight){
			if(node == null)
				return null;
			GetDrawClockInfoValue(node);
			
			//绘制到区域
			
			if(node.tree_node_.Parent == null ) return null;
			Frame frame_ = node.tree_node_.Parent.Tag as Frame;
			if (frame_ == null ) return null;
			int margin_width ;
			if(FrameSymbel == 0)
				margin_width = 0;
			else
				margin_width = FrameHeight*2;
			if(frame_.Size.Width > frame_.Size.Height)
				map_width = frame_.Size.Width - margin_width;
			else
				map_width = frame_.Size.Height - margin_width;
			width = frame_.Size.Width - margin_width;
			height = frame_.Height- margin_width;
			try {
				// The old bitmap is disposed before it is replaced. A zero or negative size makes
				// the Bitmap constructor throw ArgumentException, a SystemException, so the method
				// returns null.
				if(this.ClockBitmap != null) this.ClockBitmap.Dispose();
				this.ClockBitmap = new Bitmap(width, height);
			} catch (SystemException) {
				return null;
			}
			
			// Must follow allocation, because row placement measures text on ClockBitmap and uses
			// height.
			GetTextInfoArea(node);
			DateTime nowTime = DateTime.Now;
			
			timeZone = new SetTimeZone();
			timeZone.GetTimeZone(node.GetAttribute2String("timeZoneItemStr"));
			// Hour, minute and second are read from timeZone after it is given the local current
			// time and the node's time-zone string.
			timeZone.TransformTime(nowTime);
			int hour = timeZone.hour;
		    int minute = timeZone.minute;
		    int second = timeZone.seconed;
			Graphics g = Graphics.FromImage(ClockBitmap);
			DrawClockString(g);
			// Moves the origin to the centre for the numeric labels, then moves it back so the
			// later DrawImage at (0,0) covers the whole bitmap.
			g.TranslateTransform(width/2.0f, height/2.0f);
			if(hourScaletype == 3 || hourScaletype == 4)
			DrawClockNumberhourScale(g);
			g.TranslateTransform(-1*width/2.0f, -1*height/2.0f);
			// The dial is drawn at least 256 pixels square and then stretched into width×height.
			// Small frames get a scaled-down dial, and non-square frames get an elliptical one.
			if(map_width < 256)
				map_width = 256;
			// Radius at which tick marks are placed.
			int rotatedWidth = map_width /2  ;
			Bitmap btm_map = null;
			try {
				btm_map = new Bitmap(map_width, map_width);
			} catch (SystemException) {
				return null;
			}
			Graphics g1 = Graphics.FromImage(btm_map);
			g1.SmoothingMode = SmoothingMode.HighQuality  ;
            g1.PixelOffsetMode = PixelOffsetMode.HighQuality ;
			g1.TranslateTransform(map_width/2.0f, map_width/2.0f);
			
			//先画分刻度
			GraphicsState gState1 = g1.Save();
			// Sixty 6-degree steps make one full turn. Every fifth step is left empty for the hour
			// marks, and Restore resets the rotation afterward.
			for(int i = 0; i < 60 ;i++){
				if(i % 5 != 0){
				switch (this.minuteScaletype) {
					case 0:
						int minuteWidth = 6;
						using(SolidBrush brush = new SolidBrush(this.minuteScaleColor))
							g1.FillEllipse(brush, new Rectangle(-1 * minuteWidth/2,-1*rotatedWidth, minuteWidth, minuteWidth));
						break;
					case 1:
						using(Pen Mpen = new Pen(this.minuteScaleColor)){
							Mpen.Width = 3f;
							g1.DrawLine(Mpen,rotatedWidth, 0, rotatedWidth-7, 0);
						}
						break;
					case 2:
						using(SolidBrush brush = new SolidBrush(this.minuteScaleColor))
							g1.FillRectangle(brush, -2.6f , -1*rotatedWidth, 5f, 5f);
						break;
				}
				}
				g1.RotateTransform(6);
			}
			g1.Restore(gState1);
			//画小时刻度
			gState1 = g1.Save();
			// Twelve 30-degree steps. Line marks start on the +x axis, while dots and squares
			// start at the top; either way a full turn is covered.
			for(int i = 0; i < 12 ;i++){
				switch (this.hourScaletype) {
					case 0:
						using(SolidBrush brush = new SolidBrush(this.hourScaleColor))
							g1.FillEllipse(brush, new Rectangle(-5,-1*rotatedWidth, 10, 10));
						break;
					case 1:
						using(Pen hpen = new Pen(this.hourScaleColor)){
							hpen.Width = 4f;
							g1.DrawLine(hpen,rotatedWidth, 0, rotatedWidth-15, 0);
						}
						break;
					case 2:
						using(SolidBrush brush = new SolidBrush(this.hourScaleColor))
							g1.FillRectangle(brush, -4f , -1*rotatedWidth, 8f, 8f);
						break;
					case 3:
						// Step 0 is mapped to 12 so that the skipped steps are exactly the
						// multiples of three. Those are the positions where
						// DrawClockNumberhourScale drew numbers.
						int index = i;
						if(i == 0)
							index = 12;
						if(index %3 != 0){
							using(Pen hPpen = new Pen(this.hourScaleColor)){
								hPpen.Width = 4f;
								g1.DrawLine(hPpen, rotatedWidth, 0, rotatedWidth-10, 0);
							}
						}
						break;
				}
				g1.RotateTransform(30);	
			}
			g1.Restore(gState1);
			
			//在小表板上画指针
			Point[] hourPoint = {new Point(map_width/40, map_width/40), new Point(-map_width/40, map_width/40), new Point(0, -map_width/5)};
			Point[] minutePoint = {new Point(map_width/50, map_width/50), new Point(-map_width/50, map_width/50), new Point(0, -map_width/7 * 2)};
			Point[] secondPoint = {new Point(map_width/50, map_width/50), new Point(-map_width/50, map_width/50), new Point(0, -map_width/10 * 4)};
						
			//画时针
			gState1 = g1.Save();
			// 30 degrees per hour plus the minute fraction; 3:30 gives (3 + 0.5) × 30 = 105
			// degrees.
			g1.RotateTransform((hour+ minute/60f) * 360.0f/12);
			using(SolidBrush brush = new SolidBrush(hourHandColor))
				g1.FillPolygon(brush, hourPoint);
			g1.Restore(gState1);
			
			//画分针
			gState1 = g1.Save();
			// 6 degrees per minute plus the second fraction; 30 minutes 30 seconds gives 30.5 × 6
			// = 183 degrees.
			g1.RotateTransform((minute + second/60f) * 360.0f/60);
			using(SolidBrush brush = new SolidBrush(minuteHandColor))
				g1.FillPolygon(brush, minutePoint);
			g1.Restore(gState1);
			
			gState1 = g1.Save();
			g1.RotateTransform((second)*360.0f/60);
			using(SolidBrush brush = new SolidBrush(secondHandColor))
				g1.FillPolygon(brush, secondPoint);
			g1.Restore(gState1);
			// The dial bitmap is stretched over the text already drawn on ClockBitmap, which is
			// then returned but stays owned by this instance.
			g.DrawImage(btm_map, 0, 0,width,height);
			btm_map.Dispose();
			g1.Dispose();
			g.Dispose();
			return ClockBitmap;
		}
		/// <summary>
		/// Measures on a Graphics made from ClockBitmap, so ClockBitmap must already exist. A null
		/// font name is replaced by a fixed default name, and a font construction failure falls
		/// back to the same font GetFont uses.
		/// </summary>
		public SizeF GetStrSize(string charStr,string tfontName,int fontsize)
		{
			if(tfontName == null) tfontName = "宋体";
			FontFamily fontFamily = null;
			Font newFont;
			try {
				fontFamily = new FontFamily(tfontName);
				newFont = new Font(fontFamily, fontsize);
			}catch(Exception){
				newFont = new Font("微软雅黑", fontsize);
			}
			Graphics tG = Graphics.FromImage(ClockBitmap);
			SizeF SizeConst = tG.MeasureString(charStr, newFont);
			tG.Dispose();
			if(fontFamily != null) fontFamily.Dispose();
			newFont.Dispose();
			return SizeConst;
		}
		private int GetInfoCount(){
			int count = 0;
			if(this.lunarSymbel == "true")
				count++;
			if(this.dateSymbel == "true")
				count++;
			if(this.weekSymbel == "true")
				count++;
			return count;
		}
		/// <summary>
		/// Centres the top text on height/4, using a fixed sample string for height. Info rows go
		/// around totalHeight = height/4*3, computed in integer steps, so height 180 gives 45 × 3 =
		/// 135. One row is centred there. With two rows, the upper row ends at totalHeight −
		/// space/2 and the lower row starts at totalHeight + space/2. An odd space moves the upper
		/// row up one extra pixel: space 5 puts the bottom at −3 and the top at +2, a 5-pixel gap.
		/// </summary>
		public void GetTextInfoArea(Node node){
			if(node == null ) return;
			toptextArea = height/4-(int)GetStrSize("北京",toptextFontName,toptextFontSize).Height/2;
			int count = GetInfoCount();
			if(count == 1){
				if(this.lunarSymbel == "true")
					lunarArea = height/4*3-(int)GetStrSize("Lunar",lunarFontName,lunarFontSize).Height/2;
				if(this.dateSymbel == "true")
					dateArea = height/4*3-(int)GetStrSize("year",dateFontName,dateFontSize).Height/2;
				if(this.weekSymbel == "true")
					weekArea = height/4*3-(int)GetStrSize("Monday",weekFontName,weekFontSize).Height/2;
			}
			else if(count == 2){
				int totalHeight = height/4*3;
				if(this.lunarSymbel == "true" && this.weekSymbel == "true"){
					if(space %2 != 0){
						lunarArea = totalHeight-space/2-(int)GetStrSize("Lunar",lunarFontName,lunarFontSize).Height-1;
						weekArea = totalHeight+space/2;
					}else{
						lunarArea = totalHeight-space/2-(int)GetStrSize("Lunar",lunarFontName,lunarFontSize).Height;
						weekArea = totalHeight+space/2;
					}
				}
				else if(this.lunarSymbel == "true" && this.dateSymbel == "true" ){
					if(space %2 != 0){
						lunarArea = totalHeight-space/2-(int)GetStrSize("Lunar",lunarFontName,lunarFontSize).Height-1;
						dateArea = totalHeight+space/2;
					}else{
						lunarArea = totalHeight-space/2-(int)GetStrSize("Lunar",lunarFontName,lunarFontSize).Height;
						dateArea = totalHeight+space/2;
					}
				}
				else if(this.weekSymbel == "true" && this.dateSymbel == "true"){
					// When AnalogSwap is "true", the week row goes above the date row; otherwise
					// the date row goes above the week row.
					if(node.GetAttribute2String("AnalogSwap") == "true"){
						if(space %2 != 0){
							weekArea = totalHeight-space/2-(int)GetStrSize("Monday",weekFontName,weekFontSize).Height-1;
							dateArea = totalHeight+space/2;
						}else{
							weekArea = totalHeight-space/2-(int)GetStrSize("Monday",weekFontName,weekFontSize).Height;
							dateArea = totalHeight+space/2;
						}
					}else{
						if(space %2 != 0){
							weekArea = totalHeight+space/2;
							dateArea = totalHeight-space/2-(int)GetStrSize("year",dateFontName,dateFontSize).Height-1;
						}else{
							weekArea = totalHeight+space/2;
							dateArea = totalHeight-space/2-(int)GetStrSize("year",dateFontName,dateFontSize).Height;
						}
					}
				}
			}
			else if(count == 3){
				// Three rows: the middle row is centred at three quarters height, and the others
				// sit space pixels above and below it. With AnalogSwap, week is the middle row,
				// with lunar above and date below. Otherwise date is the middle row, with lunar
				// above and week below.
				if(node.GetAttribute2String("AnalogSwap") == "true"){
					weekArea = height/4*3-(int)GetStrSize("Monday",weekFontName,weekFontSize).Height/2;
					lunarArea = weekArea-space-(int)GetStrSize("Lunar",lunarFontName,lunarFontSize).Height;
					dateArea = weekArea+space+(int)GetStrSize("Monday",weekFontName,weekFontSize).Height;
				}else{
					dateArea = height/4*3-(int)GetStrSize("year",dateFontName,dateFontSize).Height/2;
					weekArea = dateArea+space+(int)GetStrSize("year",dateFontName,dateFontSize).Height;
					lunarArea = dateArea-space-(int)GetStrSize("Lunar",lunarFontName,lunarFontSize).Height;
				}	
			}
			
		}
	}
}
