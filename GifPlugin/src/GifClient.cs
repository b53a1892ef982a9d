/*
 * A Windows Forms panel that shows a GIF node's file details and edits its display, clear and hold
 * effect settings. Init takes a node, marks it for preview and copies its values into the controls
 * while eventFlag_ is off, and Finish clears the preview mark. Each change handler writes the
 * chosen value back to the node and asks the node's GifRender_GR to refresh one phase: CVHS_IN for
 * display, CVHS_OUT for clear, CVHS_REMAIN for hold. The two effect lists are DataTables refilled
 * from DynamicImage on every Translated event, and each row keeps the effect's d3d_index next to
 * its name. Instance hands out a single shared form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zenrotro;
using Zenrotro.Plugin;
using Zenrotro.Translation;

namespace GifPlugin
{
	public class GifClient : Form, INodeClient
	{
		#region 成员变量
		/// <summary>
		/// Assigned only inside Instance, so Client (which reads this field directly) returns null
		/// until Instance has been read once.
		/// </summary>
		private static GifClient instance_;

		/// <summary>
		/// Null when Init was given a node that is not a GifNode; the change handlers read it
		/// without a null check, and Init disables the form in that case.
		/// </summary>
		private GifNode gifNode_;

		/// <summary>
		/// Rows of (name, d3d_index) for display effects, bound to DispEffect in the constructor; a
		/// row's position is what the combo box selects.
		/// </summary>
		private DataTable dispEffectDT_ = new DataTable();
		
		/// <summary>
		/// Same layout as dispEffectDT_, bound to ClearEffect.
		/// </summary>
		private DataTable clearEffectDT_ = new DataTable();

		/// <summary>
		/// While false, the change handlers return early, so values set from code are not written
		/// back to the node and no preview update runs.
		/// </summary>
		private bool eventFlag_ = true;

		#endregion
		
		#region 属性
		
		/// <summary>
		/// 单实例
		/// </summary>
		public static GifClient Instance
		{
            get
            {
                // Created on first use; the constructor is private, so this is the only way to get
                // an instance.
                if(null == instance_)
                {
                    instance_ = new GifClient();
                }

				return instance_;
			}
		}


		/// <summary>
		/// Form客户端
		/// </summary>
		public Form Client
		{
			get
			{
				// Returns the field rather than going through Instance.
				return instance_;
			}
		}
		
		#endregion
		
		
		#region 接口方法
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="node"></param>
        public void Init(Zenrotro.Data.Node node)
        {
            // The as cast yields null for any other node type instead of throwing.
            gifNode_ = node as GifNode;
            
            if(null == gifNode_)
               {
            	   // A disabled form takes no user input, so the handlers below are not reached
            	   // through the controls while gifNode_ is null.
            	   this.Enabled = false;
            	   return;
               }
            
            this.Enabled = true;
            
            //标志选中了该节点，快速进行预览
            gifNode_.PreviewModule = true;
            
            // Populating the controls raises their change events; the flag keeps those from
            // writing the same values back.
            eventFlag_ = false;
            
            LoadParamToUI();

			eventFlag_ = true;
        }
		
		
		/// <summary>
		/// 结束
		/// </summary>
		public void Finish()
		{
			// Undoes the preview flag set in Init.
			if(null == gifNode_)
			{
				return;
			}
			gifNode_.PreviewModule = false;
		}

		#endregion
		
		#region 初始化

		private GifClient()
		{
			// Must run first: it creates DispEffect, ClearEffect and the other controls used
			// below.
			InitializeComponent();
			
			//列表数据绑定与关联
			dispEffectDT_.Columns.Add("name");
            // The "index" column is untyped, so values come back as strings and are parsed with
            // int.Parse wherever they are read.
            dispEffectDT_.Columns.Add("index");
            DispEffect.DataSource = dispEffectDT_;
            DispEffect.DisplayMember="name";
            DispEffect.ValueMember="index";

            clearEffectDT_.Columns.Add("name");
            clearEffectDT_.Columns.Add("index");
            ClearEffect.DataSource = clearEffectDT_;
            ClearEffect.DisplayMember="name";
            ClearEffect.ValueMember="index";
            
            // The effect tables are only filled in InitUI, so both lists stay empty until a
            // Translated event is raised.
            LanguageManager.Instance.Translated += TranslateEventHandler;
		}
		#endregion
		
		#region Im 逻辑

		/// <summary>
		/// 加载参数到UI
		/// </summary>
        private void LoadParamToUI()
		{
        	if(null == gifNode_)
        	{
        		return;
        	}

        	// The size boxes are read-only and only show the node's values.
        	FilePath.Text = gifNode_.FileName;
        	Width_V.Text =  Convert.ToString(gifNode_.PictureWidth);
        	Height_V.Text = Convert.ToString(gifNode_.PictureHeight);

        	//计算列表SelectdIndex
			for(int index=0; index<dispEffectDT_.Rows.Count; index++)
			{
				// Rows are matched on the stored "index" value, not on row position. If no row
				// matches, the previous selection stays.
				if(int.Parse(dispEffectDT_.Rows[index]["index"].ToString()) == gifNode_.DispEffectIndex)
				{
					// Setting SelectedIndex raises DispEffect_SelectedIndexChanged, which updates
					// DispInterval.Enabled even though the flag is off.
					DispEffect.SelectedIndex = index;
					break;
				}
			}
        	
        	// Same match for the clear list, against ClearEffectIndex.
        	for(int index=0; index<clearEffectDT_.Rows.Count; index++)
			{
				if(int.Parse(clearEffectDT_.Rows[index]["index"].ToString()) == gifNode_.ClearEffectIndex)
				{
					ClearEffect.SelectedIndex = index;
					break;
				}
			}
        	
        	// The interval lists hold nine fixed items, "1 / 5" through "5", so a stored index
        	// must be -1..8; anything else makes ComboBox throw.
        	DispInterval.SelectedIndex = gifNode_.DispIntervalIndex;
        	ClearInterval.SelectedIndex = gifNode_.ClearIntervalIndex;
        	// The spinner counts tenths of a second (see the "0.1S" label) and RemainDelay is a
        	// hundred times that, e.g. 5000 shows as 50. Integer division drops the rest, so 5050
        	// also shows 50, and a result outside 0..9999 makes NumericUpDown throw.
        	HoldInterval.Value = gifNode_.RemainDelay / 100;

        	//有时GifRender_GR出现无法构造的异常信息，不知原因
        	if(null == gifNode_.GifRender_GR)
        	{
        		// Only reported on the console; loading then continues.
        		System.Console.WriteLine("\n\n\n\n\n\n------error and dispose this error!------");
        		System.Console.WriteLine(gifNode_.FileName);
        		// A missing renderer is rebuilt so the frame count and play time can still be
        		// read.
        		gifNode_.GifRender_GR = new GifRender(gifNode_);
        	}
        	// Read after the check above, so GifRender_GR is set here.
        	Frames_V.Text = Convert.ToString(gifNode_.GifRender_GR.FrameCounts);
        	// Duration is divided by 1000 and shown in seconds, e.g. 2500 becomes "2.5S".
        	Duration_V.Text = Convert.ToString(gifNode_.GifRender_GR.Duration / 1000.0f) + "S";
		}
        
        
		/// <summary>
		/// 语言界面初始化
		/// </summary>
		private void InitUI(TranslateEventArgs e)
		{
			// Each text is looked up under the "GifClient" context, using its English wording as
			// the key.
			FileAttribute.Text = e.Tr.Tr("GifClient", "File Attribute");
			Path_T.Text = e.Tr.Tr("GifClient", "File Path");
			Width_T.Text = e.Tr.Tr("GifClient", "Width");
			Height_T.Text = e.Tr.Tr("GifClient", "Height");
			Frames.Text = e.Tr.Tr("GifClient", "Frames");
			Duration.Text = e.Tr.Tr("GifClient", "Duration");
			
			Effect.Text = e.Tr.Tr("GifClient", "Effect");
			Display.Text = e.Tr.Tr("GifClient", "Display");
			Clear.Text = e.Tr.Tr("GifClient", "Clear");
			Hold.Text = e.Tr.Tr("GifClient", "Hold");
			NoEffect.Text = e.Tr.Tr("GifClient", "No Effect");
			Random.Text = e.Tr.Tr("GifClient", "Random");
			
			// Clearing the tables drops the selection, so the positions are saved first and
			// restored by position afterwards. This assumes the rebuilt lists keep the same order.
			int dispEffectIndex = DispEffect.SelectedIndex;
			// Either saved position is -1 when nothing is selected, as on the first translation
			// after construction.
			int clearEffectIndex = ClearEffect.SelectedIndex;
			
			eventFlag_ = false;//语言切换，但不引发事件，以免触发数据更新
			
			dispEffectDT_.Clear();
			clearEffectDT_.Clear();
			
			// Fetched again on every language change, so names come back translated while
			// d3d_index values stay as the lists give them.
			List<DynamicImageItem> dispList = DynamicImage.DispEffectList();
			List<DynamicImageItem> clearList = DynamicImage.ClearEffectList();
			
			//添加转换效果
            foreach(DynamicImageItem di in dispList)
            {
            	DataRow dr = dispEffectDT_.NewRow();
            	dr["name"] = di.name;
            	// The d3d_index is what is stored on the node; the row position is only used for
            	// selection.
            	dr["index"] = di.d3d_index;
            	dispEffectDT_.Rows.Add(dr);
            }

			//添加清除效果
            foreach(DynamicImageItem di in clearList)
            {
            	DataRow dr = clearEffectDT_.NewRow();
            	dr["name"] = di.name;
            	dr["index"] = di.d3d_index;
            	clearEffectDT_.Rows.Add(dr);
            }
			
			// Restoring -1 leaves nothing selected; a saved position beyond the new row count
			// would make ComboBox throw.
			DispEffect.SelectedIndex = dispEffectIndex;
			ClearEffect.SelectedIndex = clearEffectIndex;
			
			eventFlag_ = true;//事件结束
		}
		
		
		/// <summary>
		/// 翻译改变引发的界面原语言更变
		/// </summary>
		private void TranslateEventHandler(object sender, TranslateEventArgs e)
		{
			// Any language change rebuilds the labels and both effect lists.
			InitUI(e);
		}

		#region 特效列表选项触发事件
		/// <summary>
		/// 显示效果列表联动事件
		/// </summary>
		void DispEffect_SelectedIndexChanged(object sender, EventArgs e)
		{
			//立即联动UI和特效
			if(DispEffect.SelectedIndex == 1)
			{
				// Position 1 is the row the No Effect button selects; its speed choice is
				// disabled. This runs before the flag check, so it also follows selections made
				// from code.
				DispInterval.Enabled = false;
			}
			else
			{
				DispInterval.Enabled = true;
			}
			
			if(false == eventFlag_)
			{
				return;
			}
			
			// The selected row's d3d_index, not its position, is what the node stores;
			// LoadParamToUI maps it back to a position.
			gifNode_.DispEffectIndex = Int32.Parse(dispEffectDT_.Rows[DispEffect.SelectedIndex]["index"].ToString());
			
			gifNode_.GifRender_GR.UpdateEffect(Zenrotro.D3DRenderer.EffectProcess.CVHS_IN);
		}


		/// <summary>
		/// 清除效果列表联动事件
		/// </summary>
		void ClearEffect_SelectedIndexChanged(object sender, EventArgs e)
		{
			//立即联动UI和特效
			if(ClearEffect.SelectedIndex == 1)
			{
				// Position 1 of the clear list is also the No Effect row.
				ClearInterval.Enabled = false;
			}
			else
			{
				ClearInterval.Enabled = true;
			}
			
			if(false == eventFlag_)
			{
				return;
			}
			
			// Clear-side changes refresh the CVHS_OUT phase, while display-side changes use
			// CVHS_IN.
			gifNode_.ClearEffectIndex = Int32.Parse(clearEffectDT_.Rows[ClearEffect.SelectedIndex]["index"].ToString());
			
			gifNode_.GifRender_GR.UpdateEffect(Zenrotro.D3DRenderer.EffectProcess.CVHS_OUT);
		}


		/// <summary>
		/// 显示效果时间选择联动事件
		/// </summary>
		void DispInterval_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(false == eventFlag_)
			{
				return;
			}
			
			// Unlike the effects, the interval is stored as the raw list position, which
			// LoadParamToUI puts straight back into SelectedIndex.
			gifNode_.DispIntervalIndex = DispInterval.SelectedIndex;
			
			gifNode_.GifRender_GR.UpdateEffect(Zenrotro.D3DRenderer.EffectProcess.CVHS_IN);
		}


		/// <summary>
		/// 清除效果时间选择联动事件
		/// </summary>
		void ClearInterval_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(false == eventFlag_)
			{
				return;
			}
			
			gifNode_.ClearIntervalIndex = ClearInterval.SelectedIndex;
			
			gifNode_.GifRender_GR.UpdateEffect(Zenrotro.D3DRenderer.EffectProcess.CVHS_OUT);
		}
		#endregion
		#region 按钮触发事件

		/// <summary>
		/// 无效果
		/// </summary>
		private void NoEffect_Click(object sender, EventArgs e)
		{
			eventFlag_ = false;
			
			// The flag is off here, so the handlers below do not write and refresh once per list;
			// the values are written and refreshed once each afterwards.
			DispEffect.SelectedIndex = 1;
			ClearEffect.SelectedIndex = 1;
			
			// Read from the rows now at position 1, so the node gets those rows' d3d_index values.
			gifNode_.DispEffectIndex = Int32.Parse(dispEffectDT_.Rows[DispEffect.SelectedIndex]["index"].ToString());
			gifNode_.ClearEffectIndex = Int32.Parse(clearEffectDT_.Rows[ClearEffect.SelectedIndex]["index"].ToString());
			
			gifNode_.GifRender_GR.UpdateEffect(Zenrotro.D3DRenderer.EffectProcess.CVHS_IN);
			gifNode_.GifRender_GR.UpdateEffect(Zenrotro.D3DRenderer.EffectProcess.CVHS_OUT);
			
			eventFlag_ = true;
			
			// Set here as well because the selection handlers only run when the position actually
			// changes; if both lists were already at 1 nothing else would disable them.
			DispInterval.Enabled = false;
			ClearInterval.Enabled = false;
		}


		/// <summary>
		/// 随机
		/// </summary>
		private void Random_Click(object sender, EventArgs e)
		{
			eventFlag_ = false;
			
			// Position 0 is the row the Random button selects.
			DispEffect.SelectedIndex = 0;
			ClearEffect.SelectedIndex = 0;
			
			gifNode_.DispEffectIndex = Int32.Parse(dispEffectDT_.Rows[DispEffect.SelectedIndex]["index"].ToString());
			gifNode_.ClearEffectIndex = Int32.Parse(clearEffectDT_.Rows[ClearEffect.SelectedIndex]["index"].ToString());

			gifNode_.GifRender_GR.UpdateEffect(Zenrotro.D3DRenderer.EffectProcess.CVHS_IN);
			gifNode_.GifRender_GR.UpdateEffect(Zenrotro.D3DRenderer.EffectProcess.CVHS_OUT);
			
			eventFlag_ = true;
			
			// Random keeps both speed choices available, unlike No Effect.
			DispInterval.Enabled = true;
			ClearInterval.Enabled = true;
		}
		#endregion
		#region 其他控件事件

		/// <summary>
		/// 停顿时间
		/// </summary>
		private void HoldInterval_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only whole, non-negative numbers can be typed.
			if(e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar == ',')
			{
				// Marking the key handled keeps the character out of the box; digits, Backspace
				// and other keys still pass.
				e.Handled = true;
			}
		}


		/// <summary>
		/// 停顿时间
		/// </summary>
		private void HoldInterval_ValueChanged(object sender, EventArgs e)
		{
			if(false == eventFlag_)
			{
				return;
			}
			
			// Reverse of the load: 50 stores 5000.
			gifNode_.RemainDelay = (int)HoldInterval.Value * 100;
			// Refreshes only the hold phase, leaving the display and clear effects as they are.
			gifNode_.GifRender_GR.UpdateEffect(Zenrotro.D3DRenderer.EffectProcess.CVHS_REMAIN);
		}
		
		/// <summary>
		/// Runs when focus leaves the hold box.
		/// </summary>
		private void HoldValueLeave(object sender, EventArgs e)
		{
			// The handler is only wired to HoldInterval; any other sender is ignored.
			NumericUpDown nud = sender as NumericUpDown;
			if(null == nud)
			{
				return;
			}
			
			//解决直接输入数字，不触发ValueChanged事件
			if(nud.Text == "")
			{
				// An emptied box still holds its last Value; writing it back shows that value
				// again.
				nud.Text = Convert.ToString(nud.Value);
			}
		}
		#endregion
		#endregion

		#region 窗体设计器生成的代码

		/// <summary>
		/// InitializeComponent does not assign it, so Dispose skips it while it stays null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private GroupBox FileAttribute;
		private TextBox Height_V;
		private Label Height_T;
		private TextBox Width_V;
		private Label Width_T;
		private TextBox FilePath;
		private Label Path_T;
		private GroupBox Effect;
		private ComboBox ClearInterval;
		private ComboBox DispInterval;
		private ComboBox ClearEffect;
		private ComboBox DispEffect;
		private Button Random;
		private NumericUpDown HoldInterval;
		private Button NoEffect;
		/// <summary>
		/// Holds the fixed "0.1S" unit text; InitUI does not translate it.
		/// </summary>
		private Label label6;
		private Label Hold;
		private Label Clear;
		private Label Display;
		private TextBox Duration_V;
		private Label Duration;
		private TextBox Frames_V;
		private Label Frames;

		/// <summary>
		/// Disposes components when it exists, then lets Form release the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds two group boxes docked to the top: file details with read-only boxes, and effect
		/// settings. It also subscribes every handler above. HoldInterval ranges from 0 to 9999 and
		/// starts at 50, which LoadParamToUI replaces from RemainDelay.
		/// </summary>
		private void InitializeComponent()
		{
			this.FileAttribute = new System.Windows.Forms.GroupBox();
			this.Duration_V = new System.Windows.Forms.TextBox();
			this.Duration = new System.Windows.Forms.Label();
			this.Frames_V = new System.Windows.Forms.TextBox();
			this.Frames = new System.Windows.Forms.Label();
			this.Height_V = new System.Windows.Forms.TextBox();
			this.Height_T = new System.Windows.Forms.Label();
			this.Width_V = new System.Windows.Forms.TextBox();
			this.Width_T = new System.Windows.Forms.Label();
			this.FilePath = new System.Windows.Forms.TextBox();
			this.Path_T = new System.Windows.Forms.Label();
			this.Effect = new System.Windows.Forms.GroupBox();
			this.ClearInterval = new System.Windows.Forms.ComboBox();
			this.DispInterval = new System.Windows.Forms.ComboBox();
			this.ClearEffect = new System.Windows.Forms.ComboBox();
			this.DispEffect = new System.Windows.Forms.ComboBox();
			this.Random = new System.Windows.Forms.Button();
			this.HoldInterval = new System.Windows.Forms.NumericUpDown();
			this.NoEffect = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.Hold = new System.Windows.Forms.Label();
			this.Clear = new System.Windows.Forms.Label();
			this.Display = new System.Windows.Forms.Label();
			this.FileAttribute.SuspendLayout();
			this.Effect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HoldInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// FileAttribute
			// 
			this.FileAttribute.Controls.Add(this.Duration_V);
			this.FileAttribute.Controls.Add(this.Duration);
			this.FileAttribute.Controls.Add(this.Frames_V);
			this.FileAttribute.Controls.Add(this.Frames);
			this.FileAttribute.Controls.Add(this.Height_V);
			this.FileAttribute.Controls.Add(this.Height_T);
			this.FileAttribute.Controls.Add(this.Width_V);
			this.FileAttribute.Controls.Add(this.Width_T);
			this.FileAttribute.Controls.Add(this.FilePath);
			this.FileAttribute.Controls.Add(this.Path_T);
			this.FileAttribute.Dock = System.Windows.Forms.DockStyle.Top;
			this.FileAttribute.Location = new System.Drawing.Point(0, 0);
			this.FileAttribute.Name = "FileAttribute";
			this.FileAttribute.Size = new System.Drawing.Size(494, 125);
			this.FileAttribute.TabIndex = 0;
			this.FileAttribute.TabStop = false;
			this.FileAttribute.Text = "File Attribute";
			// 
			// Duration_V
			// 
			this.Duration_V.Location = new System.Drawing.Point(334, 90);
			this.Duration_V.Name = "Duration_V";
			this.Duration_V.ReadOnly = true;
			this.Duration_V.Size = new System.Drawing.Size(56, 21);
			this.Duration_V.TabIndex = 9;
			this.Duration_V.Text = "0";
			// 
			// Duration
			// 
			this.Duration.Location = new System.Drawing.Point(264, 93);
			this.Duration.Name = "Duration";
			this.Duration.Size = new System.Drawing.Size(55, 12);
			this.Duration.TabIndex = 8;
			this.Duration.Text = "Duration";
			this.Duration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Frames_V
			// 
			this.Frames_V.Location = new System.Drawing.Point(334, 57);
			this.Frames_V.Name = "Frames_V";
			this.Frames_V.ReadOnly = true;
			this.Frames_V.Size = new System.Drawing.Size(56, 21);
			this.Frames_V.TabIndex = 7;
			this.Frames_V.Text = "0";
			// 
			// Frames
			// 
			this.Frames.Location = new System.Drawing.Point(282, 60);
			this.Frames.Name = "Frames";
			this.Frames.Size = new System.Drawing.Size(37, 12);
			this.Frames.TabIndex = 6;
			this.Frames.Text = "Frames";
			this.Frames.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Height_V
			// 
			this.Height_V.Location = new System.Drawing.Point(92, 90);
			this.Height_V.Name = "Height_V";
			this.Height_V.ReadOnly = true;
			this.Height_V.Size = new System.Drawing.Size(56, 21);
			this.Height_V.TabIndex = 5;
			this.Height_V.Text = "0";
			// 
			// Height_T
			// 
			this.Height_T.Location = new System.Drawing.Point(39, 93);
			this.Height_T.Name = "Height_T";
			this.Height_T.Size = new System.Drawing.Size(39, 12);
			this.Height_T.TabIndex = 4;
			this.Height_T.Text = "Height";
			this.Height_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Width_V
			// 
			this.Width_V.Location = new System.Drawing.Point(92, 57);
			this.Width_V.Name = "Width_V";
			this.Width_V.ReadOnly = true;
			this.Width_V.Size = new System.Drawing.Size(56, 21);
			this.Width_V.TabIndex = 3;
			this.Width_V.Text = "0";
			// 
			// Width_T
			// 
			this.Width_T.Location = new System.Drawing.Point(39, 60);
			this.Width_T.Name = "Width_T";
			this.Width_T.Size = new System.Drawing.Size(39, 12);
			this.Width_T.TabIndex = 2;
			this.Width_T.Text = "Width";
			this.Width_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// FilePath
			// 
			this.FilePath.Location = new System.Drawing.Point(92, 22);
			this.FilePath.Name = "FilePath";
			this.FilePath.ReadOnly = true;
			this.FilePath.Size = new System.Drawing.Size(396, 21);
			this.FilePath.TabIndex = 1;
			// 
			// Path_T
			// 
			this.Path_T.Location = new System.Drawing.Point(6, 25);
			this.Path_T.Name = "Path_T";
			this.Path_T.Size = new System.Drawing.Size(80, 12);
			this.Path_T.TabIndex = 0;
			this.Path_T.Text = "File Path";
			this.Path_T.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Effect
			// 
			this.Effect.Controls.Add(this.ClearInterval);
			this.Effect.Controls.Add(this.DispInterval);
			this.Effect.Controls.Add(this.ClearEffect);
			this.Effect.Controls.Add(this.DispEffect);
			this.Effect.Controls.Add(this.Random);
			this.Effect.Controls.Add(this.HoldInterval);
			this.Effect.Controls.Add(this.NoEffect);
			this.Effect.Controls.Add(this.label6);
			this.Effect.Controls.Add(this.Hold);
			this.Effect.Controls.Add(this.Clear);
			this.Effect.Controls.Add(this.Display);
			this.Effect.Dock = System.Windows.Forms.DockStyle.Top;
			this.Effect.Location = new System.Drawing.Point(0, 125);
			this.Effect.Margin = new System.Windows.Forms.Padding(0);
			this.Effect.Name = "Effect";
			this.Effect.Padding = new System.Windows.Forms.Padding(0);
			this.Effect.Size = new System.Drawing.Size(494, 109);
			this.Effect.TabIndex = 1;
			this.Effect.TabStop = false;
			this.Effect.Text = "Effect";
			// 
			// ClearInterval
			// 
			this.ClearInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ClearInterval.FormattingEnabled = true;
			this.ClearInterval.Items.AddRange(new object[] {
			"1 / 5",
			"1 / 4",
			"1 / 3",
			"1 / 2",
			"1",
			"2",
			"3",
			"4",
			"5"});
			this.ClearInterval.Location = new System.Drawing.Point(266, 46);
			this.ClearInterval.Name = "ClearInterval";
			this.ClearInterval.Size = new System.Drawing.Size(82, 20);
			this.ClearInterval.TabIndex = 6;
			this.ClearInterval.SelectedIndexChanged += new System.EventHandler(this.ClearInterval_SelectedIndexChanged);
			// 
			// DispInterval
			// 
			this.DispInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DispInterval.FormattingEnabled = true;
			this.DispInterval.Items.AddRange(new object[] {
			"1 / 5",
			"1 / 4",
			"1 / 3",
			"1 / 2",
			"1",
			"2",
			"3",
			"4",
			"5"});
			this.DispInterval.Location = new System.Drawing.Point(266, 20);
			this.DispInterval.Name = "DispInterval";
			this.DispInterval.Size = new System.Drawing.Size(82, 20);
			this.DispInterval.TabIndex = 2;
			this.DispInterval.SelectedIndexChanged += new System.EventHandler(this.DispInterval_SelectedIndexChanged);
			// 
			// ClearEffect
			// 
			this.ClearEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ClearEffect.FormattingEnabled = true;
			this.ClearEffect.Location = new System.Drawing.Point(92, 46);
			this.ClearEffect.Name = "ClearEffect";
			this.ClearEffect.Size = new System.Drawing.Size(163, 20);
			this.ClearEffect.TabIndex = 5;
			this.ClearEffect.SelectedIndexChanged += new System.EventHandler(this.ClearEffect_SelectedIndexChanged);
			// 
			// DispEffect
			// 
			this.DispEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DispEffect.FormattingEnabled = true;
			this.DispEffect.Location = new System.Drawing.Point(92, 20);
			this.DispEffect.Name = "DispEffect";
			this.DispEffect.Size = new System.Drawing.Size(163, 20);
			this.DispEffect.TabIndex = 1;
			this.DispEffect.SelectedIndexChanged += new System.EventHandler(this.DispEffect_SelectedIndexChanged);
			// 
			// Random
			// 
			this.Random.Location = new System.Drawing.Point(354, 46);
			this.Random.Name = "Random";
			this.Random.Size = new System.Drawing.Size(118, 20);
			this.Random.TabIndex = 7;
			this.Random.Text = "Random";
			this.Random.UseVisualStyleBackColor = true;
			this.Random.Click += new System.EventHandler(this.Random_Click);
			// 
			// HoldInterval
			// 
			this.HoldInterval.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.HoldInterval.Location = new System.Drawing.Point(92, 72);
			this.HoldInterval.Maximum = new decimal(new int[] {
			9999,
			0,
			0,
			0});
			this.HoldInterval.Name = "HoldInterval";
			this.HoldInterval.Size = new System.Drawing.Size(163, 21);
			this.HoldInterval.TabIndex = 9;
			this.HoldInterval.Value = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.HoldInterval.ValueChanged += new System.EventHandler(this.HoldInterval_ValueChanged);
			this.HoldInterval.Leave += new System.EventHandler(this.HoldValueLeave);
			this.HoldInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HoldInterval_KeyPress);
			// 
			// NoEffect
			// 
			this.NoEffect.Location = new System.Drawing.Point(354, 20);
			this.NoEffect.Name = "NoEffect";
			this.NoEffect.Size = new System.Drawing.Size(118, 20);
			this.NoEffect.TabIndex = 3;
			this.NoEffect.Text = "No Effect";
			this.NoEffect.UseVisualStyleBackColor = true;
			this.NoEffect.Click += new System.EventHandler(this.NoEffect_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(266, 76);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(29, 12);
			this.label6.TabIndex = 10;
			this.label6.Text = "0.1S";
			// 
			// Hold
			// 
			this.Hold.Location = new System.Drawing.Point(6, 72);
			this.Hold.Name = "Hold";
			this.Hold.Size = new System.Drawing.Size(80, 20);
			this.Hold.TabIndex = 8;
			this.Hold.Text = "Hold";
			this.Hold.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Clear
			// 
			this.Clear.Location = new System.Drawing.Point(6, 46);
			this.Clear.Name = "Clear";
			this.Clear.Size = new System.Drawing.Size(80, 20);
			this.Clear.TabIndex = 4;
			this.Clear.Text = "Clear";
			this.Clear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Display
			// 
			this.Display.Location = new System.Drawing.Point(6, 20);
			this.Display.Name = "Display";
			this.Display.Size = new System.Drawing.Size(80, 20);
			this.Display.TabIndex = 0;
			this.Display.Text = "Display";
			this.Display.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// GifClient
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(494, 372);
			this.Controls.Add(this.Effect);
			this.Controls.Add(this.FileAttribute);
			this.Name = "GifClient";
			this.Text = "GifClient";
			this.FileAttribute.ResumeLayout(false);
			this.FileAttribute.PerformLayout();
			this.Effect.ResumeLayout(false);
			this.Effect.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.HoldInterval)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

	}
}
