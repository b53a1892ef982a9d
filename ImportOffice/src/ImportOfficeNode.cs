/*
 * Defines the tree node for an imported office document area. Its playback settings (effect types,
 * intervals, hold time, alignment, export size) live in node attributes that the render reads.
 * Exported page images are listed in Image_List as Hashtables with a 'filename' entry. A Windows
 * Forms timer polls the document every 3 seconds: it re-exports pages when the file's write time
 * changes and clears them once when the file disappears. The size-change overrides only set flags
 * (OnScreenSizeChanged, FreamChanged, FramToImage), and the render's Start and attribute handler
 * act on those flags.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Zenrotro;
using Zenrotro.Data;
using Zenrotro.Translation;

namespace ImportOffice
{
    class ImportOfficeNode:Zenrotro.Data.Area
    {
        public override string Type
        {
            get { return "Office"; }
        }

        /// <summary>
        /// A screen size change only flags a re-export. OnScreenSizeChanged=1 lets both the
        /// render's FramToImage branch and Start export again. FramToImage=0 stops that branch from
        /// clearing FreamChanged.
        /// </summary>
        public override void OnScreenSizeChanged(Size old_size, Size new_size)
        {
            SetAttribute("OnScreenSizeChanged", 1);
            SetAttribute("FramToImage", 0);
        }

        /// <summary>
        /// A frame height change sets all three flags. FreamChanged=1 makes Start re-export even
        /// when the stored Width and Height still match the frame.
        /// </summary>
        public override void FramHeightChange()
        {
            SetAttribute("OnScreenSizeChanged", 1);
            SetAttribute("FreamChanged", 1);
            SetAttribute("FramToImage", 1);
        }

        /// <summary>
        /// Stops the polling, then deletes the image file named by each entry in Image_List.
        /// </summary>
        public override void Delete()
        {
            monitoringFile_.Dispose();
            if (!Lists.ContainsKey("Image_List") || Lists["Image_List"].Count <= 0)
            {
                return;
            }

            for (int i = 0; i < Lists["Image_List"].Count; ++i)
            {
                System.Collections.Hashtable image = (System.Collections.Hashtable)Lists["Image_List"][i];
                string fileName = image["filename"].ToString();
                // A failed delete is ignored, so the remaining page files are still removed.
                try
                {
                    File.Delete(fileName);
                }
                catch (System.Exception)
                {

                }
            }
        }

        /// <summary>
        /// Defaults are effect type 25 for both display and clear, interval 4 (sent to the renderer
        /// as 400), hold 50, no pages, and alignment 2 on both axes. OnScreenSizeChanged=1 makes
        /// the first Start export page images.
        /// </summary>
        public ImportOfficeNode()
        {
            Name = LanguageManager.Instance.Tr("ImportOffice", "office");
            SetAttribute("clear_effects", 25);

            SetAttribute("clear_interval", 4);
            SetAttribute("disp_effects", 25);
            SetAttribute("disp_interval", 4);
            SetAttribute("hold_interval", 50);
            SetAttribute("PageCount", 0);
            SetAttribute("not_exit_", 0);
            SetAttribute("Width", 0);
            SetAttribute("Height", 0);
            SetAttribute("ColorInversion", 0);
            SetAttribute("SwapBlackAndWhite", 0);
            SetAttribute("OnScreenSizeChanged", 1);
            Lists["officeImage_list"] = new System.Collections.Generic.List<System.Collections.Hashtable>();
            SetAttribute("FreamChanged", 0);
            SetAttribute("alignvertical", 2);
            SetAttribute("alignhorizonta", 2);
           
            //monitor the office file.
            monitoringFile_ = new System.Windows.Forms.Timer();
            // Polls every 3000 ms. A Windows Forms timer raises Tick on the creating thread's
            // message loop, so the MessageBox below runs there.
            monitoringFile_.Interval = 3000;
            monitoringFile_.Enabled = true;
            monitoringFile_.Tick += new System.EventHandler(monitoringFile_Tick);
        }

        ~ImportOfficeNode()
        {
            monitoringFile_.Enabled = false;
            monitoringFile_.Dispose();
            monitoringFile_.Tick -= new System.EventHandler(monitoringFile_Tick);
        }

        private Timer monitoringFile_;
        void monitoringFile_Tick(object sender, System.EventArgs e)
        {
            string officeFilename = GetAttribute2String("officeFilename");
            // Null names and names shorter than 5 characters are skipped, so polling stays idle
            // until a file is set.
            if (officeFilename == null || officeFilename.Length < 5)
            {
                return;
            }

            string officefile_extname = Path.GetExtension(officeFilename);
            if (File.Exists(officeFilename))
            {
                // Reset here so that a later disappearance shows the message again.
                SetAttribute("not_exit_", 0);
                string lastTime = GetAttribute2String("officeLastTime");
                DateTime time = File.GetLastWriteTime(officeFilename);
                // The stamp joins hour, minute and second without separators; for example, 9:05:07
                // gives "957". Only the time of day is compared.
                string fileModifyTime = time.Hour.ToString() + time.Minute.ToString() + time.Second.ToString();

                if (lastTime != fileModifyTime)
                {
                    Frame frame_node = tree_node_.Parent.Tag as Frame;
                    ImportOfficePlugin.DeleteImageFile(this);
                    if (ImportOfficePlugin.ExportImage(this, frame_node.Size) == 0)
                    {
                        // The stamp is stored only when ExportImage returns 0, so a failed export
                        // is retried on the next tick.
                        SetAttribute("officeLastTime", fileModifyTime);
                    }
                }
            }
            else
            {
                // not_exit_ makes the cleanup and the message happen once per disappearance, not
                // every 3 seconds.
                if (GetAttribute2Int("not_exit_") == 1)
                {
                    return;
                }
                SetAttribute("not_exit_", 1);
                ImportOfficePlugin.DeleteImageFile(this);
                if (Lists.ContainsKey("Image_List"))
                {
                    Lists["Image_List"].Clear();
                }
                SetAttribute("PageCount", 0);
                MessageBox.Show(LanguageManager.Instance.Tr("ImportOffice", "The specified file is not exist!"), LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
            }
        }

        /// <summary>
        /// The copy is flagged for export and its page list emptied. It then exports its own images
        /// on its first Start instead of reusing this node's page entries.
        /// </summary>
        public override Node Clone()
        {
            ImportOfficeNode node = new ImportOfficeNode();
            this.Copy(node);
            node.SetAttribute("OnScreenSizeChanged", 1);
            if (node.Lists.ContainsKey("Image_List"))
            {
                node.Lists["Image_List"].Clear();
            }
            return node;
        }

        public override void Close(bool saved)
        {
            // Closing without saving discards the exported images and the page list. A saved close
            // keeps them.
            if (!saved)
            {
                ImportOfficePlugin.DeleteImageFile(this);
                if (Lists.ContainsKey("Image_List"))
                {
                    Lists["Image_List"].Clear();
                }
            }
        }

        /// <summary>
        /// Total play time is (clear effect duration/100 + display effect duration/100 +
        /// hold_interval) times the page count. For example, durations of 800 and 800, a hold of 50
        /// and 3 pages give (8+8+50)*3 = 198. Returns 0 when there is no list, no frame or no
        /// pages.
        /// </summary>
        public override int Duration()
        {
            if (!Lists.ContainsKey("Image_List"))
            {
                return 0;
            }

            int duration = 0;
            Frame frame = GetFramNode();

            if (frame != null && Lists["Image_List"].Count > 0)
            {
                duration = D3DRenderer.GeteffectDuration(frame.ContentSize, (D3DRenderer.EffectType)GetAttribute2Int("clear_effects"), GetAttribute2Int("clear_interval")) / 100;
                duration += D3DRenderer.GeteffectDuration(frame.ContentSize, (D3DRenderer.EffectType)GetAttribute2Int("disp_effects"), GetAttribute2Int("disp_interval")) / 100;
                duration += GetAttribute2Int("hold_interval");
                duration *= Lists["Image_List"].Count;
            }
            return duration;
        }
    }
}
