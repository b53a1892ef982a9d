/*
 * Holds the application's settings as attributes on the first Setting element under an HD3000
 * root, and also offers static paths, file-dialog filters and small helpers. The private
 * constructor, run once for the singleton Instance, first loads setting.xml from the setting
 * directory and falls back to in-memory defaults from InitSetting. It then creates the work,
 * setting, TextImage and projects directories and records the OS address width. The setting
 * getters and setters all work on app_config_ inside the shared XmlDocument, and SaveSetting
 * writes that document out. QueryDelete and QuerySave read the prompt flags before showing any
 * dialog.
 */
using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Drawing.Text;

using System.Management;
using System.Runtime.InteropServices;


using Zenrotro.Plugin;
using Zenrotro.Data;
using Zenrotro.Data.Access;
using Zenrotro.Translation;


namespace Zenrotro
{
    public class HAppConfig
    {
        /// <summary>
        /// Created when the type is first used, so that first use runs file loading, directory
        /// creation and a WMI query.
        /// </summary>
        public static readonly HAppConfig Instance = new HAppConfig();

        #region Settings
        /// <summary>
        /// The Setting element that holds every setting as an attribute. It is null until
        /// LoadSetting succeeds or InitSetting runs, and the setting accessors dereference it.
        /// </summary>
        private XmlNode app_config_ = null;

        /// <summary>
        /// P/Invoke declarations for the Win32 functions that write and read INI-style profile
        /// files.
        /// </summary>
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /// <summary>
        /// The one document shared by LoadSetting, InitSetting, SetSetting (which creates
        /// attributes from it) and SaveSetting.
        /// </summary>
        XmlDocument doc = new XmlDocument();
        ManagementObjectSearcher Processor = new ManagementObjectSearcher("select * from Win32_Processor");
        EN_OSBitInfo OS_bit_info_;
        private HAppConfig()
        {
            // Loading happens before the directories are created. On a first run the file is
            // missing, so defaults are built in memory and nothing is written to disk here.
            if (!LoadSetting(GetDefaultSetting()))
            {
                InitSetting();
            }
            try
            {
                if (!Directory.Exists(WorkDir()))
                {
                    Directory.CreateDirectory(WorkDir());
                }
                if (!Directory.Exists(SettingDir()))
                {
                    Directory.CreateDirectory(SettingDir());
                }
                if (!Directory.Exists(TextImageDir()))
                {
                    Directory.CreateDirectory(TextImageDir());
                }
                if (!Directory.Exists(ProjectsDir()))
                {
                    Directory.CreateDirectory(ProjectsDir());
                }
            }
            catch (Exception ex)
            {
                // A failure to create a directory is only reported in a message box, and
                // construction carries on.
                MsgBox.Show(ex.Message);
            }
            int s = GetOSBit();
            // 32 and 64 map to their enum values; anything else is stored as unknown.
            switch (s)
            {
                case 32:
                    OS_bit_info_ = EN_OSBitInfo.OS_Bit32;
                    break;
                case 64:
                    OS_bit_info_ = EN_OSBitInfo.OS_64Bit;
                    break;
                default:
                    OS_bit_info_ = EN_OSBitInfo.OS_Unkown;
                    break;
            }
        }

        public static string GetDefaultSetting()
	    {
            return SettingDir() + "setting.xml";
	    }
	    public bool LoadSetting(string file)
	    {
            try
            {
                // Missing or unreadable files are ignored here, and the root check below decides
                // the result.
                doc.Load(file);
            }
            catch (Exception ex)
            {
            }
            XmlNode root_node = doc.DocumentElement;
            // Needs a root named HD3000 with at least one Setting child; only the first Setting is
            // used.
            if(root_node != null && root_node.Name == "HD3000")
            {
                XmlNodeList app_setting_sets = root_node.SelectNodes("Setting");

                if (app_setting_sets.Count > 0)
                {
                    app_config_ = app_setting_sets[0];
                    return true;
                }
            }
            return false;
	    }
	    public void SaveSetting(string file)
	    {
            // Writes the whole shared document, including attributes added through SetSetting.
            // Nothing calls this automatically.
            doc.Save(file);
	    }	
        /// <summary>
        /// Queries the local WMI Win32_Processor AddressWidth; with several processors the last
        /// value read wins. Any error, including an empty result that makes int.Parse throw, falls
        /// back to 32.
        /// </summary>
        public static int GetOSBit()
        {
            try
            {
                string x86OrX64 = string.Empty;
                ConnectionOptions confic = new ConnectionOptions();

                ManagementScope scope = new ManagementScope("\\\\localhost", confic);
                ObjectQuery query = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                ManagementObjectCollection moc = searcher.Get();
                foreach (ManagementObject mo in moc)
                {
                    x86OrX64 = mo["AddressWidth"].ToString();
                }
                return int.Parse(x86OrX64);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return 32;
            }
        }
        public EN_OSBitInfo SysInfo()
        {
            // Overwrites the stored value with OS_Bit32 and returns it, whatever the constructor
            // detected.
            OS_bit_info_ = EN_OSBitInfo.OS_Bit32;
            return OS_bit_info_;
        }
        /// <summary>
        /// Returns the named property of the first search result, or null when the search finds
        /// nothing.
        /// </summary>
        static object GetValue(ManagementObjectSearcher searcher, string propName)
        {
            foreach (ManagementObject share in searcher.Get())
            {
                return share[propName];
            }
            return null;
        }
        public static string Version()
        {
            return HVersion.AppVersion()+" ("+HVersion.SvnVersion()+")";
        }

