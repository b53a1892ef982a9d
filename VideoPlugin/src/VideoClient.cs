/*
 * Edits the playback settings of one video node and mirrors its play position in a Windows Forms
 * panel. Init binds the node's VideoParam and, if the video has started, LoadVideoParamToUI sets
 * control ranges first, then values, stops the render's own timer and starts a one-second timer.
 * Each tick stops that timer and asks VideoPlayer for the position; the public
 * SetVideoCurrentPosition takes a reported position, moves the bar and restarts the timer. User
 * edits are written into the shared VideoParam, then passed to the render through ChangeVideoParam
 * with a key naming what changed. Init and Finish both begin with InitMember, which stops polling,
 * clears preview mode, restarts the render's timer and disables the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using VideoPlugin;
using Zenrotro.Plugin;

using Zenrotro.Translation;

namespace VideoPlugin
{
	/// <summary>
	/// The bound parameters, render and node are held in fields that every event handler reads, so
	/// the handlers depend on LoadVideoParamToUI having run first.
	/// </summary>
	public class VideoClient : Form, INodeClient
	{
		#region Constructor
		/// <summary>
		/// The position timer is created here but not started; it starts from the loading, seek,
		/// cut-out and position paths.
		/// </summary>
		public VideoClient()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			{
				// Only the cut-out pickers step with the mouse wheel; the position and total
				// pickers are read-only.
				Control[] clist={CO_Start_Value,CO_End_Value};
				addDateTimePickerWheelEvent(clist);
			}
			
			// Labels keep the designer's English text until Translated is raised.
			Zenrotro.Translation.LanguageManager.Instance.Translated += TranslateEventHandler;
			
			standardTimer_ = new System.Windows.Forms.Timer();
			// The position is polled once per second.
			standardTimer_.Interval = 1000;
			standardTimer_.Tick += new System.EventHandler(TimeOut);
		}
		#endregion
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// Designer components are released only on an explicit Dispose, not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Every picker works on the fixed day 2000/1/1, with the time of day standing for seconds
		/// into the video, which is why time strings elsewhere are prefixed with minYear_.
		/// </summary>
		private void InitializeComponent()
		{
			this.VolumeProgress = new System.Windows.Forms.TrackBar();
			this.FilePath = new System.Windows.Forms.TextBox();
			this.FileName = new System.Windows.Forms.Label();
			this.VideoProgress = new System.Windows.Forms.TrackBar();
			this.Volume = new System.Windows.Forms.Label();
			this.CurrentPosTime = new System.Windows.Forms.DateTimePicker();
			this.TotalTimes = new System.Windows.Forms.DateTimePicker();
			this.VideoSeek = new System.Windows.Forms.Label();
			this.VideoDuration = new System.Windows.Forms.Label();
			this.VideoInfo = new System.Windows.Forms.TabPage();
			this.VideoSetting = new System.Windows.Forms.GroupBox();
			this.CutOutEnable = new System.Windows.Forms.CheckBox();
			this.RT_Value = new System.Windows.Forms.NumericUpDown();
			this.ReplayTimes = new System.Windows.Forms.Label();
			this.KeepRatio = new System.Windows.Forms.CheckBox();
			this.CutOut = new System.Windows.Forms.GroupBox();
			this.CO_Start_Value = new System.Windows.Forms.DateTimePicker();
			this.CO_End_Value = new System.Windows.Forms.DateTimePicker();
			this.CO_End = new System.Windows.Forms.Label();
			this.CO_Set = new System.Windows.Forms.Button();
			this.CO_Start = new System.Windows.Forms.Label();
			this.SpecifyArea = new System.Windows.Forms.CheckBox();
			this.VideoShowArea = new System.Windows.Forms.GroupBox();
			this.SA_Set = new System.Windows.Forms.Button();
			this.SA_H_Value = new System.Windows.Forms.NumericUpDown();
			this.SA_W_Value = new System.Windows.Forms.NumericUpDown();
			this.SA_Y_Value = new System.Windows.Forms.NumericUpDown();
			this.SA_X_Value = new System.Windows.Forms.NumericUpDown();
			this.SA_Y = new System.Windows.Forms.Label();
			this.SA_X = new System.Windows.Forms.Label();
			this.SA_Width = new System.Windows.Forms.Label();
			this.SA_Height = new System.Windows.Forms.Label();
			this.SourceSize = new System.Windows.Forms.GroupBox();
			this.SS_H_Value = new System.Windows.Forms.TextBox();
			this.SS_W_Value = new System.Windows.Forms.TextBox();
			this.SS_Height = new System.Windows.Forms.Label();
			this.SS_Width = new System.Windows.Forms.Label();
			this.VideoParams = new System.Windows.Forms.TabControl();
			((System.ComponentModel.ISupportInitialize)(this.VolumeProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VideoProgress)).BeginInit();
			this.VideoInfo.SuspendLayout();
			this.VideoSetting.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RT_Value)).BeginInit();
			this.CutOut.SuspendLayout();
			this.VideoShowArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SA_H_Value)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SA_W_Value)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SA_Y_Value)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SA_X_Value)).BeginInit();
			this.SourceSize.SuspendLayout();
			this.VideoParams.SuspendLayout();
			this.SuspendLayout();
			// 
			// VolumeProgress
			// 
			this.VolumeProgress.AutoSize = false;
			this.VolumeProgress.LargeChange = 1;
			this.VolumeProgress.Location = new System.Drawing.Point(66, 373);
			this.VolumeProgress.Maximum = 100;
			this.VolumeProgress.Name = "VolumeProgress";
			this.VolumeProgress.Size = new System.Drawing.Size(88, 36);
			this.VolumeProgress.TabIndex = 4;
			this.VolumeProgress.Value = 100;
			this.VolumeProgress.ValueChanged += new System.EventHandler(this.VolumeProgressValueChanged);
			// 
			// FilePath
			// 
			this.FilePath.Location = new System.Drawing.Point(75, 5);
			this.FilePath.Name = "FilePath";
			this.FilePath.ReadOnly = true;
			this.FilePath.Size = new System.Drawing.Size(422, 20);
			this.FilePath.TabIndex = 1;
			// 
			// FileName
			// 
			this.FileName.AutoSize = true;
			this.FileName.Location = new System.Drawing.Point(6, 9);
			this.FileName.Name = "FileName";
			this.FileName.Size = new System.Drawing.Size(54, 13);
			this.FileName.TabIndex = 0;
			this.FileName.Text = "File Name";
			// 
			// VideoProgress
			// 
			this.VideoProgress.AutoSize = false;
			this.VideoProgress.LargeChange = 1;
			this.VideoProgress.Location = new System.Drawing.Point(310, 373);
			this.VideoProgress.Maximum = 100;
			this.VideoProgress.Name = "VideoProgress";
			this.VideoProgress.Size = new System.Drawing.Size(187, 33);
			this.VideoProgress.TabIndex = 9;
			this.VideoProgress.ValueChanged += new System.EventHandler(this.ProgressValueChanged);
			this.VideoProgress.Scroll += new System.EventHandler(this.ProgressScroll);
			this.VideoProgress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProgressMouseClick);
			this.VideoProgress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ProgressMouseClick);
			// 
			// Volume
			// 
			this.Volume.AutoSize = true;
			this.Volume.Location = new System.Drawing.Point(19, 382);
			this.Volume.Name = "Volume";
			this.Volume.Size = new System.Drawing.Size(42, 13);
			this.Volume.TabIndex = 3;
			this.Volume.Text = "Volume";
			// 
			// CurrentPosTime
			// 
			this.CurrentPosTime.Cursor = System.Windows.Forms.Cursors.Default;
			this.CurrentPosTime.CustomFormat = "HH:mm:ss";
			this.CurrentPosTime.Enabled = false;
			this.CurrentPosTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.CurrentPosTime.Location = new System.Drawing.Point(219, 363);
			this.CurrentPosTime.MaxDate = new System.DateTime(2000, 1, 1, 23, 59, 0, 0);
			this.CurrentPosTime.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.CurrentPosTime.Name = "CurrentPosTime";
			this.CurrentPosTime.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CurrentPosTime.ShowUpDown = true;
			this.CurrentPosTime.Size = new System.Drawing.Size(77, 20);
			this.CurrentPosTime.TabIndex = 6;
			this.CurrentPosTime.Tag = "";
			this.CurrentPosTime.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			// 
			// TotalTimes
			// 
			this.TotalTimes.Cursor = System.Windows.Forms.Cursors.Default;
			this.TotalTimes.CustomFormat = "HH:mm:ss";
			this.TotalTimes.Enabled = false;
			this.TotalTimes.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.TotalTimes.Location = new System.Drawing.Point(219, 389);
			this.TotalTimes.MaxDate = new System.DateTime(2000, 1, 1, 23, 59, 0, 0);
			this.TotalTimes.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.TotalTimes.Name = "TotalTimes";
			this.TotalTimes.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.TotalTimes.ShowUpDown = true;
			this.TotalTimes.Size = new System.Drawing.Size(77, 20);
			this.TotalTimes.TabIndex = 8;
			this.TotalTimes.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			// 
			// VideoSeek
			// 
			this.VideoSeek.AutoSize = true;
			this.VideoSeek.Location = new System.Drawing.Point(160, 373);
			this.VideoSeek.Name = "VideoSeek";
			this.VideoSeek.Size = new System.Drawing.Size(32, 13);
			this.VideoSeek.TabIndex = 5;
			this.VideoSeek.Text = "Seek";
			// 
			// VideoDuration
			// 
			this.VideoDuration.AutoSize = true;
			this.VideoDuration.Location = new System.Drawing.Point(160, 395);
			this.VideoDuration.Name = "VideoDuration";
			this.VideoDuration.Size = new System.Drawing.Size(47, 13);
			this.VideoDuration.TabIndex = 7;
			this.VideoDuration.Text = "Duration";
			// 
			// VideoInfo
			// 
			this.VideoInfo.Controls.Add(this.VideoSetting);
			this.VideoInfo.Controls.Add(this.VideoShowArea);
			this.VideoInfo.Controls.Add(this.SourceSize);
			this.VideoInfo.Location = new System.Drawing.Point(4, 22);
			this.VideoInfo.Name = "VideoInfo";
			this.VideoInfo.Padding = new System.Windows.Forms.Padding(3);
			this.VideoInfo.Size = new System.Drawing.Size(485, 294);
			this.VideoInfo.TabIndex = 0;
			this.VideoInfo.Text = "VideoInfo";
			this.VideoInfo.UseVisualStyleBackColor = true;
			// 
			// VideoSetting
			// 
			this.VideoSetting.Controls.Add(this.CutOutEnable);
			this.VideoSetting.Controls.Add(this.RT_Value);
			this.VideoSetting.Controls.Add(this.ReplayTimes);
			this.VideoSetting.Controls.Add(this.KeepRatio);
			this.VideoSetting.Controls.Add(this.CutOut);
			this.VideoSetting.Controls.Add(this.SpecifyArea);
			this.VideoSetting.Location = new System.Drawing.Point(207, 12);
			this.VideoSetting.Name = "VideoSetting";
			this.VideoSetting.Size = new System.Drawing.Size(261, 267);
			this.VideoSetting.TabIndex = 1;
			this.VideoSetting.TabStop = false;
			this.VideoSetting.Text = "Video Setting";
			// 
			// CutOutEnable
			// 
			this.CutOutEnable.AutoSize = true;
			this.CutOutEnable.Location = new System.Drawing.Point(11, 95);
			this.CutOutEnable.Name = "CutOutEnable";
			this.CutOutEnable.Size = new System.Drawing.Size(98, 17);
			this.CutOutEnable.TabIndex = 2;
			this.CutOutEnable.Text = "Cut Out Enable";
			this.CutOutEnable.UseVisualStyleBackColor = true;
			this.CutOutEnable.Click += new System.EventHandler(this.ClickCutOut);
			// 
			// RT_Value
			// 
			this.RT_Value.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.RT_Value.Location = new System.Drawing.Point(101, 235);
			this.RT_Value.Maximum = new decimal(new int[] {
									100000000,
									0,
									0,
									0});
			this.RT_Value.Minimum = new decimal(new int[] {
									1,
									0,
									0,
									0});
			this.RT_Value.Name = "RT_Value";
			this.RT_Value.Size = new System.Drawing.Size(77, 20);
			this.RT_Value.TabIndex = 5;
			this.RT_Value.Value = new decimal(new int[] {
									1,
									0,
									0,
									0});
			this.RT_Value.ValueChanged += new System.EventHandler(this.RT_Value_ValueChanged);
			this.RT_Value.Leave += new System.EventHandler(this.SAValueLeave);
			this.RT_Value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyInputFilter);
			// 
			// ReplayTimes
			// 
			this.ReplayTimes.AutoSize = true;
			this.ReplayTimes.Location = new System.Drawing.Point(9, 237);
			this.ReplayTimes.Name = "ReplayTimes";
			this.ReplayTimes.Size = new System.Drawing.Size(74, 13);
			this.ReplayTimes.TabIndex = 4;
			this.ReplayTimes.Text = "Replay Times:";
			// 
			// KeepRatio
			// 
			this.KeepRatio.AutoSize = true;
			this.KeepRatio.Location = new System.Drawing.Point(11, 26);
			this.KeepRatio.Name = "KeepRatio";
			this.KeepRatio.Size = new System.Drawing.Size(130, 17);
			this.KeepRatio.TabIndex = 0;
			this.KeepRatio.Text = "Maintain Aspect Ratio";
			this.KeepRatio.UseVisualStyleBackColor = true;
			this.KeepRatio.Click += new System.EventHandler(this.ClickKeepRatio);
			// 
			// CutOut
			// 
			this.CutOut.Controls.Add(this.CO_Start_Value);
			this.CutOut.Controls.Add(this.CO_End_Value);
			this.CutOut.Controls.Add(this.CO_End);
			this.CutOut.Controls.Add(this.CO_Set);
			this.CutOut.Controls.Add(this.CO_Start);
			this.CutOut.Location = new System.Drawing.Point(11, 131);
			this.CutOut.Name = "CutOut";
			this.CutOut.Size = new System.Drawing.Size(244, 98);
			this.CutOut.TabIndex = 3;
			this.CutOut.TabStop = false;
			this.CutOut.Text = "Cut Out";
			// 
			// CO_Start_Value
			// 
			this.CO_Start_Value.Cursor = System.Windows.Forms.Cursors.Default;
			this.CO_Start_Value.CustomFormat = "HH:mm:ss";
			this.CO_Start_Value.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.CO_Start_Value.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.CO_Start_Value.Location = new System.Drawing.Point(90, 23);
			this.CO_Start_Value.MaxDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.CO_Start_Value.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.CO_Start_Value.Name = "CO_Start_Value";
			this.CO_Start_Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CO_Start_Value.ShowUpDown = true;
			this.CO_Start_Value.Size = new System.Drawing.Size(77, 20);
			this.CO_Start_Value.TabIndex = 1;
			this.CO_Start_Value.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.CO_Start_Value.Enter += new System.EventHandler(this.COValueEnter);
			// 
			// CO_End_Value
			// 
			this.CO_End_Value.Cursor = System.Windows.Forms.Cursors.Default;
			this.CO_End_Value.CustomFormat = "HH:mm:ss";
			this.CO_End_Value.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.CO_End_Value.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.CO_End_Value.Location = new System.Drawing.Point(90, 57);
			this.CO_End_Value.MaxDate = new System.DateTime(2000, 1, 1, 23, 59, 0, 0);
			this.CO_End_Value.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.CO_End_Value.Name = "CO_End_Value";
			this.CO_End_Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.CO_End_Value.ShowUpDown = true;
			this.CO_End_Value.Size = new System.Drawing.Size(77, 20);
			this.CO_End_Value.TabIndex = 3;
			this.CO_End_Value.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.CO_End_Value.Enter += new System.EventHandler(this.COValueEnter);
			// 
			// CO_End
			// 
			this.CO_End.AutoSize = true;
			this.CO_End.Location = new System.Drawing.Point(17, 64);
			this.CO_End.Name = "CO_End";
			this.CO_End.Size = new System.Drawing.Size(26, 13);
			this.CO_End.TabIndex = 2;
			this.CO_End.Text = "End";
			// 
			// CO_Set
			// 
			this.CO_Set.Location = new System.Drawing.Point(196, 57);
			this.CO_Set.Name = "CO_Set";
			this.CO_Set.Size = new System.Drawing.Size(42, 23);
			this.CO_Set.TabIndex = 4;
			this.CO_Set.Text = "Set";
			this.CO_Set.UseVisualStyleBackColor = true;
			this.CO_Set.Click += new System.EventHandler(this.ClickCOSet);
			// 
			// CO_Start
			// 
			this.CO_Start.AutoSize = true;
			this.CO_Start.Location = new System.Drawing.Point(17, 29);
			this.CO_Start.Name = "CO_Start";
			this.CO_Start.Size = new System.Drawing.Size(29, 13);
			this.CO_Start.TabIndex = 0;
			this.CO_Start.Text = "Start";
			// 
			// SpecifyArea
			// 
			this.SpecifyArea.AutoSize = true;
			this.SpecifyArea.Location = new System.Drawing.Point(11, 61);
			this.SpecifyArea.Name = "SpecifyArea";
			this.SpecifyArea.Size = new System.Drawing.Size(171, 17);
			this.SpecifyArea.TabIndex = 1;
			this.SpecifyArea.Text = "Specify the Video Display Area";
			this.SpecifyArea.UseVisualStyleBackColor = true;
			this.SpecifyArea.Click += new System.EventHandler(this.ClickSpecifyArea);
			// 
			// VideoShowArea
			// 
			this.VideoShowArea.Controls.Add(this.SA_Set);
			this.VideoShowArea.Controls.Add(this.SA_H_Value);
			this.VideoShowArea.Controls.Add(this.SA_W_Value);
			this.VideoShowArea.Controls.Add(this.SA_Y_Value);
			this.VideoShowArea.Controls.Add(this.SA_X_Value);
			this.VideoShowArea.Controls.Add(this.SA_Y);
			this.VideoShowArea.Controls.Add(this.SA_X);
			this.VideoShowArea.Controls.Add(this.SA_Width);
			this.VideoShowArea.Controls.Add(this.SA_Height);
			this.VideoShowArea.Location = new System.Drawing.Point(16, 128);
			this.VideoShowArea.Name = "VideoShowArea";
			this.VideoShowArea.Size = new System.Drawing.Size(185, 151);
			this.VideoShowArea.TabIndex = 0;
			this.VideoShowArea.TabStop = false;
			this.VideoShowArea.Text = "Specify Area";
			// 
			// SA_Set
			// 
			this.SA_Set.Location = new System.Drawing.Point(133, 113);
			this.SA_Set.Name = "SA_Set";
			this.SA_Set.Size = new System.Drawing.Size(42, 23);
			this.SA_Set.TabIndex = 8;
			this.SA_Set.Text = "Set";
			this.SA_Set.UseVisualStyleBackColor = true;
			this.SA_Set.Click += new System.EventHandler(this.ClickSASet);
			// 
			// SA_H_Value
			// 
			this.SA_H_Value.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.SA_H_Value.Location = new System.Drawing.Point(66, 114);
			this.SA_H_Value.Maximum = new decimal(new int[] {
									999999,
									0,
									0,
									0});
			this.SA_H_Value.Name = "SA_H_Value";
			this.SA_H_Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SA_H_Value.Size = new System.Drawing.Size(60, 20);
			this.SA_H_Value.TabIndex = 7;
			this.SA_H_Value.Leave += new System.EventHandler(this.SAValueLeave);
			this.SA_H_Value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyInputFilter);
			this.SA_H_Value.Enter += new System.EventHandler(this.SAValueEnter);
			// 
			// SA_W_Value
			// 
			this.SA_W_Value.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.SA_W_Value.Location = new System.Drawing.Point(66, 83);
			this.SA_W_Value.Maximum = new decimal(new int[] {
									999999,
									0,
									0,
									0});
			this.SA_W_Value.Name = "SA_W_Value";
			this.SA_W_Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SA_W_Value.Size = new System.Drawing.Size(60, 20);
			this.SA_W_Value.TabIndex = 5;
			this.SA_W_Value.Leave += new System.EventHandler(this.SAValueLeave);
			this.SA_W_Value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyInputFilter);
			this.SA_W_Value.Enter += new System.EventHandler(this.SAValueEnter);
			// 
			// SA_Y_Value
			// 
			this.SA_Y_Value.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.SA_Y_Value.Location = new System.Drawing.Point(66, 53);
			this.SA_Y_Value.Maximum = new decimal(new int[] {
									999999,
									0,
									0,
									0});
			this.SA_Y_Value.Name = "SA_Y_Value";
			this.SA_Y_Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SA_Y_Value.Size = new System.Drawing.Size(60, 20);
			this.SA_Y_Value.TabIndex = 3;
			this.SA_Y_Value.Leave += new System.EventHandler(this.SAValueLeave);
			this.SA_Y_Value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyInputFilter);
			this.SA_Y_Value.Enter += new System.EventHandler(this.SAValueEnter);
			// 
			// SA_X_Value
			// 
			this.SA_X_Value.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.SA_X_Value.Location = new System.Drawing.Point(67, 22);
			this.SA_X_Value.Maximum = new decimal(new int[] {
									999999,
									0,
									0,
									0});
			this.SA_X_Value.Name = "SA_X_Value";
			this.SA_X_Value.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SA_X_Value.Size = new System.Drawing.Size(60, 20);
			this.SA_X_Value.TabIndex = 1;
			this.SA_X_Value.Leave += new System.EventHandler(this.SAValueLeave);
			this.SA_X_Value.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyInputFilter);
			this.SA_X_Value.Enter += new System.EventHandler(this.SAValueEnter);
			// 
			// SA_Y
			// 
			this.SA_Y.AutoSize = true;
			this.SA_Y.Location = new System.Drawing.Point(10, 55);
			this.SA_Y.Name = "SA_Y";
			this.SA_Y.Size = new System.Drawing.Size(14, 13);
			this.SA_Y.TabIndex = 2;
			this.SA_Y.Text = "Y";
			// 
			// SA_X
			// 
			this.SA_X.AutoSize = true;
			this.SA_X.Location = new System.Drawing.Point(10, 24);
			this.SA_X.Name = "SA_X";
			this.SA_X.Size = new System.Drawing.Size(14, 13);
			this.SA_X.TabIndex = 0;
			this.SA_X.Text = "X";
			// 
			// SA_Width
			// 
			this.SA_Width.AutoSize = true;
			this.SA_Width.Location = new System.Drawing.Point(10, 86);
			this.SA_Width.Name = "SA_Width";
			this.SA_Width.Size = new System.Drawing.Size(35, 13);
			this.SA_Width.TabIndex = 4;
			this.SA_Width.Text = "Width";
			// 
			// SA_Height
			// 
			this.SA_Height.AutoSize = true;
			this.SA_Height.Location = new System.Drawing.Point(10, 116);
			this.SA_Height.Name = "SA_Height";
			this.SA_Height.Size = new System.Drawing.Size(38, 13);
			this.SA_Height.TabIndex = 6;
			this.SA_Height.Text = "Height";
			// 
			// SourceSize
			// 
			this.SourceSize.Controls.Add(this.SS_H_Value);
			this.SourceSize.Controls.Add(this.SS_W_Value);
			this.SourceSize.Controls.Add(this.SS_Height);
			this.SourceSize.Controls.Add(this.SS_Width);
			this.SourceSize.Location = new System.Drawing.Point(16, 12);
			this.SourceSize.Name = "SourceSize";
			this.SourceSize.Size = new System.Drawing.Size(185, 98);
			this.SourceSize.TabIndex = 0;
			this.SourceSize.TabStop = false;
			this.SourceSize.Text = "Source Size";
			// 
			// SS_H_Value
			// 
			this.SS_H_Value.Enabled = false;
			this.SS_H_Value.Location = new System.Drawing.Point(67, 61);
			this.SS_H_Value.Name = "SS_H_Value";
			this.SS_H_Value.Size = new System.Drawing.Size(60, 20);
			this.SS_H_Value.TabIndex = 3;
			this.SS_H_Value.Text = "0";
			// 
			// SS_W_Value
			// 
			this.SS_W_Value.Enabled = false;
			this.SS_W_Value.Location = new System.Drawing.Point(66, 24);
			this.SS_W_Value.Name = "SS_W_Value";
			this.SS_W_Value.Size = new System.Drawing.Size(60, 20);
			this.SS_W_Value.TabIndex = 1;
			this.SS_W_Value.Text = "0";
			// 
			// SS_Height
			// 
			this.SS_Height.AutoSize = true;
			this.SS_Height.Location = new System.Drawing.Point(10, 70);
			this.SS_Height.Name = "SS_Height";
			this.SS_Height.Size = new System.Drawing.Size(38, 13);
			this.SS_Height.TabIndex = 2;
			this.SS_Height.Text = "Height";
			// 
			// SS_Width
			// 
			this.SS_Width.AutoSize = true;
			this.SS_Width.Location = new System.Drawing.Point(10, 36);
			this.SS_Width.Name = "SS_Width";
			this.SS_Width.Size = new System.Drawing.Size(35, 13);
			this.SS_Width.TabIndex = 0;
			this.SS_Width.Text = "Width";
			// 
			// VideoParams
			// 
			this.VideoParams.Controls.Add(this.VideoInfo);
			this.VideoParams.Location = new System.Drawing.Point(8, 36);
			this.VideoParams.Name = "VideoParams";
			this.VideoParams.SelectedIndex = 0;
			this.VideoParams.Size = new System.Drawing.Size(493, 320);
			this.VideoParams.TabIndex = 2;
			// 
			// VideoClient
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(540, 449);
			this.Controls.Add(this.VideoDuration);
			this.Controls.Add(this.VideoSeek);
			this.Controls.Add(this.TotalTimes);
			this.Controls.Add(this.CurrentPosTime);
			this.Controls.Add(this.Volume);
			this.Controls.Add(this.VolumeProgress);
			this.Controls.Add(this.VideoParams);
			this.Controls.Add(this.FileName);
			this.Controls.Add(this.FilePath);
			this.Controls.Add(this.VideoProgress);
			this.Name = "VideoClient";
			this.Text = "VideoClient";
			((System.ComponentModel.ISupportInitialize)(this.VolumeProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VideoProgress)).EndInit();
			this.VideoInfo.ResumeLayout(false);
			this.VideoSetting.ResumeLayout(false);
			this.VideoSetting.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.RT_Value)).EndInit();
			this.CutOut.ResumeLayout(false);
			this.CutOut.PerformLayout();
			this.VideoShowArea.ResumeLayout(false);
			this.VideoShowArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SA_H_Value)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SA_W_Value)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SA_Y_Value)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SA_X_Value)).EndInit();
			this.SourceSize.ResumeLayout(false);
			this.SourceSize.PerformLayout();
			this.VideoParams.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TrackBar VolumeProgress;
		private System.Windows.Forms.TextBox FilePath;
		private System.Windows.Forms.Label FileName;
		/// <summary>
		/// Its scale is whole seconds: Maximum becomes TotalTimes_VP and Value is the current
		/// position.
		/// </summary>
		private System.Windows.Forms.TrackBar VideoProgress;
		private System.Windows.Forms.Label Volume;
		/// <summary>
		/// Disabled display of the bar's value as a time of day.
		/// </summary>
		private System.Windows.Forms.DateTimePicker CurrentPosTime;
		private System.Windows.Forms.DateTimePicker TotalTimes;
		private System.Windows.Forms.Label VideoSeek;
		private System.Windows.Forms.Label VideoDuration;
		private System.Windows.Forms.TabPage VideoInfo;
		private System.Windows.Forms.GroupBox VideoSetting;
		private System.Windows.Forms.CheckBox CutOutEnable;
		/// <summary>
		/// Replay count, from 1 up to VideoParam.MaxReplayValue once SetUIRange has run.
		/// </summary>
		private System.Windows.Forms.NumericUpDown RT_Value;
		private System.Windows.Forms.Label ReplayTimes;
		private System.Windows.Forms.CheckBox KeepRatio;
		private System.Windows.Forms.GroupBox CutOut;
		/// <summary>
		/// Starts with MaxDate equal to MinDate, so it can hold only 00:00:00 until SetUIRange or
		/// COValueEnter raises its ceiling.
		/// </summary>
		private System.Windows.Forms.DateTimePicker CO_Start_Value;
		private System.Windows.Forms.DateTimePicker CO_End_Value;
		private System.Windows.Forms.Label CO_End;
		private System.Windows.Forms.Button CO_Set;
		private System.Windows.Forms.Label CO_Start;
		private System.Windows.Forms.CheckBox SpecifyArea;
		private System.Windows.Forms.GroupBox VideoShowArea;
		private System.Windows.Forms.Button SA_Set;
		private System.Windows.Forms.NumericUpDown SA_H_Value;
		private System.Windows.Forms.NumericUpDown SA_W_Value;
		private System.Windows.Forms.NumericUpDown SA_Y_Value;
		private System.Windows.Forms.NumericUpDown SA_X_Value;
		private System.Windows.Forms.Label SA_Y;
		private System.Windows.Forms.Label SA_X;
		private System.Windows.Forms.Label SA_Width;
		private System.Windows.Forms.Label SA_Height;
		private System.Windows.Forms.GroupBox SourceSize;
		private System.Windows.Forms.TextBox SS_H_Value;
		private System.Windows.Forms.TextBox SS_W_Value;
		private System.Windows.Forms.Label SS_Height;
		private System.Windows.Forms.Label SS_Width;
		private System.Windows.Forms.TabControl VideoParams;
		#endregion
		
		#region public
		
		/// <summary>
		/// Each call adds the handler again, so passing the same control twice would make one wheel
		/// notch send two key presses.
		/// </summary>
		public void addDateTimePickerWheelEvent(Control[] controls)
		{
			System.Windows.Forms.MouseEventHandler e = DateTimePickerWheel_MouseWheel;
			foreach( Control i in controls)
			{
				i.MouseWheel += e;
			}
		}
		
		/// <summary>
		/// SendKeys goes to the focused control, so the wheel steps whichever field of the focused
		/// picker is selected.
		/// </summary>
		void DateTimePickerWheel_MouseWheel(Object sender, MouseEventArgs e)
		{
			// A negative delta (wheel toward the user) steps down; any other delta, zero included,
			// steps up.
			if(e.Delta < 0)
			{
				SendKeys.Send("{Down}");
			}
			else
			{
				SendKeys.Send("{Up}");
			}
		}
				
		/// <summary>
		/// The reset comes first so the previous node's timer and preview mode are released before
		/// the new node is taken; if the state is not State_Start the panel stays disabled as
		/// InitMember left it.
		/// </summary>
		public void Init(Zenrotro.Data.Node node)
		{
			Console.WriteLine("Init");
			InitMember();
			VideoNode node2 = node as VideoNode;
			videoNode_ = node2;
			
			this.videoParam_ = node2.VideoParam_VP;
			// Preview mode stays on while this panel holds the node; InitMember turns it off.
			this.videoParam_.PreviewModel_VP = true;
			if(this.videoParam_.State_VP == VideoState.State_Start)
			{
				LoadVideoParamToUI(node2.VideoRender_VR);
			}
		}
		
		/// <summary>
		/// videoNode_ and videoParam_ keep their values, so a later Init first clears preview mode
		/// on these old parameters.
		/// </summary>
		public void Finish()
		{
			InitMember();
		}
		
		public void LoadVideoParamToUI(VideoRender videoRender)
		{
			// With no parameters the panel is disabled and nothing is loaded.
			if(this.videoParam_ == null)
			{
				this.Enabled = false;
				return;
			}
			// Assigned before the values are loaded, because setting RT_Value or VolumeProgress to
			// a different value raises their ValueChanged handlers, and those call
			// ChangeVideoParam on this render.
			this.currentVideoRender_ = videoRender;
			this.Enabled = true;
			
			this.SpecifyArea.Checked = this.videoParam_.SpecifyArea;
			this.KeepRatio.Checked = this.videoParam_.KeepRatio;
			
			// Ranges are set before values are loaded because NumericUpDown and DateTimePicker
			// throw when given a value outside their current range.
			SetUIRange();
			this.FilePath.Text = this.videoParam_.VideoPath_VP;
			LoadReplayTimes();
			LoadVideoSourceSize();
			LoadVideoSourceShowArea();
			LoadVolumePercent();
			LoadVideoSourceTimes();
			LoadVideoPlayTimes();
			
			// The render's own timer is stopped while this panel drives the progress; InitMember
			// restarts it through StartTimerToTiming2.
			if (this.currentVideoRender_ != null)
			{
				this.currentVideoRender_.StopTimer();
			}
		  	// This starts the poll loop; each tick runs TimeOut.
		  	this.standardTimer_.Start();
		}

		/// <summary>
		/// Takes a position in seconds for the bound video.
		/// </summary>
		public void SetVideoCurrentPosition(int curTime)
		{
			if(this.videoParam_ == null)
			{
				return;
			}
			
			// A position outside 0..TotalTimes_VP marks the video as errored and disables the
			// panel.
			if(curTime < 0 || curTime > this.videoParam_.TotalTimes_VP)
			{
				this.videoParam_.State_VP = VideoState.State_Error;
				this.Enabled = false;
				return;
			}
			
			this.videoParam_.CurrentPosTime_VP = Convert.ToUInt32(curTime);
			// On reaching the end of the played range, playback wraps to StartTime_VP with a seek.
			if(this.videoParam_.CurrentPosTime_VP >= this.videoParam_.EndTime_VP)
			{
				this.videoParam_.CurrentPosTime_VP = this.videoParam_.StartTime_VP;
				this.currentVideoRender_.ChangeVideoParam(VideoParam.VideoParamKey.VPK_Seek);
				this.VideoProgress.Value = (int)this.videoParam_.CurrentPosTime_VP;
			}

			// While the user is dragging the bar, reported positions do not move it.
			if(!this.updateFlag_)
			{
				this.VideoProgress.Value = (int)this.videoParam_.CurrentPosTime_VP;
			}
		  	
			// Restarting here closes the poll loop begun in TimeOut, so the next request goes out
			// one second after this report.
			this.standardTimer_.Start();
		}
		
		#region Dynamic Properties

		/// <summary>
		/// Client.
		/// </summary>
		public static VideoClient Instance
		{
			get
			{
				// Created on first access; Client returns null until Instance has been read once.
				if(instance_ == null)
				{
					instance_ = new VideoClient();
				}
				return instance_;
			}
		}

		/// <summary>
		/// Client.
		/// </summary>
		public Form Client
		{
			get { return instance_; }
		}

		/// <summary>
		/// Fixed at 100; SetUIRange sizes the volume bar from VideoParam.MaxVolumeValue, not from
		/// this value.
		/// </summary>
		public static int MaxVolumeValue
		{
			get{return VideoClient.maxVolumeValue_;}
		}
		#endregion
		#endregion
		
		#region private
		/// <summary>
		/// Moving the bar to StartTime_VP raises ProgressValueChanged, which then overwrites the
		/// zero just written to CurrentPosTime with the bar's time.
		/// </summary>
		private void LoadVideoSourceTimes()
		{
		  	this.CurrentPosTime.Value = DateTime.Parse(minYear_ + minTime_);
		  	this.TotalTimes.Value = DateTime.Parse(minYear_ + ConvertTime((int)this.videoParam_.TotalTimes_VP));
		  	this.VideoProgress.Value = (int)this.videoParam_.StartTime_VP;
		}
		
		/// <summary>
		/// With cut-out off the pickers show the whole video, 00:00:00 to the total length, and the
		/// group is disabled; with it on they show the saved cut-out bounds.
		/// </summary>
		private void LoadVideoPlayTimes()
		{
		  	this.CutOutEnable.Checked = this.videoParam_.CutOutEnable_VP;
		  	if(!this.videoParam_.CutOutEnable_VP)
		  	{
				this.CO_Start_Value.Value = DateTime.Parse(minYear_ + minTime_);
				this.CO_End_Value.Value = DateTime.Parse(minYear_ + ConvertTime((int)this.videoParam_.TotalTimes_VP));
				EnableCutOut(false);
		  	}
		  	else
		  	{
				this.CO_Start_Value.Value = DateTime.Parse(minYear_ + ConvertTime((int)this.videoParam_.CutOutStartTime_VP));
				this.CO_End_Value.Value = DateTime.Parse(minYear_ + ConvertTime((int)this.videoParam_.CutOutEndTime_VP));
				EnableCutOut(true);
		  	}
		}
		
		/// <summary>
		/// The value must lie within 0..VideoParam.MaxVolumeValue set by SetUIRange, or the
		/// TrackBar throws.
		/// </summary>
		private void LoadVolumePercent()
		{
			this.VolumeProgress.Value = this.videoParam_.VolumePercent_VP;
		}
		
		/// <summary>
		/// Each of x, y, w and h must fit the range SetUIRange derived from the source size, for
		/// example x at most source width minus one.
		/// </summary>
		private void LoadVideoSourceShowArea()
		{
		  	this.SA_X_Value.Value = this.videoParam_.VideoShowArea_VP.x;
		  	this.SA_Y_Value.Value = this.videoParam_.VideoShowArea_VP.y;
		  	this.SA_W_Value.Value = this.videoParam_.VideoShowArea_VP.w;
		  	this.SA_H_Value.Value = this.videoParam_.VideoShowArea_VP.h;
		  	
		  	EnableSpecifyArea(this.videoParam_.SpecifyArea);
		}
		
		/// <summary>
		/// Source size is shown as plain text in disabled boxes and is never read back.
		/// </summary>
		private void LoadVideoSourceSize()
		{
		  	this.SS_W_Value.Text = Convert.ToString(this.videoParam_.VideoSourceArea_VP.w);
		  	this.SS_H_Value.Text = Convert.ToString(this.videoParam_.VideoSourceArea_VP.h);
		}
		
		private void LoadReplayTimes()
		{
		  	// ReplayTimes_VP must lie within RT_Value's range, 1 to VideoParam.MaxReplayValue, or
		  	// the assignment throws.
		  	this.RT_Value.Value = this.videoParam_.ReplayTimes_VP;
		}
		
		private void SetUIRange()
		{
		  	//控件初始化
		  	this.SA_X_Value.Minimum = 0;
		  	this.SA_Y_Value.Minimum = 0;
		  	this.SA_W_Value.Minimum = 1;
		  	this.SA_H_Value.Minimum = 1;
		  	
		  	//设置最大值不能超过节目源窗口大小
		  	this.SA_X_Value.Maximum = this.videoParam_.VideoSourceArea_VP.w - 1u;
		  	this.SA_Y_Value.Maximum = this.videoParam_.VideoSourceArea_VP.h - 1u;
		  	this.SA_W_Value.Maximum = this.videoParam_.VideoSourceArea_VP.w;
		  	this.SA_H_Value.Maximum = this.videoParam_.VideoSourceArea_VP.h;
		  	
			// The total length in seconds becomes the picker ceiling; 3725 s gives 01:02:05.
			this.CO_Start_Value.MaxDate = new System.DateTime(2000,1,1,(int)this.videoParam_.TotalTimes_VP/3600,(int)(this.videoParam_.TotalTimes_VP%3600)/60,(int)(this.videoParam_.TotalTimes_VP%60));
			this.CO_End_Value.MaxDate = this.CO_Start_Value.MaxDate;
			this.CurrentPosTime.MaxDate = this.CO_Start_Value.MaxDate;
		  	
		  	// The bar counts whole seconds, so a 3725 s video gives a range of 0..3725.
		  	this.VideoProgress.Maximum = (int)this.videoParam_.TotalTimes_VP;
		  	this.VolumeProgress.Maximum = VideoParam.MaxVolumeValue;
		  	this.RT_Value.Maximum = VideoParam.MaxReplayValue;
		}
		
		/*********************Common********************/
		private void EnableSpecifyArea(bool flag)
		{
			this.VideoShowArea.Enabled = flag;
		}
		
		private void EnableCutOut(bool flag)
		{
		  	this.CutOut.Enabled = flag;
		}
		
		/// <summary>
		/// Formats seconds as HH:mm:ss, padding each part below 10 to two digits; for example 3725
		/// gives 01:02:05.
		/// </summary>
		string ConvertTime(int times)
		{
			string tmp, part;
			int timeS, timeM, timeH;
			timeS = times%60;
			 timeH = times / 3600;
			 // Minutes are what is left after whole hours and seconds are removed; for 3725 that
			 // is (3725-5-3600)/60 = 2.
			 timeM = (times-timeS-timeH*3600)/60;
			 part = Convert.ToString(timeH);
			 // A part of 10 or more is used as it is; 0 becomes "00" and 1..9 gets a leading zero,
			 // so 7 becomes "07".
			 if(timeH < 10 && timeH > 0)
			 {
				 part = '0' + part;
			 }
			 else if(timeH == 0)
			 {
				 part = "00";
			 }
			 tmp = part + ':';
			 
			 part = Convert.ToString(timeM);
			 if(timeM < 10 && timeM > 0)
			 {
				 part = '0' + part;
			 }
			 else if(timeM == 0)
			 {
				 part = "00";
			 }
			 tmp = tmp + part + ':';
			 part = Convert.ToString(timeS);
			 if(timeS < 10 && timeS > 0)
			 {
				 part = '0' + part;
			 }
			 else if(timeS == 0)
			 {
				 part = "00";
			 }
			 tmp = tmp + part;
			 
			 return tmp;
		}

		/*********************UI Action********************/
		void ClickSpecifyArea(object sender, EventArgs e)
		{
		  	// ComputeSourceShowArea recomputes the shown area from the new flag, and the fields
		  	// are reloaded from its result before the render is told.
		  	this.videoParam_.SpecifyArea = this.SpecifyArea.Checked;
		  	this.videoParam_.ComputeSourceShowArea();
		  	LoadVideoSourceShowArea();
		  	this.currentVideoRender_.ChangeVideoParam(VideoParam.VideoParamKey.VPK_SpecifyArea);
		}
		
		void ClickSASet(object sender, EventArgs e)
		{
			// X and Y are already capped by their Maximum, so only width and height need trimming
			// against the source.
			VideoParam.Rect r;
			r.x = (uint)this.SA_X_Value.Value;
			// Width is trimmed so x + w stays within the source; with source width 1920, x 1800
			// and w 300, w becomes 120.
			if((this.SA_X_Value.Value + this.SA_W_Value.Value) > this.videoParam_.VideoSourceArea_VP.w)
			{
				this.SA_W_Value.Value = this.videoParam_.VideoSourceArea_VP.w - this.SA_X_Value.Value;
			}

			r.y = (uint)this.SA_Y_Value.Value;
			// Height is trimmed the same way: source height 1080, y 1000 and h 200 give h 80.
			if((this.SA_Y_Value.Value + this.SA_H_Value.Value) > this.videoParam_.VideoSourceArea_VP.h)
			{
				this.SA_H_Value.Value = this.videoParam_.VideoSourceArea_VP.h - this.SA_Y_Value.Value;
			}

			r.w = (uint)this.SA_W_Value.Value;
			r.h = (uint)this.SA_H_Value.Value;

			// The specified area is stored, then the shown area is recomputed from it, before the
			// render is told.
			this.videoParam_.VideoSpecifyArea = r;
			this.videoParam_.ComputeSourceShowArea();
			this.currentVideoRender_.ChangeVideoParam(VideoParam.VideoParamKey.VPK_SpecifyArea);
		}
		
		void ClickKeepRatio(object sender, EventArgs e)
		{
		  	// Only the flag is stored and sent; the area fields are not reloaded here.
		  	this.videoParam_.KeepRatio = this.KeepRatio.Checked;
		  	this.currentVideoRender_.ChangeVideoParam(VideoParam.VideoParamKey.VPK_KeepRatio);
		}
		
		void ClickCutOut(object sender, EventArgs e)
		{
		  	// Enabling or disabling cut-out recomputes play times and reloads the fields; when
		  	// disabled they show the full 0..total range.
		  	EnableCutOut(this.CutOutEnable.Checked);
		  	this.videoParam_.CutOutEnable_VP = this.CutOutEnable.Checked;
		  	CutOutExecute();
		  	LoadVideoPlayTimes();
		}
		
		void ClickCOSet(object sender, EventArgs e)
		{
		  	// The picked time of day is turned into seconds from the start; 01:02:05 gives 3725.
		  	this.videoParam_.CutOutStartTime_VP = Convert.ToUInt32(this.CO_Start_Value.Value.Hour*3600 + this.CO_Start_Value.Value.Minute*60 + this.CO_Start_Value.Value.Second);
		  	this.videoParam_.CutOutEndTime_VP = Convert.ToUInt32(this.CO_End_Value.Value.Hour*3600 + this.CO_End_Value.Value.Minute*60 + this.CO_End_Value.Value.Second);
		  	// Neither bound is compared with the other here; the ranges that COValueEnter sets on
		  	// the pickers keep start below end while they are edited.
		  	CutOutExecute();
		}

		void RT_Value_ValueChanged(object sender, EventArgs e)
		{
		  	// This also fires when LoadReplayTimes sets a different value, so loading a node can
		  	// send VPK_ReplayTimes to the render.
		  	this.videoParam_.ReplayTimes_VP = (int)this.RT_Value.Value;
		  	this.currentVideoRender_.ChangeVideoParam(VideoParam.VideoParamKey.VPK_ReplayTimes);
		}
		
		void VolumeProgressValueChanged(object sender, EventArgs e)
		{
		  	// Like the replay count, this also fires when LoadVolumePercent changes the bar.
		  	this.videoParam_.VolumePercent_VP = this.VolumeProgress.Value;
		  	this.currentVideoRender_.ChangeVideoParam(VideoParam.VideoParamKey.VPK_Volume);
		}
		
		private void CutOutExecute()
		{
			// Play times are recomputed before the render is told, and the bar follows the new
			// current position.
			this.videoParam_.ComputePlayTimes();
			// Setting State_Start also replaces an earlier State_Error written by
			// SetVideoCurrentPosition.
			this.videoParam_.State_VP = VideoState.State_Start;
			this.currentVideoRender_.ChangeVideoParam(VideoParam.VideoParamKey.VPK_CutOut);
			this.VideoProgress.Value = (int)this.videoParam_.CurrentPosTime_VP;
			UpdateProgressTime();
			
			// Polling resumes if the timer was stopped, for example between a TimeOut and its
			// report.
			if(!(this.standardTimer_.Enabled))
			{
				this.standardTimer_.Start();
			}
		}

		/// <summary>
		/// The bar's seconds are formatted and parsed on the fixed day; 3725 gives 2000/1/1
		/// 01:02:05.
		/// </summary>
		private void UpdateProgressTime()
		{
			string s;
			s = ConvertTime(this.VideoProgress.Value);
			this.CurrentPosTime.Value = DateTime.Parse(minYear_ + s);
		}

		void ProgressValueChanged(object sender, EventArgs e)
		{
		  	UpdateProgressTime();
		}
		
		void ProgressScroll(object sender, EventArgs e)
		{
		  	TrackBar t = sender as TrackBar;
		  	// Scroll events from any other track bar are ignored.
		  	if(t == null || t != this.VideoProgress)
		  	{
		  		return;
		  	}
		  	
		  	// When no drag is in progress, for example a keyboard scroll, the bar snaps back to
		  	// the current play position.
		  	if(!this.updateFlag_)
		  	{
				this.VideoProgress.Value = (int)this.videoParam_.CurrentPosTime_VP;
		  	}
		}

		void ProgressMouseClick(object sender, MouseEventArgs e)
		{
			// Right and middle clicks leave the drag state unchanged.
			if(e.Button != MouseButtons.Left)
			{
				return;
			}
		  	
			// MouseDown and MouseUp both land here, so the flag is true while the left button is
			// held on the bar and false after release.
			this.updateFlag_ = !this.updateFlag_;
		  	if(this.updateFlag_)
		  	{
				// The position at press time is kept so that a click without a drag sends no seek
				// on release.
				this.oldVideoPos_ = this.VideoProgress.Value;
		  	}
		  	else
		  	{
				if(oldVideoPos_ != this.VideoProgress.Value)
				{
					// A drag outside the played range is pulled back to StartTime_VP or EndTime_VP
					// before seeking.
					if(this.VideoProgress.Value < (int)this.videoParam_.StartTime_VP)
					{
						this.VideoProgress.Value = (int)this.videoParam_.StartTime_VP;
					}
					else if(this.VideoProgress.Value > (int)this.videoParam_.EndTime_VP)
					{
						this.VideoProgress.Value = (int)this.videoParam_.EndTime_VP;
					}
					
					// The clamped bar value becomes the new position; with a played range of
					// 60..120, a drop at 200 seeks to 120.
					this.videoParam_.CurrentPosTime_VP = (uint)this.VideoProgress.Value;
					this.currentVideoRender_.ChangeVideoParam(VideoParam.VideoParamKey.VPK_Seek);
					UpdateProgressTime();
			
					if(!(this.standardTimer_.Enabled))
					{
						this.standardTimer_.Start();
					}
				}
		  	}
		}
		
		void TimeOut(object source, EventArgs e)
		{
			// The timer is one-shot: it stops and asks for the position, and is started again only
			// where Start is called, as in SetVideoCurrentPosition.
			this.standardTimer_.Stop();
			// Nothing from this call is used here.
			VideoPlayer.Instance.GetCurrentPosition(this.videoParam_.VideoID_VP);
		}
		
		/// <summary>
		/// Advances the position locally by one second instead of asking the player, and stops and
		/// restarts the timer around the wrap-around seek.
		/// </summary>
		private void SetVideoProgressValue()
		{
		  	if(this.videoParam_ == null)
		  	{
		  		return;
		  	}
		  	
		  	// Advances one second per tick and wraps to StartTime_VP with a seek once EndTime_VP
		  	// is reached.
		  	if(++this.videoParam_.CurrentPosTime_VP >= this.videoParam_.EndTime_VP)
		  	{
		  		this.standardTimer_.Stop();
		  		this.videoParam_.CurrentPosTime_VP = this.videoParam_.StartTime_VP;
				this.currentVideoRender_.ChangeVideoParam(VideoParam.VideoParamKey.VPK_Seek);
				this.VideoProgress.Value = (int)this.videoParam_.CurrentPosTime_VP;

				this.standardTimer_.Start();
		  	}

		  	if(!this.updateFlag_)
		  	{
				this.VideoProgress.Value = (int)this.videoParam_.CurrentPosTime_VP;
		  	}
		}

		/// <summary>
		/// Resets the panel to its idle state, used both before loading a node and when finishing.
		/// </summary>
		private void InitMember()
		{
			if(this.standardTimer_ != null)
			{
				this.standardTimer_.Stop();
			}
		  	// -1 is never a bar value, so no leftover press position can match.
		  	this.oldVideoPos_ = -1;
		  	this.updateFlag_ = false;
		  	if(this.videoParam_ != null)
		  	{
				this.videoParam_.PreviewModel_VP = false;
			}
			
		  	// Timing goes back to the render once the panel lets go of the node.
		  	if(videoNode_ != null && videoNode_.VideoRender_VR != null)
		  	{
				videoNode_.VideoRender_VR.StartTimerToTiming2();
		  	}
		  	
		  	InitMember2();
		  	// The panel stays disabled until LoadVideoParamToUI enables it again.
		  	this.Enabled = false;
		}
		
		private void InitMember2()
		{
		  	this.SA_X_Value.Minimum = 0;
		  	this.SA_Y_Value.Minimum = 0;
		  	this.SA_W_Value.Minimum = 1;
		  	this.SA_H_Value.Minimum = 1;
		  	
		  	// Area limits go back to the designer range so that the next node's values can be
		  	// loaded before SetUIRange narrows them again.
		  	this.SA_X_Value.Maximum = 999999;
		  	this.SA_Y_Value.Maximum = 999999;
		  	this.SA_W_Value.Maximum = 999999;
		  	this.SA_H_Value.Maximum = 999999;
		  	
		  	// CO_End_Value's MinDate is lowered first because COValueEnter may have raised it, and
		  	// a picker throws when Value is set below MinDate.
		  	this.CO_Start_Value.Value = new System.DateTime(2000,1,1,0,0,0,0);
		  	this.CO_End_Value.MinDate = new System.DateTime(2000,1,1,0,0,0,0);
		  	this.CO_End_Value.Value = new System.DateTime(2000,1,1,0,0,0,0);
		  	this.CurrentPosTime.Value = new System.DateTime(2000,1,1,0,0,0,0);
		  	// The bar's Maximum is left from the last node; 0 is at its lower end.
		  	this.VideoProgress.Value = 0;
		}

		void SAValueEnter(object sender, EventArgs e)
		{
			
		}

		void SAValueLeave(object sender, EventArgs e)
		{
			// This handler is also attached to RT_Value, so the replay count gets the same
			// restore.
			NumericUpDown n = sender as NumericUpDown;
			if(n == null)
				return;

			// A field cleared by the user gets its last valid value written back.
			if(n.Text == "")
			{
				n.Text = Convert.ToString(n.Value);
			}
		}

		void COValueEnter(object sender, EventArgs e)
		{
			DateTimePicker d = sender as DateTimePicker;
			if(d == null)
				return;

			// Entering the start picker caps it one second below the end time; for an end of
			// 00:01:40 (100 s) the start can go up to 00:01:39.
			if(d == this.CO_Start_Value)
			{
				DateTime time = this.CO_End_Value.Value;
				int hour = time.Hour;
				int minute = time.Minute;
				int second = time.Second;
				int times1 = hour*3600 + minute*60 + second;
				// With an end of 00:00:00 there is no earlier second, so the start is held at
				// 00:00:00.
				if(times1 < 1)
				{
					//start time can not set any thing;
					this.CO_Start_Value.MaxDate = new System.DateTime(2000,1,1,0,0,0);
				}
				else
				{
				  	times1--;
					this.CO_Start_Value.MaxDate = new System.DateTime(2000,1,1,times1/3600,(times1%3600)/60,times1%60);
				}
			}
			else if(d == this.CO_End_Value)
			{
				DateTime time = this.CO_Start_Value.Value;
				int hour = time.Hour;
				int minute = time.Minute;
				int second = time.Second;
				int times1 = hour*3600 + minute*60 + second;
				// Entering the end picker sets its floor one second after the start, but never
				// past the total length.
				if(times1 >= (int)this.videoParam_.TotalTimes_VP)
				{
					times1 = (int)this.videoParam_.TotalTimes_VP;
					this.CO_End_Value.MinDate = new System.DateTime(2000,1,1, times1/3600, (times1%3600)/60,times1%60);
				}
				else
				{
				  	// A start of 00:01:39 (99 s) gives the end picker a floor of 00:01:40.
				  	times1++;
					this.CO_End_Value.MinDate = new System.DateTime(2000,1,1, times1/3600, (times1%3600)/60,times1%60);
				}
			}
		}

		//语言翻译初始化
		private void UIInit(TranslateEventArgs e)
		{
			FileName.Text   = e.Tr.Tr("VideoClient", "File Name");
			VideoInfo.Text = e.Tr.Tr("VideoClient", "VideoInfo");
			SourceSize.Text = e.Tr.Tr("VideoClient", "Source Size");
			SS_Width.Text = e.Tr.Tr("VideoClient", "Width");
			SS_Height.Text = e.Tr.Tr("VideoClient", "Height");
			VideoShowArea.Text = e.Tr.Tr("VideoClient", "Specify Area");
			SA_X.Text = e.Tr.Tr("VideoClient", "X");
			SA_Y.Text = e.Tr.Tr("VideoClient", "Y");
			SA_Width.Text = e.Tr.Tr("VideoClient", "Width");
			SA_Height.Text = e.Tr.Tr("VideoClient", "Height");
			SA_Set.Text = e.Tr.Tr("VideoClient", "Set");
			VideoSetting.Text = e.Tr.Tr("VideoClient", "VideoSetting");
			KeepRatio.Text = e.Tr.Tr("VideoClient", "Maintain Aspect Ratio");
			SpecifyArea.Text = e.Tr.Tr("VideoClient", "Specify the Video Display Area");
			CutOutEnable.Text = e.Tr.Tr("VideoClient", "Cut Out Enable");
			CutOut.Text = e.Tr.Tr("VideoClient", "Cut Out");
			CO_Start.Text = e.Tr.Tr("VideoClient", "Start");
			CO_End.Text = e.Tr.Tr("VideoClient", "End");
			ReplayTimes.Text = e.Tr.Tr("VideoClient", "Replay Times: ");
			CO_Set.Text = e.Tr.Tr("VideoClient", "Set");
			Volume.Text = e.Tr.Tr("VideoClient", "Volume");
			VideoSeek.Text = e.Tr.Tr("VideoClient", "Seek");
			VideoDuration.Text = e.Tr.Tr("VideoClient", "Duration");
		}
		
		void TranslateEventHandler(object sender, Zenrotro.Translation.TranslateEventArgs e)
		{
			UIInit(e);
		}
		
		/// <summary>
		/// Shared by the four area fields and RT_Value.
		/// </summary>
		void KeyInputFilter(object sender, KeyPressEventArgs e)
		{
			// Blocks decimal, sign and group characters so only whole non-negative numbers can be
			// typed.
			if( e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar == ',')
				e.Handled=true;
		}
		#endregion
		
		delegate void InvokeSetValue();

		/// <summary>
		/// Client instance.
		/// </summary>
		static VideoClient instance_ = null;

		/// <summary>
		/// The pickers' values are parsed as full dates (Mono's DateTimePicker.Text would parse only
		/// its "HH:mm:ss" format), so every time string is prefixed with this fixed day to keep it
		/// inside the MinDate/MaxDate range set on 2000/1/1.
		/// </summary>
		private static readonly string minYear_ = "2000/1/1 ";
		/// <summary>
		/// Parsed with minYear_ to give the pickers' floor, 2000/1/1 00:00:00.
		/// </summary>
		private static readonly string minTime_ = "00:00:00";
		
		private static readonly int maxVolumeValue_ = 100;
		
		/// <summary>
		/// Bar value captured at MouseDown and compared at MouseUp to decide whether to seek.
		/// </summary>
		private int oldVideoPos_ = -1;
		
		/// <summary>
		/// Render of the loaded node; every settings handler reports its change to it through
		/// ChangeVideoParam.
		/// </summary>
		private VideoRender currentVideoRender_;
		/// <summary>
		/// One-shot one-second poll timer, restarted after each reported position.
		/// </summary>
		private System.Windows.Forms.Timer standardTimer_;
		/// <summary>
		/// True while the left button is held on the bar; reported positions leave the bar alone
		/// then.
		/// </summary>
		private bool updateFlag_;
		/// <summary>
		/// Parameters shared with the render; edits are written here before the render is told
		/// which key changed.
		/// </summary>
		private VideoParam videoParam_;
		private bool valueChangeFlag_;
		/// <summary>
		/// Kept so InitMember can restart this node's render timer after the panel lets go.
		/// </summary>
		private VideoNode videoNode_;
	}
}
