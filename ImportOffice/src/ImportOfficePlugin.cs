/*
 * Registers an "Office" node plugin that adds document files to a frame's tree as area nodes and
 * turns those documents into page images. AddFile takes files from a dialog, builds an
 * ImportOfficeNode for each one holding its path and modification time, and inserts a tree node
 * for it under the frame. ExportImage passes the stored path to the lazily created shared form for
 * conversion, then records the returned image paths in the node's "Image_List" and sets PageCount.
 * DeleteImageFile removes the files named in that list. Static state (the form instance and the
 * Symbel flag) is shared by every caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Zenrotro.Plugin;
using Zenrotro.Data;
using System.IO;
using System.Windows.Forms;
using Zenrotro;
using System.Drawing;

namespace ImportOffice
{
    class ImportOfficePlugin : NodePlugin
    {
        /// <summary>
        /// Created on the first read of officeForm and reused after that; ExportImage reaches the
        /// converter only through this instance.
        /// </summary>
        private static ImportOfficeForm office_ = null;

        public static ImportOfficeForm officeForm {
            get {
                if (office_ == null) {
                    office_ = new ImportOfficeForm();
                }
                return office_;
            }
        }

        public override string Type {
            get { return @"Office"; }
        }

        public override Category Category
        {
            get
            {
                return Category.Area;
            }
        }

        public override string Text
        {           
            get
            {
                // The display name comes from the translation manager under the "ImportOffice"
                // context, so it follows the current language.
                return Zenrotro.Translation.LanguageManager.Instance.Tr( @"ImportOffice" ,@"Office");
            }
        }

        private readonly Image icon_;

        public ImportOfficePlugin()
        {
            // The icon is read from the Resource1 resources under the key "office"; the `as Image`
            // cast leaves icon_ null if that object is not an Image.
            System.Resources.ResourceManager resourcemanager1 = new System.Resources.ResourceManager(typeof(Resource1));
            icon_ = resourcemanager1.GetObject("office") as Image;
        }

        public override IAreaRender CreateAreaRender(Zenrotro.Data.Node node)
        {
            return new ImportOfficeRender(node);
        }

        public override Image Icon
        {
            get { return icon_; }
        }

        public override INodeClient NodeClient
        {
            get { return ImportOfficeForm.Instance; }
        }

        public override Zenrotro.Data.Node Create()
        {
            return new ImportOfficeNode();
        }
       
        public override void AddFile(TreeNode fram_tree_node)
        {
            int OfficeVersion = HAppConfig.GetOfficeVersion();
            // Only a version value of 2 goes on; any other value shows a prompt and adds nothing.
            if (OfficeVersion != 2)
            {
                MessageBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("ImportOffice","The computer is not properly installed or not installed Office 2007, please correct after installing Office 2007, and then add the office file!") , Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
                return;
            }

            // Returns silently when there is no tree node or when its Tag is not a Frame.
            if (fram_tree_node == null) {
                return;
            }
            Zenrotro.Data.Frame fram_node = fram_tree_node.Tag as Zenrotro.Data.Frame;
            if (fram_node == null) {
                return;
            }
            OpenFileDialog file = new OpenFileDialog();
            // Multiple files can be picked, and the start folder is restored from
            // "last_officedir", which is saved after a successful pick.
            file.Filter = HAppConfig.Supportoffice();
            file.Multiselect = true;
            if (HAppConfig.Instance.GetSetting("last_officedir")!=null)
                file.InitialDirectory = HAppConfig.Instance.GetSetting2String("last_officedir");

            if (file.ShowDialog() == DialogResult.OK)
            {
                TreeNode fnode = null;
                // The TreeView is needed to find the selected child that new nodes are placed
                // after.
                TreeView tr = fram_tree_node.TreeView;
                if (tr == null) {                   
                    return;
                }
                foreach (string s in file.FileNames)
                {
                    FileInfo fnew = new FileInfo(s);
                    string filenametemp = fnew.Name;
                    // Paths that no longer exist are skipped without a prompt.
                    if (!(File.Exists(s)))
                    {
                        continue;
                    }
                    // Rejects names that start with "~" or whose second character is "$", for
                    // example "~$report.docx".
                    if ( filenametemp[0].ToString()=="~"  || filenametemp[1].ToString()=="$")
                    {
                        MessageBox.Show( Zenrotro.Translation.LanguageManager.Instance.Tr("ImportOffice" ,"Unsupported file!") , Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
                        continue;

                    }

                    // A full path longer than 255 characters is refused with a prompt, and the
                    // loop moves on to the next file.
                    if (s.Length > 255) {
                        MessageBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr( @"ImportOffice" , "The file path or file name is too long, please check the path!" )  , Zenrotro.Translation.LanguageManager.Instance.Tr( @"TabelPlugin"  , "Prompt"));
                        continue;
                    }

                    Zenrotro.Data.Node officenode = new ImportOfficeNode();
                    string extension = Path.GetExtension(s) ;
                    string filenames = Path.GetFileName(s);
                    // The full path is stored here, and ExportImage later reads it back as
                    // "officeFilename".
                    officenode.SetAttribute("officeFilename", s);

                    //获取文件的最后修改时间
                    DateTime lastmodifytime = File.GetLastWriteTime(s);
                    // Hour, minute and second are joined as digits with no separator, so 14:05:09
                    // becomes "1459".
                    officenode.SetAttribute( "officeLastTime", lastmodifytime.Hour.ToString() + lastmodifytime.Minute.ToString() + lastmodifytime.Second.ToString());

                    officenode.Name = filenames;
                    fnode = new TreeNode();
                    Zenrotro.Data.Node.SetTreenodeAttribute(fnode, officenode);

                    // The index is looked up again on each pass, but the selection does not change
                    // inside the loop. If the selected child is S and files A, B, C were picked,
                    // they end up after S as C, B, A. With no selected child the index is -1, and
                    // the files are appended at the end in dialog order.
                    int indexselect = fram_tree_node.Nodes.IndexOf(tr.SelectedNode);
                    if (indexselect < 0) {
                        fram_tree_node.Nodes.Insert(fram_tree_node.Nodes.Count, fnode);
                    } else {
                        fram_tree_node.Nodes.Insert(indexselect + 1, fnode);                  
                    }                                                 
                }

                // fnode is the last node inserted, so that node becomes selected.
                if (fnode != null) {
                    tr.SelectedNode = fnode;
                }
                // FileName is the first picked file, and its folder is saved for the next dialog.
                FileInfo ff = new FileInfo(file.FileName);
                HAppConfig.Instance.SetSetting("last_officedir", ff.DirectoryName);
            }
        }

        public static readonly System.Drawing.Color EditorColorKey = Color.FromArgb(1, 2, 1);

        /// <summary>
        /// True while an export is running, so a call made meanwhile returns -1 at once; every
        /// return after it is set clears it again.
        /// </summary>
        static bool Symbel = false;
        /// <summary>
        /// Returns -1 for a null node, a busy export, a failed version check or a SystemException,
        /// and returns 0 otherwise.
        /// </summary>
        public static int ExportImage(Zenrotro.Data.Area node, System.Drawing.Size size)
        {
            if (node == null || Symbel == true) {
                return -1;
            }

            int OfficeVersion = HAppConfig.GetOfficeVersion();
            if (OfficeVersion != 2) {
                MessageBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("ImportOffice", "The computer is not properly installed or not installed Office 2007, please correct after installing Office 2007, and then add the office file!"), Zenrotro.Translation.LanguageManager.Instance.Tr("TabelPlugin", "Prompt"));
                return -1;
            }

            Symbel = true;
            Frame fram = node.GetFramNode();
            if (fram != null) {
                // The caller's size is used only when no frame is found; otherwise the frame's
                // ContentSize replaces it.
                size = fram.ContentSize;
            }

            List<string> list = null;
            try {
               // Any SystemException from the conversion clears Symbel and the method then
               // returns -1 as a failure.
               list = officeForm.ExportImage( node.GetAttribute2String( "officeFilename"), size, node.GetAttribute2Int("alignvertical"), node.GetAttribute2Int("alignhorizonta"), node.GetAttribute2Int("SwapBlackAndWhite"), node.GetAttribute2Int("ColorInversion"));
            }catch (System.SystemException) {
                Symbel = false;
                return -1;
            }

            // A null result returns 0 and leaves PageCount and Image_List unchanged.
            if (list == null) {            
                Symbel= false;
                return 0;            
            }

            // PageCount equals the number of returned paths. The list is created if missing, then
            // cleared, then filled with one Hashtable per path under the key "filename".
            node.SetAttribute("PageCount", list.Count);            
            if (!node.Lists.ContainsKey("Image_List")) {
                node.Lists["Image_List"] = new List<Hashtable>();
            }
            // Clearing removes only the entries; the files they name stay on disk unless
            // DeleteImageFile ran on this list first.
            node.Lists["Image_List"].Clear();
            foreach (string path in list) {
                Hashtable ht = new Hashtable();
                ht.Add("filename", path);                
                node.Lists["Image_List"].Add(ht);
            }

            // "replay" is set to 1 only on this path, after a successful conversion.
            node.SetAttribute("replay", 1);
            
            Symbel = false;
            return 0;
        }

        public static void DeleteImageFile(Zenrotro.Data.Area node)
        {            

            // Returns when there is no node or when the list is missing or empty.
            if (node == null || !node.Lists.ContainsKey("Image_List") || node.Lists["Image_List"].Count <= 0) {
                
                return;
            }

            // Each listed file is deleted, and a failure on one file is swallowed so the rest are
            // still attempted; the list itself is left as it was.
            for (int i = 0; i < node.Lists["Image_List"].Count; i++) {
                Hashtable ht = node.Lists["Image_List"][i];
                string pathitemazip = ht["filename"].ToString();
                try {
                    File.Delete(pathitemazip);
                } catch (Exception) {

                }                
            }        
        }

    }    
}
