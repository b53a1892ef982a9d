/*
 * Drives control cards over a chosen network adapter through a native library: it repeatedly
 * probes one card, counts all cards, erases cards and sends them firmware then reads it back to
 * verify it, reads a card's firmware into a file, and searches for the adapter a card answers on.
 * One field, upgrade_status_, tells the two native reply callbacks (CBCardFinded for probe
 * replies, CBRecvUpgradeData for packet replies) and UpgradeTimer_Tick what a reply or a silence
 * means. CheckNetwork must bind the library to the selected adapter before an operation starts. An
 * upgrade runs Erase, then Upgrade (DoUpgrade), then CheckData; a readback runs ReadCardVersion,
 * then ReadData. Firmware files hold the fixed header, 4 version bytes, a 16-byte MD5 of the rest,
 * then the payload, which is sent in 512-byte packets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Cryptography;


namespace Zenrotro
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Operating modes; the callbacks and UpgradeTimer_Tick branch on the current one, and Max
        /// is the idle state that every finished or timed-out operation returns to.
        /// </summary>
        private enum UpgradeStatus
        { 
            FindingCard,
            Erase,
            Upgrade,
            CheckData,
            ReadCardVersion,
            ReadData,
            AutoChooseNetcard,
            Max
        }

        /// <summary>
        /// Fixed prefix that a firmware file must start with; ChooseUpgradeFile_Click rejects a
        /// file whose first 9 bytes differ, and readback writes it at offset 0 of the saved file.
        /// </summary>
        private static byte[] fireward_header = new byte[] { 0xAA, 0xAB, 0xAC, 0x48, 0x44, 0x33, 0x30, 0x30, 0x30 };
        /// <summary>
        /// With the 9 header bytes, these lengths put the MD5 at offset 13 and the payload at 29,
        /// so packet n starts at 29 + n * 512; packet 3, for example, starts at 29 + 1536 = 1565.
        /// </summary>
        private static int versoin_lenght_ = 4;
        private static int md5_lenght_ = 16;
        private static int packet_lenght_ = 512;

        /// <summary>
        /// Read and written by button handlers, timer ticks and native callbacks alike; it is set
        /// to Max when an operation ends.
        /// </summary>
        private UpgradeStatus upgrade_status_ = UpgradeStatus.Max;
        /// <summary>
        /// Kept at the same indexes as the NetcardList items, so the combo's SelectedIndex selects
        /// the native adapter name here.
        /// </summary>
        private List<Form1.NetCardInfo> netcard_list_ = new List<Form1.NetCardInfo>();
        /// <summary>
        /// Adapter name the library was last bound to; an empty value makes the next CheckNetwork
        /// call FindCardInit32 again.
        /// </summary>
        private string current_netcard_name_ = "";
        /// <summary>
        /// Path of the last file that passed the header and MD5 checks; empty means no usable file
        /// is chosen.
        /// </summary>
        private string upgrade_file_ = System.String.Empty;
        /// <summary>
        /// Set false during an all-card erase pass when any card does not yet report the erased
        /// status, which makes CBCardFinded start another pass.
        /// </summary>
        private bool erased_ = true;

        /// <summary>
        /// Backing delegates for the three public events below; the accessors add and remove
        /// handlers here.
        /// </summary>
        private Form1.RealTimeParaHandle handle_real_time_para_;
        private Form1.CardFindedHandle handle_card_finded_;
        private Form1.CardFindedHandle handle_recv_upgrade_data_;
        //存储委托，防止GC自动回收委托关联的实例，导致程序异常退出
        private Form1.RealTimeParaHandle cb_get_real_time_para_;
        private Form1.RealTimeParaHandle cb_card_finded_;
        private Form1.RecvUpgradeDataHandle cb_upgrade_data_;

        /// <summary>
        /// Count of cards found by Probe All, and also the zero-based index probed next, since each
        /// reply adds one and then probes that number.
        /// </summary>
        private int card_conneted_;
        /// <summary>
        /// Counters for the repeated single-card probe: attempts made, attempts that timed out, and
        /// replies received.
        /// </summary>
        private int find_card_count_;
        private int find_fail_time_;
        private int finded_time_;

        /// <summary>
        /// Timer ticks since the last probe reply, shared by Timer_Tick and FindCardTimer_Tick;
        /// replies reset it.
        /// </summary>
        private int find_card_timeout_count_;
        /// <summary>
        /// Zero-based index of the card being erased, verified or read back; messages show it plus
        /// one.
        /// </summary>
        private int upgrade_check_card_;
        /// <summary>
        /// UpgradeTimer ticks since the last reply in the erase, verify, readback and
        /// adapter-search modes.
        /// </summary>
        private int update_timer_timeout_count_;
        /// <summary>
        /// Id of the packet requested next while verifying or reading back; it restarts at 0 for
        /// each card.
        /// </summary>
        private int check_card_data_packet_;
        /// <summary>
        /// Reopened for each use and closed again, so no file stays locked between operations.
        /// </summary>
        private FileStream upgrade_file_stream_;
        /// <summary>
        /// One packet's worth of bytes, reused for sending in DoUpgrade and for the file slice
        /// compared in CBRecvUpgradeData.
        /// </summary>
        private byte[] upgrade_buf = new byte[Form1.packet_lenght_];
        /// <summary>
        /// Save file of a readback; each write opens it with OpenOrCreate and closes it again.
        /// </summary>
        private FileStream read_data_fs_;
        private string save_file_path_ = "";
        
        /// <summary>
        /// Index into netcard_list_ of the adapter currently being tried by the adapter search.
        /// </summary>
        private int auto_choose_netcard_index_;

        /// <summary>
        /// The Synchronized attribute makes each accessor lock on this form instance, so handlers
        /// can be added or removed from different threads without losing one.
        /// </summary>
        public event Form1.RealTimeParaHandle HandleRealTimePara
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.handle_real_time_para_ += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.handle_real_time_para_ -= value;
            }
        }

        public event Form1.CardFindedHandle HandleCardFinded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.handle_card_finded_ += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.handle_card_finded_ -= value;
            }
        }

        public event Form1.CardFindedHandle HandleRecvUpgradeData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.handle_recv_upgrade_data_ += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.handle_recv_upgrade_data_ -= value;
            }
        }
        
        /// <summary>
        /// Keys for GetProbeCardFeedback; this class reads Version into a 4-byte buffer and
        /// EraseStatus through the return value with no buffer.
        /// </summary>
        public enum EN_ProbeCardFeedback
		{
            Version		= 0,			
			FeedbackX	= 1,
			FeedbackY	= 2, 
			FeedbackWidth =3,
			FeedbackHeight =4,
			EraseStatus =5	
        }

        /// <summary>
        /// Signatures the native library calls back with; instances are kept in fields so they stay
        /// reachable while registered.
        /// </summary>
        public delegate void RealTimeParaHandle(int card_no);

        public delegate void CardFindedHandle(int card_no);

        /// <summary>
        /// pkt_data points at native memory, so CBRecvUpgradeData copies len bytes into a managed
        /// array before anything else.
        /// </summary>
        public delegate void RecvUpgradeDataHandle(IntPtr pkt_data, int len, UInt32 packet_id);

        /// <summary>
        /// Used to re-run the UI helpers on the UI thread when a callback arrives on another
        /// thread.
        /// </summary>
        private delegate void InvokeCallString(string info);
        private delegate void InvokeCallBool(bool en);
        private delegate void InvokeCallInt(int index);
        /// <summary>
        /// Managed layout of one node in the native adapter list, read with Marshal.PtrToStructure;
        /// the field order must match the native struct, and next is zero on the last node.
        /// </summary>
        public struct ST_NetDevList
        {
            [MarshalAs(UnmanagedType.LPStr)]
            public string mac_addr;
            public int mac_len;
            [MarshalAs(UnmanagedType.LPStr)]
            public string name;
            [MarshalAs(UnmanagedType.LPStr)]
            public string description;
            public IntPtr next;
        };

        /// <summary>
        /// Managed copy of one adapter node, kept after the native list is freed.
        /// </summary>
        public class NetCardInfo
        {
            public string name;
            public string description;
            public string mac_addr;
        }

        /// <summary>
        /// Each native entry point is declared for both the 32-bit and the 64-bit library;
        /// FindCardInit binds the library to the adapter whose name is given.
        /// </summary>
        [DllImport("network32.dll", EntryPoint = "FindCardInit", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindCardInit32([In][MarshalAs(UnmanagedType.LPStr)] string name);
        [DllImport("network64.dll", EntryPoint = "FindCardInit", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindCardInit64([In][MarshalAs(UnmanagedType.LPStr)] string name);

        [DllImport("network32.dll", EntryPoint = "_SetCatchesCBFun@8", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern void SetCatchesCBFun32(RealTimeParaHandle cb_rt_para, RealTimeParaHandle cb_card_finded);
        [DllImport("network64.dll", EntryPoint = "SetCatchesCBFun", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern void SetCatchesCBFun64(RealTimeParaHandle cb_rt_para, RealTimeParaHandle cb_card_finded);

        [DllImport("network32.dll", EntryPoint = "SetUpgradeDataCBFun", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern void SetUpgradeDataCBFun32(RecvUpgradeDataHandle cb_upgrade_data);
        [DllImport("network64.dll", EntryPoint = "SetUpgradeDataCBFun", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern void SetUpgradeDataCBFun64(RecvUpgradeDataHandle cb_upgrade_data);


        /// <summary>
        /// Sends a probe to a zero-based card index; an answer arrives later through the card-found
        /// callback.
        /// </summary>
        [DllImport("network32.dll", EntryPoint = "FindCard", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FindCard32(int card_no);
        [DllImport("network64.dll", EntryPoint = "FindCard", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FindCard64(int card_no);

        /// <summary>
        /// Returns the head of a native adapter list that must be handed back to FreeAllNetDev once
        /// copied.
        /// </summary>
        [DllImport("network32.dll", EntryPoint = "GetAllNetDev", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetAllNetDev32(out IntPtr net_dev_list);
        [DllImport("network64.dll", EntryPoint = "GetAllNetDev", CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetAllNetDev64(out IntPtr net_dev_list);

        [DllImport("network32.dll", EntryPoint = "FreeAllNetDev", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FreeAllNetDev32(IntPtr dev);
        [DllImport("network64.dll", EntryPoint = "FreeAllNetDev", CallingConvention = CallingConvention.Cdecl)]
        public static extern void FreeAllNetDev64(IntPtr dev);
        
		[DllImport("network32.dll", EntryPoint = "ReadCardInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReadCardInfo32(int card_no);
        [DllImport("network64.dll", EntryPoint = "ReadCardInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReadCardInfo64(int card_no);
        
		/// <summary>
		/// Reads a field of the latest probe reply; for EraseStatus the value comes back as the
		/// return value.
		/// </summary>
		[DllImport("network32.dll", EntryPoint = "GetProbeCardFeedback", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetProbeCardFeedback32(EN_ProbeCardFeedback key, byte[] buf, int len);
        [DllImport("network64.dll", EntryPoint = "GetProbeCardFeedback", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetProbeCardFeedback64(EN_ProbeCardFeedback key, byte[] buf, int len);

        [DllImport("network32.dll", EntryPoint = "SendConfigData", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendConfigData(byte[] data, int len);

        /// <summary>
        /// Upgrade_Click passes 255 here when All Cards is checked and the zero-based card index
        /// otherwise.
        /// </summary>
        [DllImport("network32.dll", EntryPoint = "EraseCard", CallingConvention = CallingConvention.Cdecl)]
        public static extern int EraseCard(int card_no);
        [DllImport("network32.dll", EntryPoint = "SendUpgradeData", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SendUpgradeData(byte[] data, int len, int card_no, int packet_id);
        /// <summary>
        /// Requests packet packet_id of a card's stored data; the answer arrives through
        /// CBRecvUpgradeData with the same id.
        /// </summary>
        [DllImport("network32.dll", EntryPoint = "CheckCardData", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CheckCardData(int card_no, int packet_id);


        /// <summary>
        /// Adapters are listed before callbacks are registered, and UpgradeTimer is started once
        /// here and keeps running for the life of the form, doing work only in modes that need it.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            InitNetwork();

            cb_get_real_time_para_ = new Form1.RealTimeParaHandle(this.CBGetRealTimePara);
            cb_card_finded_ = new Form1.RealTimeParaHandle(this.CBCardFinded);
            cb_upgrade_data_ = new Form1.RecvUpgradeDataHandle(this.CBRecvUpgradeData);
            GC.KeepAlive(cb_get_real_time_para_);
            GC.KeepAlive(cb_card_finded_);
            GC.KeepAlive(cb_upgrade_data_);
            // Probe replies drive Probe All, erase polling, version reads and the adapter search;
            // packet replies drive verification and readback.
            SetCatchesCBFun32(cb_get_real_time_para_, cb_card_finded_);
            SetUpgradeDataCBFun32(cb_upgrade_data_);
            // Applies the initial All Cards state, which is checked, so the single-card box starts
            // disabled.
            UpgradeAll_CheckedChanged(null, null);
            UpgradeTimer.Start();

            // Subscribes to language changes and applies the current language once right away.
            Zenrotro.Translation.LanguageManager.Instance.Translated += new Zenrotro.Translation.TranslateEventHandler(OnTranslated);
            OnTranslated(null, null);

            // The readback group is only shown to administrators; other users can probe and
            // upgrade.
            GB_Read.Visible = (Zenrotro.PassWdFram.UserType == EN_UserType.Administrator);
        }
        /// <summary>
        /// Sets every visible caption from its English key; a control added to the form keeps its
        /// designer text unless it is also set here.
        /// </summary>
        private void OnTranslated(object sender, Zenrotro.Translation.TranslateEventArgs e)
        {
            this.AutoChooseNetcard.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Auto Select");

            this.GB_Check.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Detect");
            this.FindTime_T.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Probes Time");
            this.CheckCardNO_T.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Card");
            this.Find.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Specify Probe");
            this.FindAll.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Probe All");

            this.GB_Upgrade.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Upgrade");
            this.UpgradeCard_T.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Card");
            this.UpgradeAll.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "All Cards");
            this.ChooseUpgradeFile.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Choose File");
            this.Upgrade.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Upgrade");
            this.UpgradePath_T.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Path");
            this.GB_Read.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Firmware Readback");
            this.ReadData.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Readback");
            this.ReadCardNo_T.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Card");
            this.SavePath_T.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Path");
            this.ReadVersion.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Version");
            this.Version.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Version");

            this.CleanInfo.Text = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Clear Information");
        }

        private void CBGetRealTimePara(int card_no)
        { 
        
        }
        /// <summary>
        /// Ends a verification: reports the result, returns to idle and enables the UI; a failure
        /// names the card one-based, so index 2 reads as section 3.
        /// </summary>
        private void CheckUpgradeDataFinish(bool is_ok)
        {
            string info;
            if (!is_ok)
            {
                info = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Section %1 card verification data error, please check the network cable and try again!");
                info = info.Replace("%1", (upgrade_check_card_ + 1).ToString());
            }
            else
            {
                info = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Data validation is completed, the upgrade was successful!");
            }
            this.AddNewLineInfo(info);
            upgrade_status_ = UpgradeStatus.Max;
            EnableUI(true);
        }

        /// <summary>
        /// Handles packet replies; in CheckData a reply is compared with the matching file slice,
        /// in ReadData it is written into the save file, and in every other mode it is dropped.
        /// </summary>
        private void CBRecvUpgradeData(IntPtr pkt_data, int len, UInt32 packet_id)
        {
            Byte[] Data = new Byte[len];
            Marshal.Copy(pkt_data, Data, 0, len);

            switch (upgrade_status_)
            { 
                case UpgradeStatus.CheckData:
                    {
                        // Any reply proves the card is still answering, so the UpgradeTimer
                        // timeout starts over.
                        update_timer_timeout_count_ = 0;
                        // A reply for a packet other than the one requested stops verification as
                        // a failure.
                        if (packet_id == check_card_data_packet_)
                        {
                            // The file is reopened for each packet to read the same 512-byte slice
                            // that was sent; for packet 2 that is offset 29 + 1024 = 1053.
                            upgrade_file_stream_ = new FileStream(upgrade_file_, FileMode.Open, FileAccess.Read);
                            long total_len = upgrade_file_stream_.Length;

                            upgrade_file_stream_.Seek(Form1.fireward_header.Length + Form1.versoin_lenght_ + Form1.md5_lenght_ + check_card_data_packet_ * Form1.packet_lenght_, SeekOrigin.Begin);
                            int buf_len = upgrade_file_stream_.Read(upgrade_buf, 0, upgrade_buf.Length);
                            upgrade_file_stream_.Close();

                            int i;
                            // Only the bytes read from the file are compared, so in a short last
                            // packet any bytes the card sends past the file's end are not checked.
                            for (i = 0; i < buf_len; ++i)
                            {
                                if (Data[i] != upgrade_buf[i])
                                {
                                    this.CheckUpgradeDataFinish(false);
                                    return;
                                }
                            }
                            // total_len is the whole file length, prefix included; with a
                            // 1000-byte file, packet 0 gives 512 > 1000 false, packet 1 gives 1024
                            // > 1000 true and the card is done.
                            ++check_card_data_packet_;
                            if ((check_card_data_packet_ * upgrade_buf.Length) > total_len)
                            {
                               
                                // With All Cards, the next found card is verified from packet 0
                                // and the run succeeds once every found card has passed; a single
                                // card succeeds as soon as its packets end.
                                if (UpgradeAll.Checked)
                                {
                                    check_card_data_packet_ = 0;
                                    ++upgrade_check_card_;
                                    if (upgrade_check_card_ >= card_conneted_)
                                    {
                                        this.CheckUpgradeDataFinish(true);
                                        return;
                                    }
                                }
                                else
                                {
                                    this.CheckUpgradeDataFinish(true);
                                    return;
                                }
                                
                            }

                            
                            // Requests the next packet, which is either the following packet of
                            // the same card or packet 0 of the next one.
                            CheckCardData(upgrade_check_card_, check_card_data_packet_);
                            this.AddInfo(".");
                            return;
                        }
                        this.AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Packet Error!"));
                        this.CheckUpgradeDataFinish(false);
                        break;
                    }
                case UpgradeStatus.ReadData:
                    // Each packet is written at its slot after the 29-byte prefix; the header and
                    // version were already written by CBCardFinded when the readback started.
                    update_timer_timeout_count_ = 0;
                    read_data_fs_ = new FileStream(save_file_path_, FileMode.OpenOrCreate);
                    read_data_fs_.Seek(Form1.fireward_header.Length + Form1.versoin_lenght_ + Form1.md5_lenght_ + check_card_data_packet_ * Form1.packet_lenght_, SeekOrigin.Begin);
                    read_data_fs_.Write(Data, 0, len);

                    ++check_card_data_packet_;

                    // Packets 0 through 767 are requested, 768 in all; the first dot starts a new
                    // line of progress.
                    if (check_card_data_packet_ <= 767)
                    {
                        CheckCardData(upgrade_check_card_, check_card_data_packet_);
                        if (check_card_data_packet_ == 1)
                        {
                            this.AddNewLineInfo(".");
                        }
                        else
                        {
                            this.AddInfo(".");
                        }
                    }
                    else
                    {
                        // After the last packet, the MD5 of everything from offset 29 to the end
                        // of the file is written into bytes 13 to 28, giving the layout that
                        // ChooseUpgradeFile_Click accepts.
                        upgrade_status_ = UpgradeStatus.Max;
                        EnableUI(true);

                        AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Reading is completed!"));

                        read_data_fs_.Seek(Form1.fireward_header.Length + Form1.versoin_lenght_ + Form1.md5_lenght_, System.IO.SeekOrigin.Begin);
                        byte[] md5 = MD5Value(read_data_fs_);
                            
                        read_data_fs_.Seek(Form1.fireward_header.Length + Form1.versoin_lenght_, System.IO.SeekOrigin.Begin);
                        read_data_fs_.Write(md5, 0, md5.Length);
                    }
                    read_data_fs_.Close();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles probe replies; the version bytes are formatted as hex with dots, so bytes 1, 2,
        /// 10 and 0 give 1.2.A.0. after the translated word, and the current mode picks what the
        /// reply means.
        /// </summary>
        private void CBCardFinded(int card_no)
        {
            byte[] version_buf = new byte[4];
            GetProbeCardFeedback32(EN_ProbeCardFeedback.Version, version_buf, version_buf.Length);
            string version = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Version");
            int i;
            for (i = 0; i < version_buf.Length;++i )
            {
                version += version_buf[i].ToString("X1") + ".";
            }

            // Probe All: each reply adds one card and probes the next index, so a reply from index
            // 0 makes the count 1 and probes index 1.
            if (upgrade_status_ == UpgradeStatus.FindingCard)
            {
                find_card_timeout_count_ = 0;
                ++card_conneted_;
                FindCard32(card_conneted_);
                string info = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Section %1 cards found.");
                info = info.Replace("%1", card_conneted_.ToString()) + version + '\n';
                AddNewLineInfo(info);

                FindCardTimer.Start();
                return;  
            }
            else if (upgrade_status_ == Form1.UpgradeStatus.Erase)
            {
                update_timer_timeout_count_ = 0;
                // A return of 0xa5 is the only value treated as erased; for a single card, that
                // reply starts DoUpgrade, and any other value waits for the next UpgradeTimer
                // poll.
                int erase_state =  GetProbeCardFeedback32(EN_ProbeCardFeedback.EraseStatus, null, 0);
                if (erase_state == 0xa5)
                {
                    if (UpgradeAll.Checked == false)
                    {
                        string info = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Card %1 erase success!");
                        info = info.Replace("%1", UpgradeCard.Value.ToString());
                        AddNewLineInfo(info);

                        DoUpgrade();
                    }
                }
                else
                {
                    erased_ = false;

                    string info = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Section %1 card is erased...");
                    info = info.Replace("%1", (upgrade_check_card_+1).ToString());
                    AddNewLineInfo(info);

                }

                // With All Cards, the found cards are polled one at a time; at the end of a pass
                // the upgrade starts if every card reported erased, otherwise a new pass starts at
                // card 0, so with three cards where card 1 is still erasing, the pass after card 2
                // restarts at 0.
                if (UpgradeAll.Checked)
                {
                    ++upgrade_check_card_;
                    if (upgrade_check_card_ >= card_conneted_)
                    {
                        if (erased_)
                        {
                            AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Erase all the cards to complete!"));
                            DoUpgrade();
                        }
                        else
                        {
                            erased_ = true;
                            upgrade_check_card_ = 0;
                            FindCard32(upgrade_check_card_);
                        }
                    }
                    else
                    {
                        FindCard32(upgrade_check_card_);
                    }
                }
                
                return;
            }
            else if(upgrade_status_ == Form1.UpgradeStatus.ReadCardVersion)
            {
                // Readback: writes the header and the card's 4 version bytes at the start of the
                // save file, then switches to ReadData and requests packet 0; the MD5 slot is
                // filled when the last packet arrives.
                SetReadVersion(version);

                
                this.AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Card %1").Replace("%1", (upgrade_check_card_ + 1).ToString()) + version);

                read_data_fs_ = new FileStream(save_file_path_, FileMode.OpenOrCreate);
                read_data_fs_.Seek(0, SeekOrigin.Begin);
                read_data_fs_.Write(Form1.fireward_header, 0, Form1.fireward_header.Length);
                read_data_fs_.Write(version_buf, 0, version_buf.Length);
                read_data_fs_.Close();

                upgrade_status_ = Form1.UpgradeStatus.ReadData;
                Console.WriteLine("ReadCardVersion upgrade_check_card_ = " + upgrade_check_card_);

                check_card_data_packet_ = 0;
                CheckCardData(upgrade_check_card_, check_card_data_packet_);

                update_timer_timeout_count_ = 0;
                return;
            }
            else if (upgrade_status_ == Form1.UpgradeStatus.AutoChooseNetcard)
            {
                // Adapter search: the first reply selects the adapter that was being tried in the
                // list and ends the search.
                upgrade_status_ = Form1.UpgradeStatus.Max;
                SetNetcardIndex(auto_choose_netcard_index_);
                EnableUI(true);
                return;
            }

            // No mode claimed the reply, so it counts only while the single-card probe Timer is
            // running; each success probes again until FindTime.Value attempts are made, so 10
            // gives attempts 1 through 10.
            if (Timer.Enabled)
            {
                find_card_timeout_count_ = 0;
                find_card_timeout_count_ = 0;
                if ((decimal)find_card_count_ < FindTime.Value)
                {
                    ++find_card_count_;
                    ++finded_time_;
                    // CheckCardNO is one-based for the user and the library is zero-based, so card
                    // 1 is probed as index 0.
                    FindCard32(int.Parse(CheckCardNO.Value.ToString()) - 1);
                    AddNewLineInfo(find_card_count_.ToString() + Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", ":Detection Success.") + version);

                    Timer.Start();
                }
                else
                {
                    // On the UI thread, which owns Timer: stopping it from this callback thread
                    // races the message loop.
                    this.Invoke(new MethodInvoker(FindCardFinish));
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread when needed and ignores an index outside the list.
        /// </summary>
        private void SetNetcardIndex(int index)
        {
            if (NetcardList.InvokeRequired)
            {
                Form1.InvokeCallInt s = new Form1.InvokeCallInt(this.SetNetcardIndex);
                this.Invoke(s, new object[] { index });
                return;
            }

            if (index >= 0 && index < NetcardList.Items.Count)
            {
                NetcardList.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Marshals to the UI thread when needed; disables the adapter choice and every operation
        /// group while an operation runs, and the end and timeout paths enable them again.
        /// </summary>
        private void EnableUI(bool en)
        {
            if (this.InvokeRequired)
            {
                Form1.InvokeCallBool s = new Form1.InvokeCallBool(this.EnableUI);
                this.Invoke(s, new object[] { en });
                return;
            }

            this.GB_Check.Enabled = en;

            this.GB_Upgrade.Enabled = en;
            this.GB_Read.Enabled = en;
            this.AutoChooseNetcard.Enabled = en;
            this.NetcardList.Enabled = en;
        }

        /// <summary>
        /// Appends text with no line break; used for progress dots.
        /// </summary>
        void AddInfo(string info)
        {
            if (this.Info.InvokeRequired)
            {
                Form1.InvokeCallString s = new Form1.InvokeCallString(this.AddInfo);
                this.Invoke(s, new object[] { info });
                return;
            }

            this.Info.AppendText(info);
        }
        
        /// <summary>
        /// Adds a line break first only when the text does not already end with one, so dots
        /// followed by a message give one line of dots, then the message on the next line.
        /// </summary>
        void AddNewLineInfo(string info)
        { 
            if (this.Info.InvokeRequired)
            {
                Form1.InvokeCallString s = new Form1.InvokeCallString(this.AddNewLineInfo);
                this.Invoke(s, new object[] { info });
                return;
            }

            if(this.Info.Text.Length >0 &&  this.Info.Text[this.Info.Text.Length-1] != '\n')
            {
                info = '\n' + info;
            }
            this.Info.AppendText(info);
        }

        /// <summary>
        /// Marshals to the UI thread when needed before changing the readback version label.
        /// </summary>
        void SetReadVersion(string version)
        {
            if (this.ReadVersion.InvokeRequired)
            {
                Form1.InvokeCallString s = new Form1.InvokeCallString(this.SetReadVersion);
                    this.Invoke(s, new object[] { version });
                return;
            }

            this.ReadVersion.Text = version;
        }

        /// <summary>
        /// Maps a native adapter name to its Windows display name by checking whether the name
        /// contains an interface Id; with no match it returns empty, which still adds a combo item
        /// so indexes stay aligned.
        /// </summary>
        string GetNetcardName(string id)
        {
            System.Net.NetworkInformation.NetworkInterface[] ni = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            foreach (System.Net.NetworkInformation.NetworkInterface tmp in ni)
            {
                if (id.Contains(tmp.Id))
                {
                    return tmp.Name;
                }
            }

            return "";  
        }

        /// <summary>
        /// ComputeHash reads from the stream's current position to its end, so callers seek to the
        /// payload start first.
        /// </summary>
        public byte[] MD5Value(FileStream st)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] data = md5.ComputeHash(st);
            return data;
        }


        /// <summary>
        /// Copies each native list node into netcard_list_ and adds its display name to the combo
        /// at the same index, frees the native list only after the walk, then selects the first
        /// adapter; any exception is shown as a message.
        /// </summary>
        void InitNetwork()
        {
            try
            {
                IntPtr root_distptr = IntPtr.Zero;
                GetAllNetDev32(out root_distptr);
                if (IntPtr.Zero == root_distptr)
                {
                    MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "NIC not found!!!"), Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Warning"));
                    return;
                }

                ST_NetDevList netWorkInfo = (ST_NetDevList)Marshal.PtrToStructure(root_distptr, typeof(ST_NetDevList));
                ST_NetDevList netWorkInfo2 = netWorkInfo;
                while (true)
                {
                    Form1.NetCardInfo info = new Form1.NetCardInfo();
                    info.description = netWorkInfo2.description;
                    info.name = netWorkInfo2.name;
                    info.mac_addr = netWorkInfo2.mac_addr;
                    netcard_list_.Add(info);
                    NetcardList.Items.Add(GetNetcardName(info.name));

                    Console.WriteLine("netcard name = [{0}], description = [{1}]", netWorkInfo2.name, netWorkInfo2.description);

                    if (netWorkInfo2.next == IntPtr.Zero)
                    {
                        break;
                    }
                    netWorkInfo2 = (ST_NetDevList)Marshal.PtrToStructure(netWorkInfo2.next, typeof(ST_NetDevList));
                }
                FreeAllNetDev32(root_distptr);

                if (netcard_list_.Count <= 0)
                {
                    MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "NIC not found!!!"), Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Warning"));
                }
                else
                {
                    NetcardList.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                MsgBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Rejects an empty or out-of-range selection, and binds the library only when the selected
        /// adapter differs from the last bound one, so repeated operations on one adapter skip
        /// FindCardInit32.
        /// </summary>
        bool CheckNetwork()
        {
            if (NetcardList.SelectedIndex < 0 || NetcardList.SelectedIndex >= netcard_list_.Count)
            {
                MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Please select the NIC!"), Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Warning"));
                return false;
            }

            if (current_netcard_name_ == "" || current_netcard_name_ != netcard_list_[NetcardList.SelectedIndex].name)
            {
                current_netcard_name_ = netcard_list_[NetcardList.SelectedIndex].name;
				FindCardInit32(current_netcard_name_);				
            }

            return true;
        }

        /// <summary>
        /// Starts the repeated single-card probe: replies are counted in CBCardFinded and silences
        /// in Timer_Tick, which ticks every 300 ms.
        /// </summary>
        private void Find_Click(object sender, EventArgs e)
        {
            if (CheckNetwork() == false)
            {
                return;
            }
            EnableUI(false);
            find_card_count_ = 0;
            finded_time_ = 0;
            find_fail_time_ = 0;
            FindCard32(int.Parse(CheckCardNO.Value.ToString()) - 1);
            Timer.Start();
        }

        /// <summary>
        /// Success is derived as attempts minus timeouts, so FindTime 10 with 3 timeouts reports 7
        /// successes and 3 failures.
        /// </summary>
        private void FindCardFinish()
        {
            EnableUI(true);
            AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "After probing!"));
            int find_time = int.Parse(FindTime.Value.ToString());
            string result = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Detection%1:%2 times successfully, %3 times failed.");
            result = result.Replace("%1", find_time.ToString());
            result = result.Replace("%2", (find_time - find_fail_time_).ToString());
            result = result.Replace("%3", find_fail_time_.ToString());
            AddNewLineInfo(result);
            Timer.Stop();
        }

        /// <summary>
        /// Blocks the decimal point, minus sign and comma, so only whole non-negative numbers can
        /// be typed.
        /// </summary>
        private void NumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == '-' || e.KeyChar == ',')
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Five ticks of 300 ms, about 1.5 s, without a reply count as one failed attempt and probe
        /// again; once FindTime.Value attempts are made the run ends.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            find_card_timeout_count_++;
            if (find_card_timeout_count_ < 5)
            {
                return;
            }
            find_card_timeout_count_ = 0;
            if ((decimal)find_card_count_ < FindTime.Value)
            {
                ++find_fail_time_;
                FindCard32(int.Parse(CheckCardNO.Value.ToString()) - 1);
                ++find_card_count_;
                AddNewLineInfo(find_card_count_.ToString() + Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", ":Detection timeout."));
            }
            else
            {
                FindCardFinish();
            }
        }

        private void CleanInfo_Click(object sender, EventArgs e)
        {
            Info.Text = "";
        }

        /// <summary>
        /// The card number only applies when a single card is upgraded.
        /// </summary>
        private void UpgradeAll_CheckedChanged(object sender, EventArgs e)
        {
            UpgradeCard.Enabled = !UpgradeAll.Checked;
        }

        /// <summary>
        /// Probes card indexes upward from 0; each reply advances to the next index, and the run
        /// ends when FindCardTimer sees no reply for six ticks.
        /// </summary>
        private void FindAll_Click(object sender, EventArgs e)
        {
            if (CheckNetwork() == false)
            {
                return;
            }
            upgrade_status_ = UpgradeStatus.FindingCard;
            card_conneted_ = 0;
            find_card_timeout_count_ = 0;
            FindAll.Enabled = false;
            FindCardTimer.Start();
            FindCard32(card_conneted_);

            EnableUI(false);
        }

        /// <summary>
        /// Leaves card_conneted_ set, which Upgrade_Click uses as the number of cards to erase and
        /// verify.
        /// </summary>
        private void FindAllFinish()
        {
            string result = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Probe is completed, found %1 cards.");
            result = result.Replace("%1", card_conneted_.ToString());
            AddNewLineInfo(result);

            FindCardTimer.Stop();
            FindAll.Enabled = true;
            upgrade_status_ = UpgradeStatus.Max;
            EnableUI(true);
        }

        /// <summary>
        /// Ticks 1 to 5 without a reply probe the same index again and print a dot; tick 6, about 3
        /// s at 500 ms, ends Probe All.
        /// </summary>
        private void FindCardTimer_Tick(object sender, EventArgs e)
        {
            find_card_timeout_count_++;
            if (find_card_timeout_count_ < 6)
            {
                FindCard32(card_conneted_);
                AddInfo(".");
            }
            else
            {
                FindAllFinish();
            }
        }

        /// <summary>
        /// Formats each byte as two hex digits followed by a space, so 0x0A and 0xFF give 0A FF
        /// with a trailing space.
        /// </summary>
        private string Byte2String(byte[] md5ch)
        {
            string buf_str = "";
            for (int i = 0; i < md5ch.Length; i++)
            {
                buf_str += md5ch[i].ToString("X").PadLeft(2, '0') + " ";
            }
            return buf_str;
        }

        /// <summary>
        /// Clears the previous choice first, so a file that fails a check leaves no file selected;
        /// upgrade_file_ is only set after the header, MD5 and version have been read.
        /// </summary>
        private void ChooseUpgradeFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                FilePath.Text = "";
                Version.Text = "";
                upgrade_file_ = "";
                AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Select the upgrade file:") + openFileDialog1.FileName);

                upgrade_file_stream_ = new FileStream(openFileDialog1.FileName, FileMode.Open, FileAccess.Read);
                upgrade_file_stream_.Seek(0, SeekOrigin.Begin);
                byte[] header_buf = new byte[Form1.fireward_header.Length];
                upgrade_file_stream_.Read(header_buf, 0, header_buf.Length);

                for (int i = 0; i < header_buf.Length; i++)
                {
                    if (header_buf[i] != Form1.fireward_header[i])
                    {
                        upgrade_file_stream_.Close();
                        AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Is not a valid firmware. Please select again!"));
                        return;
                    }
                }

                upgrade_file_stream_.Seek(Form1.fireward_header.Length + Form1.versoin_lenght_, SeekOrigin.Begin);

                byte[] md5_buf = new byte[Form1.md5_lenght_];
                upgrade_file_stream_.Read(md5_buf, 0, md5_buf.Length);


                // Reading the 16 stored MD5 bytes left the stream at offset 29, so this hash
                // covers exactly the payload.
                byte[] md5_value = MD5Value(upgrade_file_stream_);
                Console.WriteLine("md5 = [" + Byte2String(md5_buf) + "]" + "buf_md5 = [" + Byte2String(md5_value) + "]");
                //比较MD5
                for (int i = 0; i < md5_buf.Length; i++)
                {
                    if(md5_buf[i] != md5_value[i])
                    {
                        Console.WriteLine("MD5 NOT MATCH!");
                        upgrade_file_stream_.Close();
                        MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "File Corruption!"), HAppConfig.Instance.StringWarning);
                        return; 
                    }
                }

                // The 4 version bytes sit right after the header, at offsets 9 to 12.
                upgrade_file_stream_.Seek(Form1.fireward_header.Length, SeekOrigin.Begin);
                byte[] version_buf = new byte[Form1.versoin_lenght_];
                upgrade_file_stream_.Read(version_buf, 0, version_buf.Length);
                string version =  Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Firmware Version:");
                int i1;
                for (i1 = 0; i1 < version_buf.Length; ++i1)
                {
                    version += version_buf[i1].ToString("X1") + ".";
                }

                upgrade_file_ = openFileDialog1.FileName;
                FilePath.Text = upgrade_file_;
                FilePath.SelectionStart = FilePath.Text.Length;

                Version.Text = version;
                AddNewLineInfo(version);
                
                upgrade_file_stream_.Close();
            }

        }

        /// <summary>
        /// With All Cards, an earlier Probe All must have found at least one card; Yes continues,
        /// No probes again, and Cancel stops.
        /// </summary>
        private void Upgrade_Click(object sender, EventArgs e)
        {
            if (UpgradeAll.Checked )
            {
                if (card_conneted_ <= 0)
                {
                    if (MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "You need to probe all devices!"), HAppConfig.Instance.StringWarning, MessageBoxButtons.OKCancel) == DialogResult.OK)
                        FindAll_Click(null, null);
                    return;
                }
                else
                {
                    string mess = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Connected %1 cards, click Yes to upgrade, click No for a new probe, click Cancel to exit the upgrade.");
                    mess = mess.Replace("%1", card_conneted_.ToString());
                    DialogResult ret = MsgBox.Show(mess, HAppConfig.Instance.StringWarning, MessageBoxButtons.YesNoCancel);
                    if (ret == DialogResult.No)
                    {
                        FindAll_Click(null, null);
                        return;
                    }
                    else if (ret == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }

            if (!CheckNetwork())
            {
                return;
            }

            // With no file chosen yet, the file dialog opens first; if the file fails its checks,
            // the else branch below reports it.
            if (upgrade_file_ == "")
            {
                ChooseUpgradeFile_Click(null, null);
            }

            if (this.upgrade_file_ != "")
            {
                if (DialogResult.Cancel == MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "The upgrade process, do not cut off the power supply control card! Doing so may result in disastrous consequences!"), Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Warning"), MessageBoxButtons.OKCancel))
                {
                    return;
                }

                
                    EnableUI(false);
                // All cards are erased with one command to index 255, but erase polling still goes
                // through indexes 0 to card_conneted_ - 1.
                if (UpgradeAll.Checked)
                {
                    upgrade_check_card_ = 0;
                    EraseCard(255);
                }
                else
                {
                    upgrade_check_card_ = int.Parse(UpgradeCard.Value.ToString()) - 1;
                    EraseCard(upgrade_check_card_);
                }
                // The mode becomes Erase only after this pause, so UpgradeTimer starts polling the
                // cards once it has passed.
                DoEvent(1000);

                update_timer_timeout_count_ = 0;
                erased_ = true;
                upgrade_status_ = UpgradeStatus.Erase;
            }
            else
            {
                MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Illegal firmware, please re-select!"), Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Warning"));
            
            }
        }

        /// <summary>
        /// Runs every 500 ms for the life of the form; in the modes it watches, more than 10 ticks
        /// without a reply, about 5.5 s, abort the operation with a message naming the one-based
        /// card.
        /// </summary>
        private void UpgradeTimer_Tick(object sender, EventArgs e)
        {
            if (upgrade_status_ == UpgradeStatus.Max || upgrade_status_ == UpgradeStatus.FindingCard || upgrade_status_ == UpgradeStatus.Upgrade)
            {
                return;
            }

            Console.WriteLine("check_erase_timeout_count_ = " + update_timer_timeout_count_.ToString());
            update_timer_timeout_count_++;
            if (update_timer_timeout_count_ > 10)
            {
                string info = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Section %1 card is connected correctly, please check the network cable and try again!");
                info = info.Replace("%1", (upgrade_check_card_ + 1).ToString());
                AddNewLineInfo(info);

                upgrade_status_ = UpgradeStatus.Max;
                EnableUI(true);
                return;
            }

            // Erase and version reads are driven by polling, so each tick probes the current card
            // again; verification and readback only wait for replies.
            if (upgrade_status_ == UpgradeStatus.Erase)
            {
                FindCard32(upgrade_check_card_);
            }
            else if (upgrade_status_ == UpgradeStatus.CheckData)
            {

            }
            else if(upgrade_status_ == UpgradeStatus.ReadCardVersion)
            {
                FindCard32(upgrade_check_card_);
            }
            else if(upgrade_status_ == UpgradeStatus.ReadData)
            {
            }
            else if (upgrade_status_ == UpgradeStatus.AutoChooseNetcard)
            {
                // Every 5 ticks, about 2.5 s, the next adapter is tried; the counter is reset
                // here, so the 10-tick abort above does not apply to this mode, and with 3
                // adapters the search ends when index 3 is reached.
                if (update_timer_timeout_count_ >= 5)
                {
                    update_timer_timeout_count_ = 0;
                    ++auto_choose_netcard_index_;
                    if (auto_choose_netcard_index_ >= netcard_list_.Count ||
                        auto_choose_netcard_index_ < 0)
                    {
                        AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Did not detect the device, check the network cable and try again!"));
                        // The library was left on the last adapter tried, so CheckNetwork binds the
                        // selected one again.
                        current_netcard_name_ = "";
                        EnableUI(true);
                        upgrade_status_ = UpgradeStatus.Max;
                        return;
                    }


                    FindCardInit32(netcard_list_[auto_choose_netcard_index_].name);
                    FindCard32(0);
                }
            }
        }


        /// <summary>
        /// Blocks the calling thread for the given milliseconds; no window messages are processed
        /// meanwhile.
        /// </summary>
        private void DoEvent(int ms)
        {
            System.Threading.Thread.Sleep(ms);
        }


        /// <summary>
        /// Starts verification at packet 0 of card 0 when All Cards is checked, or of the selected
        /// card, and resets the timeout so UpgradeTimer watches for replies.
        /// </summary>
        private void BeginCheckData()
        {
            AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Verifying data...")+"\n");

            upgrade_check_card_ = (UpgradeAll.Checked ? 0 : int.Parse(UpgradeCard.Value.ToString()) - 1);
            check_card_data_packet_ = 0;
            erased_ = true;
            CheckCardData(upgrade_check_card_, check_card_data_packet_);
            DoEvent(20);

            update_timer_timeout_count_ = 0;
            upgrade_status_ = Form1.UpgradeStatus.CheckData;
            Console.WriteLine("BeginCheckData UpgradeTimer = " + UpgradeTimer.Enabled);
        }

        /// <summary>
        /// Sends the payload in 512-byte packets, to index 255 for all cards or to the selected
        /// card, pausing 20 ms after each, then starts verification; the Upgrade mode makes
        /// UpgradeTimer ignore this phase.
        /// </summary>
        private void DoUpgrade()
        {     
            AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Is beginning the upgrade...") + "\n");

            upgrade_status_ = UpgradeStatus.Upgrade;
            
            try
            {
                upgrade_file_stream_ = new FileStream(upgrade_file_, FileMode.Open, FileAccess.Read);

                upgrade_file_stream_.Seek(Form1.fireward_header.Length + Form1.versoin_lenght_ + Form1.md5_lenght_, SeekOrigin.Begin);
                
                int card_no = (UpgradeAll.Checked ? 255 : (int.Parse(UpgradeCard.Value.ToString()) -1));

	            int packet_id = 0;
                // The payload length excludes the 29-byte prefix; a 1100-byte payload sends
                // packets 0, 1 and 2 of 512, 512 and 76 bytes, and because the test runs after the
                // send, an empty payload still sends one zero-length packet.
                long total_len = (upgrade_file_stream_.Length - (Form1.fireward_header.Length + Form1.versoin_lenght_ + Form1.md5_lenght_));
	            do
	            {
                    int read_len = upgrade_file_stream_.Read(upgrade_buf, 0, upgrade_buf.Length);
                    SendUpgradeData(upgrade_buf, read_len, card_no, packet_id++);
		            DoEvent(20);
                    this.AddInfo(".");
	            }while(packet_id*upgrade_buf.Length < total_len);
                upgrade_file_stream_.Close();
		        DoEvent(200);

		        BeginCheckData();
            }
	        catch(Exception e)
	        {
                // The upgrade ends here: the file is closed and the tool can be used and closed again.
                if (upgrade_file_stream_ != null)
                {
                    upgrade_file_stream_.Close();
                }
                upgrade_status_ = UpgradeStatus.Max;
                EnableUI(true);
		        MsgBox.Show(e.Message);
	        }
        }

        /// <summary>
        /// Saves the chosen path, then probes the card in ReadCardVersion mode; UpgradeTimer
        /// repeats the probe until a reply arrives, and CBCardFinded then starts the packet
        /// requests.
        /// </summary>
        private void ReadData_Click(object sender, EventArgs e)
        {
            if (!CheckNetwork())
            {
                return;
            }

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                save_file_path_ = saveFileDialog1.FileName;
                SavePath.Text = save_file_path_;
                SavePath.SelectionStart = save_file_path_.Length;

                this.AddNewLineInfo(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Data stored in:") + saveFileDialog1.FileName);
                string info = Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix", "Are beginning to read the received data card %1...").Replace("%1", ReadCardNo.Value.ToString());
                AddNewLineInfo(info);

                this.update_timer_timeout_count_ = 0;
                upgrade_status_ = UpgradeStatus.ReadCardVersion;
                upgrade_check_card_ = int.Parse(ReadCardNo.Value.ToString()) - 1;

                check_card_data_packet_ = 0;
                FindCard32(upgrade_check_card_);

                EnableUI(false);
            }
        }

        /// <summary>
        /// Refuses to close during erase, send or verify; probing and readback can be interrupted
        /// by closing.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (upgrade_status_ == UpgradeStatus.Upgrade || upgrade_status_ == UpgradeStatus.Erase || upgrade_status_ == UpgradeStatus.CheckData)
            {
                MsgBox.Show(Zenrotro.Translation.LanguageManager.Instance.Tr("FennoLix","Currently being upgraded. . . Please check back later!"), HAppConfig.Instance.StringWarning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Binds the library straight to the first adapter without CheckNetwork and probes card 0;
        /// UpgradeTimer_Tick moves to the next adapter and CBCardFinded stops at the first reply.
        /// </summary>
        private void AutoChooseNetcard_Click(object sender, EventArgs e)
        {
            if (netcard_list_.Count <= 0)
            {
                return;
            }
            EnableUI(false);
            upgrade_status_ = UpgradeStatus.AutoChooseNetcard;
            auto_choose_netcard_index_ = 0;
            this.update_timer_timeout_count_ = 0;
            FindCardInit32(netcard_list_[auto_choose_netcard_index_].name);
            FindCard32(0);
        }

        //在NumericUpDown控件失去焦点时自动检查是否为空。
        private void CheckLeaveValue(object sender, EventArgs e)
        {
            // Value keeps the last valid number, so a box cleared by the user shows that number
            // again once it loses focus.
            NumericUpDown control = sender as NumericUpDown;
            if (control != null && control.Text == "")
            {
                control.Text = System.Convert.ToString(control.Value);
            }
        }
    }
}