	    public UInt32 RefreshRate()
	    {
		    return 40;
	    }

        public void FlushSetting()
        {
        }
        /// <summary>
        /// Creates the attribute if it is missing, then stores val.ToString(). A null val therefore
        /// throws, and app_config_ must already be set.
        /// </summary>
        public void SetSetting(string key, object val)
        {
            // no attribute
            if (app_config_.Attributes[key] == null)
            {
                XmlAttribute e = doc.CreateAttribute(key);
                e.InnerText = val.ToString();
                app_config_.Attributes.Append(e);
            }
            app_config_.Attributes[key].Value = val.ToString();
        }

        public string GetSetting2String(string key)
        {
            // A missing key gives an empty string.
            XmlAttribute attri = app_config_.Attributes[key];
            if (attri != null)
            {
                return attri.Value;
            }
            return string.Empty;
        }

        public object GetSetting(string key)
        {
            // Returns the XmlAttribute object itself, or null, rather than its string value.
            return app_config_.Attributes[key];
        }

        public int GetSetting2Int(string key)
        {
            // Gives -1 when the key is missing or its text is not a valid Int32.
            XmlAttribute attri = app_config_.Attributes[key];
            if (attri != null)
            {
                try
                {
                    return Convert.ToInt32(attri.Value);
                }
                catch (Exception)
                {
                }
            }
            return -1;
        }

        public bool GetSetting2Bool(string key)
        {
            // Gives false when the key is missing or its text is not "true" or "false" in any
            // letter case.
            XmlAttribute attri = app_config_.Attributes[key];
            if (attri != null)
            {
                try
                {
                    return Convert.ToBoolean(attri.Value);
                }
                catch (Exception)
                {
                }
            }
            return false;
        }
        #endregion

        #region Global
        public static string AppDir()
        {
            // Every directory helper builds on this base and ends with a backslash, so a file name
            // can be appended directly.
            return AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
        }
        public static string WorkDir()
        {
            return AppDir() + "work\\";
        }
        public static string ProjectsDir()
        {
            return AppDir() + "projects\\";
        }
        public static string TextImageDir()
        {
            return WorkDir() + "TextImage\\";
        }
        public static string SettingDir()
        {
            return AppDir() + "setting\\";
        }
        public static string PluginsDir()
        {
            return AppDir() + "plugins\\";
        }
        public static string LanguageDir()
        {
            return AppDir() + "language\\";
        }
        #endregion

        #region system
        public Form MainWindow
        {
            set
            {
                main_window_ = value;
            }
            get
            {
                return main_window_;
            }
        }
        /// <summary>
        /// Null until some caller assigns MainWindow.
        /// </summary>
        Form main_window_=null;
        /// <summary>
        /// Translated again through LanguageManager on every read, so the current language is used.
        /// </summary>
        public string StringWarning { get { return LanguageManager.Instance.Tr("Common", "Warning"); } }
        public string StringError { get { return LanguageManager.Instance.Tr("Common", "Error"); } }
        public string StringTips { get { return LanguageManager.Instance.Tr("Common", "Tips"); } }
        public void ResetSetting()
        {
            // Only the three prompt flags are reset; all other settings keep their values.
            SetSetting("DeletePrompt", true);
            SetSetting("SavePrompt", true);
            SetSetting("UsePasswd", true);
        }
        public void InitSetting()
        {
            // Replaces everything in the shared document, so any loaded settings are discarded.
            // The Setting element then becomes app_config_.
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                        "<HD3000><Setting></Setting></HD3000>");
            app_config_ = doc.DocumentElement.FirstChild;


