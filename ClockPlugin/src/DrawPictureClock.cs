/*
 * Draws a clock from bitmap resources: a face image chosen by style number, plus hour, minute and
 * second hand images and a centre cap, rotated about the face centre for the node's time zone.
 * InitImage must run first, because it sets map_width from the parent frame and loads the images.
 * PiantPictureClock then redraws into a reused square bitmap on each call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Zenrotro.Data;

namespace ClockPlugin
{
	/// <summary>
	/// Description of DrawPictureClock.
	/// </summary>
	internal class DrawPictureClock
	{
		/// <summary>
		/// Disposed and recreated on each paint call, so a returned bitmap is valid only until the
		/// next call.
		/// </summary>
		private Bitmap picbitmap;
		private int map_width;
		private SetTimeZone timeZone;
		private Image img1,img2,img3,img4,img5,img6;
		
		public DrawPictureClock()
		{
			
		}
		
		public void InitImage(Node node){
			Node clockNode = node;
			if(clockNode== null) return;
			// Requires the node's tree node to have a parent whose Tag is a Frame.
			Frame frame = clockNode.tree_node_.Parent.Tag as Frame;
			string picType;
			Size tsize = frame.Size;
			if(tsize.Width > frame.Size.Height)
				map_width = frame.Size.Width;
			else
				map_width = frame.Size.Height;
			// Clamped to 256–1280; a 2000×100 frame gives 1280, and a 100×80 frame gives 256.
			if(map_width < 256)
				map_width = 256;
			else if(map_width > 1280)
				map_width = 1280;
			picType = clockNode.GetAttribute2String("pictureClockType");
			string stylestr = null;
			// The style number is taken from index 9 onward: a 10-character value gives one digit
			// and an 11-character value gives two. Any other length leaves stylestr null, and
			// Int32.Parse then throws ArgumentNullException.
			if(picType.Length == 10)
				stylestr = picType.Substring(9,1);
			else if(picType.Length == 11)
				stylestr = picType.Substring(9,2);
			SetStyle(Int32.Parse(stylestr));
		}
		public Bitmap PiantPictureClock(Node node){
			if(node == null) return null;
			if(picbitmap != null) picbitmap.Dispose();
			picbitmap = new Bitmap(map_width, map_width);
			DateTime nowTime = DateTime.Now;
			timeZone = new SetTimeZone();
			timeZone.GetTimeZone(node.GetAttribute2String("timeZoneItemStr"));
			timeZone.TransformTime(nowTime);
			int hour = timeZone.hour;
		    int minute = timeZone.minute;
		    int second = timeZone.seconed;
			Graphics g=Graphics.FromImage(picbitmap);
			g.SmoothingMode = SmoothingMode.HighQuality ;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality ;
			g.DrawImage(this.img1,0,0,this.map_width,this.map_width);
			g.TranslateTransform(this.map_width/2f, this.map_width/2f); //移动坐标 ，表盘中心成为计算坐标
			// 30 degrees per hour plus the minute fraction; 3:30 gives 105 degrees. Each rotation
			// is undone before the next one, so every hand starts from upright at the centre.
			g.RotateTransform(30f*hour+30f*(minute/60f));//旋转图片orientation为此时的旋转角度
			// Hand images hang upward from the centre and are centred horizontally. At map_width
			// 256 the hour hand is 12 wide (256/20) and 51 tall (256/5).
			g.DrawImage(this.img2,-this.map_width/20/2,-this.map_width/5,this.map_width/20,this.map_width/5);
			g.RotateTransform(-30f*hour-30f*(minute/60f));
			g.RotateTransform(360f*(minute/60f));
			g.DrawImage(this.img3,-this.map_width/20/2,-this.map_width/4,this.map_width/20,this.map_width/4);
			g.RotateTransform(-360f*(minute/60f));
			// Integer arithmetic, so the second hand moves in whole 6-degree steps.
			g.RotateTransform(second*360/60);
			g.DrawImage(this.img4,-this.map_width/40/2,-this.map_width/3,this.map_width/40,this.map_width/3);
			g.RotateTransform(-second*360/60);
			// The centre cap is drawn last, centred over the hands' pivot.
			g.DrawImage(this.img5,-this.map_width/20/2,-this.map_width/20/2,this.map_width/20,this.map_width/20);
			g.TranslateTransform(-this.map_width/2f, -this.map_width/2f);
			g.Dispose();
			return picbitmap;
		}
		public void SetStyle(int Style){
			// Styles 1–12 choose the face image; any other value leaves img1 unchanged. setImage
			// loads the same hand, centre and highlight images whatever argument it receives.
			switch (Style) {
				case 1:
					this.img1 = new Bitmap(Resource1.picbutton1);
					setImage(1);
					break;
				case 2:
					this.img1 = new Bitmap(Resource1.picbutton2);
					setImage(2);
					break;
				case 3:
					this.img1 = new Bitmap(Resource1.picbutton3);
					setImage(3);
					break;
				case 4:
					this.img1 = new Bitmap(Resource1.picbutton4);
					setImage(4);
					break;
				case 5:
					this.img1 = new Bitmap(Resource1.picbutton5);
					setImage(5);
					break;
				case 6:
					this.img1 = new Bitmap(Resource1.picbutton6);
					setImage(5);
					break;
				case 7:
					this.img1 = new Bitmap(Resource1.picbutton7);
					setImage(5);
					break;
				case 8:
					this.img1 = new Bitmap(Resource1.picbutton8);
					setImage(5);
					break;
				case 9:
					this.img1 = new Bitmap(Resource1.picbutton9);
					setImage(5);
					break;
				case 10:
					this.img1 = new Bitmap(Resource1.picbutton10);
					setImage(5);
					break;
				case 11:
					this.img1 = new Bitmap(Resource1.picbutton11);
					setImage(5);
					break;
				case 12:
					this.img1 = new Bitmap(Resource1.picbutton12);
					setImage(5);
					break;
			}
				
			
		}
		private void DisposeImage(){
			img1.Dispose();
			img2.Dispose();
			img3.Dispose();
			img4.Dispose();
			img5.Dispose();
			img6.Dispose();
		}
		private void setImage(int stye){
			
			this.img2 = new Bitmap(Resource1.hour);
			this.img3 = new Bitmap(Resource1.minute);
			this.img4 = new Bitmap(Resource1.second);
			this.img5 = new Bitmap(Resource1.center);
			this.img6 = new Bitmap(Resource1.trad_highlights);
		}

	}
}
