/*
 * Adds a "Video" area node type to the plugin host. It supplies the node type's name, category,
 * translated label, icon, client, renderer and new VideoNode instances. AddFile lets the user pick
 * video files and passes them to Progress with the target frame tree node. InsertVideoNode builds
 * one tree entry per file and remembers it in videoTreeNode_. InsertFinish then selects the last
 * entry that was remembered.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using Zenrotro;
using Zenrotro.Plugin;
using Zenrotro.Data;
using Zenrotro.Translation;

namespace VideoPlugin
{
	public class VideoPlugin : NodePlugin 
	{
		private readonly Image icon_;
		/// <summary>
		/// The constructor also sets this, so the most recently built instance replaces any earlier
		/// one.
		/// </summary>
		private static VideoPlugin instance_;
		/// <summary>
		/// Stays null until InsertVideoNode runs. If it is still null, InsertFinish sets the
		/// selection to null and nothing is selected.
		/// </summary>
		private TreeNode videoTreeNode_; //操作完后将直接跳到该节点点
		
		public override String Type 
		{ 
			get { return "Video"; } 
		}
		
		public override Category Category 
		{ 
			get { return Category.Area; } 
		}
		
		public override string Text 
		{
			get { return LanguageManager.Instance.Tr("VideoClient", "Video"); }
		}
		
		public override Image Icon 
		{
			get { return icon_; }
		}
		
		public override INodeClient NodeClient 
		{
			get { return VideoClient.Instance; }
		}
		
		public static VideoPlugin Instance
		{		
			get 
			{ 
				if (instance_ == null)
				{
					instance_ = new VideoPlugin();
				}
				return instance_;
			}
		}
		
		public VideoPlugin()
		{
			ResourceManager rm = new ResourceManager(typeof(Resource));
			// The `as` cast yields null if the resource is missing or is not an Image, so Icon may
			// return null.
			icon_ = rm.GetObject("video") as Image;
			
			// singleton registe
			instance_ = this;
		}
		~VideoPlugin() {}
		
		public override IAreaRender CreateAreaRender(Node node)
		{
			return new VideoRender(node);
		}
		
		public override Node Create()
		{
			return new VideoNode();
		}
		
		public override void AddFile(System.Windows.Forms.TreeNode frameNode)
		{
			if (frameNode == null)
			{
				return;
			}
			
			Frame currentframe = (frameNode.Tag as Frame);
			if (currentframe == null)
			{
				return;
			}
			
			OpenFileDialog	openfiledialog = new OpenFileDialog();
			openfiledialog.Filter = HAppConfig.SupportVideo();		//支持更多则可扩展SupportVideo()	
			openfiledialog.RestoreDirectory = true;
			openfiledialog.Multiselect = true;
			openfiledialog.Title = LanguageManager.Instance.Tr("VideoClient", "Please Select Video Files");
			// The setting is checked for null first, so InitialDirectory is only set after a
			// folder has been saved.
			if (HAppConfig.Instance.GetSetting("last_video_dir") != null)
			{
				openfiledialog.InitialDirectory = HAppConfig.Instance.GetSetting2String("last_video_dir");
			}
			if (openfiledialog.ShowDialog() == DialogResult.OK)
			{
				// When several files are picked, Progress is shown modally over the main window. A
				// single file starts insertion without showing the dialog.
				if(openfiledialog.FileNames.Length > 1)
				{
					Progress.Instance.SetParam(openfiledialog.FileNames, frameNode);
					Progress.Instance.InsertStart();
					Progress.Instance.ShowDialog(RvMain.Instance);
				}
				else
				{
					Progress.Instance.SetParam(openfiledialog.FileNames, frameNode);
					Progress.Instance.InsertStart();
				}
				
				// FileName is the first selected file, and its folder is saved for the next
				// dialog.
				FileInfo 	fileInfo = new FileInfo(openfiledialog.FileName);
				HAppConfig.Instance.SetSetting("last_video_dir", fileInfo.DirectoryName);
			}
		}		
		
		/// <summary>
		/// 插入节点
		/// </summary>
		/// <param name="file"></param>
		/// <param name="frameNode"></param>
		/// <param name="totalTimes"></param>
		public void InsertVideoNode(string file, TreeNode frameNode, uint totalTimes)
		{
			if (frameNode == null)
			{
				return;
			}

			TreeNode nodeToAdd = null;
			TreeView treeview = frameNode.TreeView;
			if (treeview == null)
			{
				return;
			}
			
			VideoNode videoNode = new VideoNode();
			videoNode.SetAttribute("FilePath", file);
			videoNode.SetAttribute("EndTime", Convert.ToString((int)totalTimes));
			// Keeps the file name with its extension and drops the folder, so "C:\clips\a.mp4"
			// becomes "a.mp4".
			videoNode.Name = (new FileInfo(file)).Name;

			nodeToAdd = new TreeNode();
			Node.SetTreenodeAttribute(nodeToAdd, videoNode);
			
			// If the selected node is child 2 of this frame, the new node goes in at 3. If the
			// selection is not a child of this frame, IndexOf returns -1 and the node is appended
			// at the end.
			int	selectIndex = frameNode.Nodes.IndexOf(treeview.SelectedNode);
			if(selectIndex < 0)	
			{
				frameNode.Nodes.Insert(frameNode.Nodes.Count, nodeToAdd);
			}
			else				
			{
				frameNode.Nodes.Insert(selectIndex+1, nodeToAdd);
			}
			
			if(nodeToAdd != null)
			    videoTreeNode_ = nodeToAdd;
		}			
		
		public void InsertFinish(System.Windows.Forms.TreeNode frameNode)
		{
			if (frameNode == null)
			{
				return;
			}
			
			TreeView treeview = frameNode.TreeView;
			if (treeview != null)
			{
				treeview.SelectedNode = videoTreeNode_;
			}
		}

		public override void AppQuit()
		{
			// The player is only shut down if it was initialized.
			if(VideoPlayer.Instance.InitFlag)
			{
				VideoPlayer.Instance.VideoPlayerQuit();
			}
		}
	}
}