            XmlAttribute e = doc.CreateAttribute("DeletePrompt");
            e.InnerText = "true";
            app_config_.Attributes.Append(e);

            e = doc.CreateAttribute("SavePrompt");
            e.InnerText = "true";
            app_config_.Attributes.Append(e);

            e = doc.CreateAttribute("UsePasswd");
            e.InnerText = "true";
            app_config_.Attributes.Append(e);

            // RedundancyPackage 1                       
            e = doc.CreateAttribute("RedundancyPackage");
            e.InnerText = "1";
            app_config_.Attributes.Append(e);

            // screen size          
            e = doc.CreateAttribute("ScreenWidth");
            e.InnerText = "256";
            app_config_.Attributes.Append(e);

            e = doc.CreateAttribute("ScreenHeight");
            e.InnerText = "256";
            app_config_.Attributes.Append(e);

            // 数据冗余包比例
            e = doc.CreateAttribute("RedundancyPackage");
            e.InnerText = "1";
            app_config_.Attributes.Append(e);

            // auto-checking
            e = doc.CreateAttribute("AutomaticallyRedundancyPackage");
            e.InnerText = "true";
            app_config_.Attributes.Append(e);
        }
        #endregion

        #region tools API
        public bool QueryDelete(string detail,IWin32Window parent)
        {
            // When DeletePrompt is off, deletion is allowed without a dialog. Otherwise only
            // Cancel stops it.
            if (Convert.ToBoolean(GetSetting2Bool("DeletePrompt")))
            {
                if (DialogResult.Cancel == MsgBox.Show(parent, detail, LanguageManager.Instance.Tr("Common", "Delete"), MessageBoxButtons.OKCancel))
                {
                    return false;
                }
            }
            return true;
        }
        public DialogResult QuerySave(string detail, IWin32Window parent)
        {
            // When SavePrompt is off, Yes is returned without asking. Otherwise the user's Yes, No
            // or Cancel is returned.
            if (Convert.ToBoolean(GetSetting2Bool("SavePrompt")))
            {
                return MsgBox.Show(parent, detail, LanguageManager.Instance.Tr("Common", "Save"), MessageBoxButtons.YesNoCancel);
            }
            return DialogResult.Yes;
        }
        public bool UsePasswd()
        {
            return GetSetting2Bool("UsePasswd");
        }
        public static string GetUniqueName(String dir, string base_name, string suffix, int num)
        {
            // The plain name is tried first, then the name with num, num + 1 and so on. For
            // example, if a.txt and a1.txt exist and num is 1, the result is the full path of
            // a2.txt. The loop runs until a free name is found.
            dir += '\\';
            // default base name no rename
            if (!File.Exists(dir + base_name + suffix))
            {
                return dir + base_name + suffix;
            }

            string filename;
            while(true)
            {
                filename = dir + base_name + num + suffix;
                if(!File.Exists(filename))
                {
                    break;
                }
                ++num;
            }
            return filename;
        }
        public static bool IsFileNameValid(string name)
        {
            // False for a null or empty name, or for a name containing any character that
            // Path.GetInvalidFileNameChars lists. The first bad character found is written to the
            // console.
            bool b = true;
            char[] errorStr = Path.GetInvalidFileNameChars();
            if (string.IsNullOrEmpty(name))
            {
                b = false;
            }
            else
            {
                for(int i=0; i<errorStr.Length; i++)
                {
                    if (name.IndexOf(errorStr[i], 0) >= 0)
                    {
                        Console.WriteLine("errorStr[{0}] = [{1}]", i, errorStr[i]);
                        b = false;
                        break;
                    }
                }
            }
            return b;
        }

        public static string SupportImage()
        {
            // Filters use the file dialog format of alternating description and
            // semicolon-separated pattern parts, separated by '|'.
            return "Images (*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG|All files (*.*)|*.*";
        }
        public static string SupportText()
        {
            return "Text (*.RTF;*.DOC;*.DOCX;*.TXT)|*.RTF;*.DOC;*.DOCX;*.TXT|All files (*.*)|*.*";
        }
        public static string SupportVideo()
	    {
		    return "Video |*.wmv;*.avi;*.mpeg;*.mov;*.asf;*.navi;*.3gp;*.ram;*.mkv;*.flv;*.f4v;*.rmvb;*.mp4;*.mpg;*.trp;*.ts;*.vob;*.dat";
	    }
        public static string SupportGIF()
        {
            return "GIF |*.gif";
        }
        public static string SupportTabel()
        {
            return "Table |*.xml";
        }
        public static string SupportExcel()
        {
            return "excel |*.xls;*.xlsx";
        }
        public static string Supportppt()
        {
            return "PowerPoint |*.ppt;*.pptx";
        }
        public static string SupportWord()
        {
            return "Word |*.DOC;*.DOCX";
        }
        public static string Supportoffice()
        {
            return "office |*.DOC;*.DOCX;*.xls;*.xlsx;*.ppt;*.pptx";
        }

        public static String DefaultSettingFile()
        {
            // Stored next to setting.xml in the setting directory.
            return SettingDir() + "default.ss";
        }
        public static string SupportoHtabel()
        {
            return "htb |*.htb";
        }
        public static string GetInstallInfoFile()
        {
            // config.ini sits directly in the application base directory.
            return AppDir() + "config.ini";
        }
        public static string PluginConfig()
        {
            return PluginsDir() + "PluginConfig.xml";
        }
        public static string GetStartupPath()
        {
            return System.Windows.Forms.Application.StartupPath;
        }
        #endregion

        #region view
        public static Color Int2Color(int color)
        {
            // Forces full opacity: OR-ing with 0xFF000000 sets the alpha byte to FF, so 0x00FF0000
            // becomes opaque red. The unchecked cast is needed because that value is above
            // int.MaxValue.
            return Color.FromArgb(unchecked((int)((uint)color | 0xFF000000)));
        }
        #region font region
        public static int GetDefaultFontIndex(string fontName)
        {
            InstalledFontCollection myFontCollection = new InstalledFontCollection();
            int count = 0;
            bool flag = false;
            foreach (var family in myFontCollection.Families)
            {
                if (family.Name == fontName)
                {
                    flag = true;
                    break;
                }
                ++count;
            }
            if(!flag)
            {
                count = 0;
            }
            return count;
        }
        #endregion font region

        #region check office
        public static int GetOfficeVersion()
        {
            // Starts Word through COM and reads its version: "12.0" gives 2, "11.0" gives 1, and
            // any other version keeps 3. Word is then quit without saving and the COM object is
            // released. A failure to start Word is not caught and reaches the caller.
            int n = 3;
            if (typeof(Microsoft.Office.Interop.Excel.ApplicationClass) != null
                 && typeof(Microsoft.Office.Interop.Word.ApplicationClass) != null
                 && typeof(Microsoft.Office.Interop.PowerPoint.ApplicationClass) != null)
            {
                {
                    if (typeof(Microsoft.Office.Interop.Excel.ApplicationClass).ToString() == "Microsoft.Office.Interop.Excel.ApplicationClass"
                        && typeof(Microsoft.Office.Interop.Word.ApplicationClass).ToString() == "Microsoft.Office.Interop.Word.ApplicationClass"
                       && typeof(Microsoft.Office.Interop.PowerPoint.ApplicationClass).ToString() == "Microsoft.Office.Interop.PowerPoint.ApplicationClass")
                    {
                        Microsoft.Office.Interop.Word.Application wordApp = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(typeof(Microsoft.Office.Interop.Word.ApplicationClass));

                        string ver = wordApp.Version;
                        if (ver == "12.0")
                        {
                            n = 2;
                        }
                        else if (ver == "11.0")
                        {
                            n = 1;
                        }

                        object missing = System.Type.Missing;
                        object saveFormat = false;
                        ((Microsoft.Office.Interop.Word._Application)wordApp).Quit(ref saveFormat, ref missing, ref missing);
                        //destroy
                        if (System.Runtime.InteropServices.Marshal.IsComObject(wordApp))
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(wordApp);
                    }
                }
            }
            else
            {
                n = 0;
            }
            return n;
        }
        #endregion Office

        #region uint check size 
        public static System.Drawing.Size MinCardSize()
        {
            // Card sizes range from 1 by 1 up to 4096 by 4096.
            return new System.Drawing.Size(1, 1);
        }
        public static System.Drawing.Size MaxCardSize()
        {
            return new System.Drawing.Size( 4096, 4096);
        }
        #endregion Check size
        #endregion view
    }
}
