/*
 * Wraps a native network library that talks to display control cards through a network adapter,
 * choosing the 32-bit or 64-bit export on every call from an OS bitness value read once when the
 * type loads. A lazily created singleton registers two native callbacks, lists the network
 * adapters and starts a worker thread that wakes once a second to drive a card-discovery state
 * machine. That machine tries adapters until a card answers, counts cards by probing consecutive
 * card numbers, reads each card's layout and then keeps checking the link. The callbacks and the
 * worker thread update the same fields: the probe index, the found-card count and the timeout
 * counter. Static methods save the library's real-time parameters, card layout and lookup table to
 * an XML file and load them back; SendCardInfo packs the card list into eight bytes per card for
 * the library.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Zenrotro.Translation;
using System.Net.Sockets;


namespace Zenrotro
{
	/// <summary>
	/// Reached through Instance. The private constructor registers the callbacks, fills the adapter
	/// list and starts the worker thread.
	/// </summary>
	public class Communications
	{
		#region 库回调函数定义


		//回调函数，获取实时参数硬件反馈
		public delegate void RealTimeParaHandle(int card_no);
		/// <summary>
		/// Kept as a field so the delegate handed to the native library stays referenced by this
		/// instance while the library holds the function pointer.
		/// </summary>
		RealTimeParaHandle cb_get_real_time_para_;
		//回调函数，发现卡

		public delegate void CardFindedHandle(int card_no);
		/// <summary>
		/// Typed as RealTimeParaHandle rather than CardFindedHandle because SetCatchesCBFun takes
		/// two RealTimeParaHandle arguments; both shapes take a single int card number.
		/// </summary>
		RealTimeParaHandle cb_card_finded_;

		/// <summary>
		/// Signatures of the managed events raised below. None of these four is passed to the
		/// native library.
		/// </summary>
		public delegate void FindCardFinishHandle();
		public delegate void ReadCardFinishHandle();
		public delegate void LostCardHandle(int card_no);
		public delegate void LostDevHandle();

		/// <summary>
		/// Managed view of one node of the linked list that GetAllNetDev returns. The strings are
		/// marshalled as ANSI char pointers, and next points to the following node. InitNetwork
		/// walks the nodes until next is zero.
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
		}

		#endregion 库回调函数定义

		#region 对库中函数的封装

		#region 对库函数的调用做32和64位操作系统的兼容适配
		
		/// <summary>
		/// The 32-bit export uses stdcall with the decorated name _SetCatchesCBFun@8, which is two
		/// 4-byte pointer arguments. The 64-bit export is undecorated and cdecl.
		/// </summary>
		[DllImport("network32.dll", EntryPoint = "_SetCatchesCBFun@8", CallingConvention = CallingConvention.StdCall)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern void SetCatchesCBFun32(RealTimeParaHandle cb_rt_para, RealTimeParaHandle cb_card_finded);

		[DllImport("network64.dll", EntryPoint = "SetCatchesCBFun", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		public static extern void SetCatchesCBFun64(RealTimeParaHandle cb_rt_para, RealTimeParaHandle cb_card_finded);

		/// <summary>
		/// Every wrapper below uses the same dispatch. It calls the 32-bit or 64-bit import
		/// according to OS_bit_info_, and if neither value matches it calls nothing. The
		/// int-returning wrappers then return -1, except RedundancyPackage.
		/// </summary>
		public static void SetCatchesCBFun(RealTimeParaHandle cb_rt_para, RealTimeParaHandle cb_card_finded)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SetCatchesCBFun32(cb_rt_para, cb_card_finded);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SetCatchesCBFun64(cb_rt_para, cb_card_finded);
		}

		[DllImport("network32.dll", EntryPoint = "FindCardInit", CallingConvention = CallingConvention.Cdecl)]
		public static extern int FindCardInit32([In][MarshalAs(UnmanagedType.LPStr)] string name);
		[DllImport("network64.dll", EntryPoint = "FindCardInit", CallingConvention = CallingConvention.Cdecl)]
		public static extern int FindCardInit64([In][MarshalAs(UnmanagedType.LPStr)] string name);
		/// <summary>
		/// Selects the adapter the library uses for card discovery; the name passed in comes from a
		/// netcard_list_ entry.
		/// </summary>
		public static int FindCardInit(string name)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return FindCardInit32(name);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return FindCardInit64(name);
			return -1;
		}

		[DllImport("network32.dll", EntryPoint = "Init", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Init32(int width, int height);
		[DllImport("network64.dll", EntryPoint = "Init", CallingConvention = CallingConvention.Cdecl)]
		public static extern int Init64(int width, int height);
		/// <summary>
		/// Called only through InitNetwork(int, int), which requires a connected card, and through
		/// Test.
		/// </summary>
		public static int Init(int width, int height)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return Init32(width, height);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return Init64(width, height);
			return -1;
		}

		[DllImport("network32.dll", EntryPoint = "SetRealTimePara", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetRealTimePara32(EN_RealTimeParameters key, UInt32 val);
		[DllImport("network64.dll", EntryPoint = "SetRealTimePara", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetRealTimePara64(EN_RealTimeParameters key, UInt32 val);
		/// <summary>
		/// Writes one parameter under key. LoadFile and SendCardInfo set values this way, and
		/// SaveSetting reads the same keys back through GetRealTimePara.
		/// </summary>
		public static int SetRealTimePara(EN_RealTimeParameters key, UInt32 val)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return SetRealTimePara32(key, val);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return SetRealTimePara64(key, val);
			return -1;
		}

		[DllImport("network32.dll", EntryPoint = "GetRealTimePara", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetRealTimePara32(EN_RealTimeParameters key);
		[DllImport("network64.dll", EntryPoint = "GetRealTimePara", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetRealTimePara64(EN_RealTimeParameters key);
		public static int GetRealTimePara(EN_RealTimeParameters key)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return GetRealTimePara32(key);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return GetRealTimePara64(key);
			return -1;
		}

		[DllImport("network32.dll", EntryPoint = "GetProbeCardFeedback", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetProbeCardFeedback32(EN_ProbeCardFeedback key, byte[] buf, int len);
		[DllImport("network64.dll", EntryPoint = "GetProbeCardFeedback", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetProbeCardFeedback64(EN_ProbeCardFeedback key, byte[] buf, int len);
		/// <summary>
		/// ReadConnectInfo calls this with a null buffer and zero length and uses the returned int
		/// itself as the feedback value.
		/// </summary>
		public static int GetProbeCardFeedback(EN_ProbeCardFeedback key, byte[] buf, int len)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return GetProbeCardFeedback32(key, buf, len);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return GetProbeCardFeedback64(key, buf, len);
			return -1;
		}


		[DllImport("network32.dll", EntryPoint = "SetGamaTable", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetGamaTable32(float gama);
		[DllImport("network64.dll", EntryPoint = "SetGamaTable", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetGamaTable64(float gama);
		public static int SetGamaTable(float gama)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return SetGamaTable32(gama);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return SetGamaTable64(gama);
			return -1;
		}

		[DllImport("network32.dll", EntryPoint = "SetCardInformation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetCardInformation32(IntPtr info, int size);
		[DllImport("network64.dll", EntryPoint = "SetCardInformation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetCardInformation64(IntPtr info, int size);
		/// <summary>
		/// Takes an unmanaged block and its byte count. The callers in this class allocate the
		/// block with AllocHGlobal, copy the bytes in, call this, and free the block right after it
		/// returns.
		/// </summary>
		public static int SetCardInformation(IntPtr info, int size)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return SetCardInformation32(info, size);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return SetCardInformation64(info, size);
			return -1;
		}

		[DllImport("network32.dll", EntryPoint = "SetLookUpTable", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetLookUpTable32(IntPtr info, int size);
		[DllImport("network64.dll", EntryPoint = "SetLookUpTable", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetLookUpTable64(IntPtr info, int size);
		/// <summary>
		/// Same calling pattern as SetCardInformation: LoadFile frees the block as soon as this
		/// returns.
		/// </summary>
		public static int SetLookUpTable(IntPtr info, int size)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return SetLookUpTable32(info, size);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return SetLookUpTable64(info, size);
			return -1;
		}

		[DllImport("network32.dll", EntryPoint = "GetLookUpTable", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetLookUpTable32(ref IntPtr info);
		[DllImport("network64.dll", EntryPoint = "GetLookUpTable", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetLookUpTable64(ref IntPtr info);
		/// <summary>
		/// Returns a byte length and sets info to a buffer from the library. SaveSetting copies
		/// that many bytes out and does not free the pointer.
		/// </summary>
		public static int GetLookUpTable(ref IntPtr info)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return GetLookUpTable32(ref info);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return GetLookUpTable64(ref info);
			return -1;
		}

		[DllImport("network32.dll", EntryPoint = "SendRealTimePara", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendRealTimePara32();
		[DllImport("network64.dll", EntryPoint = "SendRealTimePara", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendRealTimePara64();
		public static void SendRealTimePara()
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SendRealTimePara32();
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SendRealTimePara64();
		}

		

		[DllImport("network32.dll", EntryPoint = "SendGamaTable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendGamaTable32();
		[DllImport("network64.dll", EntryPoint = "SendGamaTable", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendGamaTable64();
		public static void SendGamaTable()
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SendGamaTable32();
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SendGamaTable64();
		}

		[DllImport("network32.dll", EntryPoint = "SendCardInformation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendCardInformation32();
		[DllImport("network64.dll", EntryPoint = "SendCardInformation", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendCardInformation64();
		public static void SendCardInformation()
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SendCardInformation32();
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SendCardInformation64();
		}

		[DllImport("network32.dll", EntryPoint = "GetCardInformation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetCardInformation32(ref IntPtr buf);
		[DllImport("network64.dll", EntryPoint = "GetCardInformation", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetCardInformation64(ref IntPtr buf);
		/// <summary>
		/// Same contract as GetLookUpTable. SaveSetting treats a length of zero or less as nothing
		/// to store.
		/// </summary>
		public static int GetCardInformation(ref IntPtr buf)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return GetCardInformation32(ref buf);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return GetCardInformation64(ref buf);
			return -1;
		}

		[DllImport("network32.dll", EntryPoint = "SetRealTimePattern", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetRealTimePattern32(bool real_time_pattern);
		[DllImport("network64.dll", EntryPoint = "SetRealTimePattern", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetRealTimePattern64(bool real_time_pattern);
		/// <summary>
		/// Reports the last value passed to SetRealTimePattern; it is not read back from the
		/// library.
		/// </summary>
		public static bool IsRealTimePatternMode
		{
			get
			{
				return is_real_time_pattern_mode_;
			}
		}
		public static void SetRealTimePattern(bool real_time_pattern)
		{
			// Stored before the dispatch, so the flag changes even when no library call is made.
			is_real_time_pattern_mode_ = real_time_pattern;
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SetRealTimePattern32(real_time_pattern);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SetRealTimePattern64(real_time_pattern);
		}


		[DllImport("network32.dll", EntryPoint = "FindCard", CallingConvention = CallingConvention.Cdecl)]
		public static extern void FindCard32(int card_no);
		[DllImport("network64.dll", EntryPoint = "FindCard", CallingConvention = CallingConvention.Cdecl)]
		public static extern void FindCard64(int card_no);
		public static void FindCard(int card_no)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				FindCard32( card_no);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				FindCard64(card_no);
		}

		[DllImport("network32.dll", EntryPoint = "GetAllNetDev", CallingConvention = CallingConvention.Cdecl)]
		public static extern void GetAllNetDev32(out IntPtr net_dev_list);
		[DllImport("network64.dll", EntryPoint = "GetAllNetDev", CallingConvention = CallingConvention.Cdecl)]
		public static extern void GetAllNetDev64(out IntPtr net_dev_list);
		/// <summary>
		/// An out parameter must be assigned on every path, so the unknown-bitness branch sets
		/// zero. InitNetwork treats zero as having no adapters.
		/// </summary>
		public static void GetAllNetDev(out IntPtr net_dev_list)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				GetAllNetDev32(out net_dev_list);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				GetAllNetDev64(out net_dev_list);
			else
				net_dev_list = IntPtr.Zero;
		}

		[DllImport("network32.dll", EntryPoint = "FreeAllNetDev", CallingConvention = CallingConvention.Cdecl)]
		public static extern void FreeAllNetDev32(IntPtr dev);
		[DllImport("network64.dll", EntryPoint = "FreeAllNetDev", CallingConvention = CallingConvention.Cdecl)]
		public static extern void FreeAllNetDev64(IntPtr dev);
		/// <summary>
		/// Releases the list obtained from GetAllNetDev. InitNetwork calls it only after every
		/// node's strings have been copied into NetCardInfo objects.
		/// </summary>
		public static void FreeAllNetDev(IntPtr dev)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				FreeAllNetDev32(dev);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				FreeAllNetDev64(dev);
		}

		[DllImport("network32.dll", EntryPoint = "SendUsesUsesSaveParameters", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendUsesUsesSaveParameters32();
		[DllImport("network64.dll", EntryPoint = "SendUsesUsesSaveParameters", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendUsesUsesSaveParameters64();
		public static void SendUsesUsesSaveParameters()
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SendUsesUsesSaveParameters32();
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SendUsesUsesSaveParameters64();
		}

		[DllImport("network32.dll", EntryPoint = "SendDataForEPCS4", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendDataForEPCS432();
		[DllImport("network64.dll", EntryPoint = "SendDataForEPCS4", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendDataForEPCS464();
		/// <summary>
		/// Refuses to run with an empty card list and shows a warning instead. Otherwise it writes
		/// the current settings to the default file, calls the library, waits, and then sends the
		/// real-time parameters.
		/// </summary>
		public static void SendDataForEPCS4()
		{
            //检查控制卡数量是否为0
            if (Communications.Instance.CardInfoList.Count <= 0)
            {
                MsgBox.Show(LanguageManager.Instance.Tr("Common", "Please hardware settings!"), LanguageManager.Instance.Tr("Common", "Warning"));
                return;
            }

			// The file is written from the library's current values before the send, so it holds
			// what was active just before this operation.
			SaveSetting(HAppConfig.DefaultSettingFile());
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SendDataForEPCS432();
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SendDataForEPCS464();
			// Blocks the calling thread for 300 ms before SendRealTimePara runs.
			System.Threading.Thread.Sleep(300);
			SendRealTimePara();
		}

		[DllImport("network32.dll", EntryPoint = "SendTracingPointData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendTracingPointData32(int[] data, int Pointcount);
		[DllImport("network64.dll", EntryPoint = "SendTracingPointData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendTracingPointData64(int[] data, int Pointcount);
		/// <summary>
		/// Pointcount is passed through unchanged and is not compared with data.Length.
		/// </summary>
		public static void SendTracingPointData(int[] data, int Pointcount)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SendTracingPointData32(data, Pointcount);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SendTracingPointData64(data, Pointcount);
		}

		[DllImport("network32.dll", EntryPoint = "WorkupData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void WorkupData32();
		[DllImport("network64.dll", EntryPoint = "WorkupData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void WorkupData64();
		public static void WorkupData()
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				WorkupData32();
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				WorkupData64();
		}

		[DllImport("network32.dll", EntryPoint = "SendWorupData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendWorupData32();
		[DllImport("network64.dll", EntryPoint = "SendWorupData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SendWorupData64();
		public static void SendWorupData()
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SendWorupData32();
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SendWorupData64();
		}

		[DllImport("network32.dll", EntryPoint = "SetEnterSmartSetting", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetEnterSmartSetting32(bool enter_smart_setting);
		[DllImport("network64.dll", EntryPoint = "SetEnterSmartSetting", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetEnterSmartSetting64(bool enter_smart_setting);
		public static void SetEnterSmartSetting(bool enter_smart_setting)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SetEnterSmartSetting32(enter_smart_setting);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SetEnterSmartSetting64(enter_smart_setting);
		}


		[DllImport("network32.dll", EntryPoint = "SetNoRGBData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetNoRGBData32(bool no_rgb_data);
		[DllImport("network64.dll", EntryPoint = "SetNoRGBData", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetNoRGBData64(bool no_rgb_data);
		public static void SetNoRGBData(bool no_rgb_data)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SetNoRGBData32(no_rgb_data);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SetNoRGBData64(no_rgb_data);
		}

		[DllImport("network32.dll", EntryPoint = "SaveRealTimePara", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SaveRealTimePara32();
		[DllImport("network64.dll", EntryPoint = "SaveRealTimePara", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SaveRealTimePara64();
		/// <summary>
		/// Calls the library save, waits 300 ms, then writes the XML file. The file therefore holds
		/// the values GetRealTimePara returns after the save call.
		/// </summary>
		public static void SaveRealTimePara()
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SaveRealTimePara32();
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SaveRealTimePara64();
			System.Threading.Thread.Sleep(300);
			SaveSetting(HAppConfig.DefaultSettingFile());
		}

		[DllImport("network32.dll", EntryPoint = "ReadCardInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void ReadCardInfo32(int card_no);
		[DllImport("network64.dll", EntryPoint = "ReadCardInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern void ReadCardInfo64(int card_no);
		/// <summary>
		/// Records card_no in the static read_card_info_no_ before asking the library.
		/// CBGetRealTimePara then ignores replies for any other card number.
		/// </summary>
		public static void ReadCardInfo(int card_no)
		{
			read_card_info_no_ = card_no;
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				ReadCardInfo32(card_no);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				ReadCardInfo64(card_no);
		}

		[DllImport("network32.dll", EntryPoint = "SetRedundancyPackage", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetRedundancyPackage32(int card_no);
		[DllImport("network64.dll", EntryPoint = "SetRedundancyPackage", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetRedundancyPackage64(int card_no);
		/// <summary>
		/// The value is passed to the extern whose parameter is named card_no.
		/// </summary>
		public static void SetRedundancyPackage(int redundancy_package)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SetRedundancyPackage32(redundancy_package);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SetRedundancyPackage64(redundancy_package);
		}

		[DllImport("network32.dll", EntryPoint = "RedundancyPackage", CallingConvention = CallingConvention.Cdecl)]
		public static extern int RedundancyPackage32();
		[DllImport("network64.dll", EntryPoint = "RedundancyPackage", CallingConvention = CallingConvention.Cdecl)]
		public static extern int RedundancyPackage64();
		public static int RedundancyPackage()
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				return RedundancyPackage32();
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				return RedundancyPackage64();
			// The unknown-bitness fallback here is 2, not the -1 the other int wrappers return.
			return 2;

		}

		[DllImport("network32.dll", EntryPoint = "SetAutomaticallyRedundancyPackage", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetAutomaticallyRedundancyPackage32(bool automatically_redundancy_package);
		[DllImport("network64.dll", EntryPoint = "SetAutomaticallyRedundancyPackage", CallingConvention = CallingConvention.Cdecl)]
		public static extern void SetAutomaticallyRedundancyPackage64(bool automatically_redundancy_package);
		public static void SetAutomaticallyRedundancyPackage(bool automatically_redundancy_package)
		{
			if (OS_bit_info_ == EN_OSBitInfo.OS_Bit32)
				SetAutomaticallyRedundancyPackage32(automatically_redundancy_package);
			else if (OS_bit_info_ == EN_OSBitInfo.OS_64Bit)
				SetAutomaticallyRedundancyPackage64(automatically_redundancy_package);
		}
		/// <summary>
		/// Static field initializers run once when the type is initialized, so the bitness is fixed
		/// for the process. Every wrapper reads this value.
		/// </summary>
		static EN_OSBitInfo OS_bit_info_ = HAppConfig.Instance.SysInfo();
		static bool is_real_time_pattern_mode_ = false;
		#endregion 对库函数的调用做32和64位操作系统的兼容适配

		/// <summary>
		/// HandleFindCardFinish can be raised from ThreadProc on the worker thread, and the others
		/// from the native callbacks. Handlers should not assume they run on the UI thread.
		/// </summary>
		public event RealTimeParaHandle HandleRealTimePara;

		public event CardFindedHandle HandleCardFinded;
		public event FindCardFinishHandle HandleFindCardFinish;
		public event ReadCardFinishHandle HandleReadCardFinish;
		public event LostCardHandle HandleLLostCard;
		public event LostDevHandle HandleLostDev;

		/// <summary>
		/// Order matters. The delegates are stored and registered first; InitNetwork then fills
		/// netcard_list_; the thread starts last, because ThreadProc exits at once if that list is
		/// still empty.
		/// </summary>
		private Communications()
		{
			cb_get_real_time_para_ = CBGetRealTimePara;
			cb_card_finded_ = CBCardFinded;
			SetCatchesCBFun(cb_get_real_time_para_, cb_card_finded_);
			// GC.KeepAlive only guarantees reachability up to this call. Lasting reachability
			// comes from the instance fields and the static array below.
			GC.KeepAlive(cb_get_real_time_para_);
			GC.KeepAlive(cb_card_finded_);
			registered_callbacks_ = new RealTimeParaHandle[] { cb_get_real_time_para_, cb_card_finded_ };
			InitNetwork();

			communications_thread_ = new Thread(new ThreadStart(this.ThreadProc));
			communications_thread_.Name = "CommunicationsThread";
			communications_thread_.Start();
		} 

		static Communications instance_ = null;
		// Holds the delegates last handed to the native library, which may still call them after Destroy.
		static RealTimeParaHandle[] registered_callbacks_ = null;
		/// <summary>
		/// The first access builds the instance, which registers callbacks, scans adapters and
		/// starts the worker thread. After Destroy clears instance_, the next access builds and
		/// registers a new one.
		/// </summary>
		public static Communications Instance
		{
			get
			{
				if (instance_ == null)
				{
					instance_ = new Communications();
				}
				return instance_;
			}
		}

		List<CardInformation> card_info_list_ = new List<CardInformation>();
		/// <summary>
		/// Clamps the size, then either updates the entry with the same card_no in place or appends
		/// a new entry. For example, if the maximum card width were 1024, a width of 1500 would
		/// become 1024. The caller's object is modified by the clamping but is never itself stored
		/// in the list.
		/// </summary>
		public void SetCardInfo(CardInformation info)
		{
			if (info == null)
				return;

			//限制设置屏幕大小 2016-01-20
			info.width = Math.Max(info.width, HAppConfig.MinCardSize().Width);
			// The lower bound is applied first, so if the minimum ever exceeded the maximum, the
			// result would be the maximum.
			info.width = Math.Min(info.width, HAppConfig.MaxCardSize().Width);
			info.height = Math.Max(info.height, HAppConfig.MinCardSize().Height);
			info.height = Math.Min(info.height, HAppConfig.MaxCardSize().Height);

			for (int i = 0; i < card_info_list_.Count; i++)
			{
				if (card_info_list_[i].card_no == info.card_no)
				{
                    System.Console.WriteLine("EDIT::row:{0},col:{1},w:{2},h:{3}----->{4}", info.row, info.col, info.width, info.height, info.card_no);
					///修改
					card_info_list_[i].row = info.row;
					card_info_list_[i].col = info.col;
					card_info_list_[i].width = info.width;
					card_info_list_[i].height = info.height;
					return;
				}
			}
            System.Console.WriteLine("ADD::row:{0},col:{1},w:{2},h:{3}----->{4}", info.row, info.col, info.width, info.height, info.card_no);
			// A fresh object is added, so later changes the caller makes to info do not reach the
			// list.
			CardInformation ci = new CardInformation();
			card_info_list_.Add(ci);
			ci.card_no = info.card_no;
			ci.row = info.row;
			ci.col = info.col;
			ci.width = info.width;
			ci.height = info.height;
		}	

        /// <summary>
        /// The setter replaces the whole list. LoadFile uses it to install the result of
        /// Byte2CardInfo.
        /// </summary>
        public List<CardInformation> CardInfoList
        {
            get
            {
                return this.card_info_list_;
            }
            set
            {
                this.card_info_list_ = value;
            }
        }
		#region 控制卡检查
		private int max_card_ = 256;
		private int min_card_;

		/// <summary>
		/// Builds a card entry from the probe feedback (X to col, Y to row, then width and height)
		/// for the card that just answered. A zero width or height becomes 128 before SetCardInfo
		/// clamps it.
		/// </summary>
		void ReadConnectInfo(int card_no)
		{
			CardInformation ci = new CardInformation();
			ci.col = GetProbeCardFeedback(EN_ProbeCardFeedback.FeedbackX, null, 0);
			ci.row = GetProbeCardFeedback(EN_ProbeCardFeedback.FeedbackY, null, 0);
			ci.width = GetProbeCardFeedback(EN_ProbeCardFeedback.FeedbackWidth, null, 0);
			ci.height = GetProbeCardFeedback(EN_ProbeCardFeedback.FeedbackHeight, null, 0);
			ci.card_no = card_no;
			if (ci.width == 0)
				ci.width = 128;
			if (ci.height == 0)
				ci.height = 128;
			SetCardInfo(ci);
		}

		/// <summary>
		/// Handles the library's real-time parameter reply, ignoring any card other than the one
		/// last requested. In the ReadCardInfo state it walks read_card_index_ up to
		/// find_card_index_. With find_card_index_ = 2: the reply for 0 requests 1, the reply for 1
		/// requests 2, and the reply for 2 switches to CheckingCard and raises
		/// HandleReadCardFinish.
		/// </summary>
		void CBGetRealTimePara(int card_no)
		{
			System.Console.WriteLine("CBGetRealTimePara:read_card_info_no_ = {0}, card_no = {1}", read_card_info_no_, card_no);
			if (read_card_info_no_ != card_no)
				return;
			// A matching reply counts as activity, so ThreadProc's retry counter starts again from
			// zero.
			find_card_timeout_count_ = 0;
			if (HandleRealTimePara != null)
				HandleRealTimePara(card_no);

			if (find_card_state_ == EN_FindCardState.ReadCardInfo)
			{
				// The switch to CheckingCard happens only when a HandleReadCardFinish handler is
				// attached; without one, the else branch requests the next card number.
				if (read_card_index_ >= find_card_index_ && HandleReadCardFinish != null)
				{
					InitCheckingCard();
					HandleReadCardFinish();
				}
				else
					ReadCardInfo(++read_card_index_);
			}
		}

        private bool is_setting_mode_ = false;
        /// <summary>
        /// When true, CBCardFinded does not start reading card 0 after an adapter is found.
        /// </summary>
        public bool IsSettingMode
        {
            get
            {
                return is_setting_mode_;
            }
            set
            {
                is_setting_mode_ = value;
            }
        }

        /// <summary>
        /// 回调函数
        /// </summary>
        /// <param name="card_no"></param>
        void CBCardFinded(int card_no)
        {
             
            // Any exception in the callback is caught here so it does not propagate into the
            // native caller.
            try
            {
                // While adapters are being tried, any reply means the current adapter reaches a
                // card, whatever card_no is. The code remembers the adapter name, applies the
                // NoRGBData setting, restarts discovery from card 0 in FindingCard state and,
                // unless in setting mode, starts reading card 0's info.
                if (EN_FindCardState.Initing == find_card_state_
                    || find_card_state_ == EN_FindCardState.ForceFindingCard)
                {
                    //停在这个网卡

                    HAppConfig.Instance.SetSetting("last_netcard", netcard_list_[netcard_index_].name);
                    SetNoRGBData(HAppConfig.Instance.GetSetting2Bool("NoRGBData"));
                    InitFindCard();
                    System.Console.WriteLine("\nFind Exit Initing State! netcard_index_ = {0}, name = {1}\n", netcard_index_, netcard_list_[netcard_index_].name);

                    //读取当前表箱中点灯配置信息
                    if (!is_setting_mode_)
                    {
                        ReadCardInfo(0);
                    }
                    return;
                }

                // Replies for numbers other than the one being probed are dropped, so a late or
                // repeated reply cannot advance the count.
                if (card_no != find_card_index_)
                    return;

                card_connected_ = true;
                find_card_timeout_count_ = 0;
                //如果正在检查卡号连续性
                if (EN_FindCardState.CheckingCard == find_card_state_)
                {
                    // In CheckingCard, CheckNetCard probes card_finded_ - 1, whose reply triggers
                    // a probe of card_finded_. If that card answers, a new card has appeared: with
                    // card_finded_ = 3, a reply from card 3 makes it 4, and listeners are told to
                    // recount.
                    if (card_no >= card_finded_)
                    {
                        card_finded_ += 1;
                        if (HandleFindCardFinish != null)
                            HandleFindCardFinish();
                    }
                }
                else
                {
                    //以下是返回当前发现卡数目进度
                    ReadConnectInfo(card_no);
                    card_finded_ = find_card_index_ + 1;
                    if (HandleCardFinded != null)
                        HandleCardFinded(card_no);
                }

                //继续查找下个卡
                FindCard(++find_card_index_);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes only the first entry whose card_no matches; if no entry matches, nothing
        /// changes.
        /// </summary>
        void RemoveMissingCard(int missing_card)
        {
            for (int i = 0; i < card_info_list_.Count; i++)
            {
                if (missing_card == card_info_list_[i].card_no)
                {
                    card_info_list_.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Starts counting cards from number 0. ThreadProc re-probes find_card_index_ on each tick
        /// until the timeout counter passes 3.
        /// </summary>
        public void InitFindCard()
        {
            find_card_timeout_count_ = 0;
            card_finded_ = 0;
            find_card_index_ = 0;
            find_card_state_ = EN_FindCardState.FindingCard;
            FindCard(find_card_index_);
        }

        /// <summary>
        /// Blanks the RGB output and makes ThreadProc cycle the adapters again. With netcard_index_
        /// at -1, the next tick moves to adapter 0. No probe is sent here; the thread's next tick
        /// sends it.
        /// </summary>
        public void ForceFindingCard()
        {
            SetNoRGBData(true);

            find_card_state_ = EN_FindCardState.ForceFindingCard;
            card_finded_ = 0;
            find_card_index_ = 0;
            netcard_index_ = -1;
        }

        /// <summary>
        /// Requests card 0's info; CBGetRealTimePara requests each following card as replies
        /// arrive, and ThreadProc resends after silence.
        /// </summary>
        public void InitReadCard()
        {
            find_card_timeout_count_ = 0;
            find_card_state_ = EN_FindCardState.ReadCardInfo;
            read_card_index_ = 0;
            ReadCardInfo(read_card_index_);

        }
        /// <summary>
        /// Enters the monitoring state. checking_card_index_ records the count at this point.
        /// </summary>
        void InitCheckingCard()
        {
            find_card_timeout_count_ = 0;
            find_card_state_ = EN_FindCardState.CheckingCard;
            checking_card_index_ = card_finded_;
        }

        /// <summary>
        /// Runs only from FindingCard, once probing has stalled. If cards 0 to 2 answered and probe
        /// 3 timed out, card_finded_ becomes 3 and find_card_index_ goes back to 2, the last card
        /// that answered.
        /// </summary>
        void FindCardFinish()
        {
            if (EN_FindCardState.FindingCard != find_card_state_)
                return;

            card_finded_ = find_card_index_;
            find_card_index_--;
            System.Console.WriteLine("FindCardFinish card_finded_ = {0}", card_finded_);
            InitCheckingCard();
            if (HandleFindCardFinish != null)
                HandleFindCardFinish();
        }

        /// <summary>
        /// Starts in Initing. InitNetwork sets Initing again before the thread starts.
        /// </summary>
        EN_FindCardState find_card_state_ = EN_FindCardState.Initing;
        public EN_FindCardState FindCardState
        {
            get
            {
                return find_card_state_;
            }
        }
        /// <summary>
        /// The worker loop wakes once a second and acts on find_card_state_.
        /// find_card_timeout_count_ grows by one per tick and is reset by matching replies, so it
        /// counts silent ticks. The loop never ends on its own and returns at once if there are no
        /// adapters.
        /// </summary>
        void ThreadProc()
        {
            if (netcard_list_.Count <= 0)
                return;

            while (true)
            {
                if (find_card_state_ == EN_FindCardState.Initing || FindCardState == EN_FindCardState.ForceFindingCard)
                {
                    
                    // Moves to the next adapter on each tick. After the last adapter it wraps to
                    // 0, and a forced search that has completed a full pass raises
                    // HandleFindCardFinish and falls back to Initing, so adapter cycling
                    // continues.
                    if (netcard_list_.Count > netcard_index_+1)
                    {
                        netcard_index_++;
                    }
                    else
                    {
                        if (FindCardState == EN_FindCardState.ForceFindingCard)
                        {
                            if (this.HandleFindCardFinish != null)
                            {
                                this.HandleFindCardFinish();
                            }
                            find_card_state_ = EN_FindCardState.Initing;
                        }
                        netcard_index_ = 0;
                    }

                    // Each tick points the library at the chosen adapter and probes the current
                    // card number, which is 0 after InitNetwork or ForceFindingCard.
                    FindCardInit(netcard_list_[netcard_index_].name);
                    FindCard(find_card_index_);
                }
                else if (find_card_state_ == EN_FindCardState.FindingCard)
                {
                    //当扫描超过3次没响应时 完成扫描
                    if (find_card_timeout_count_ > 3)
                    {
                        // After a reply resets the counter to 0, the probe is repeated on four
                        // ticks, and on the fifth tick the counter is 4, so discovery finishes.
                        FindCardFinish();
                    }
                    else
                        FindCard(find_card_index_);
                }
                else if (find_card_state_ == EN_FindCardState.CheckingCard)
                {
                    CheckNetCard();
                }
                else if (find_card_state_ == EN_FindCardState.ReadCardInfo)
                {
                   // A read request gets three ticks without a reply before it is sent again for
                   // the same card. The counter is reset, and there is no limit on retries.
                   if (find_card_timeout_count_ > 2)
                    {
                        find_card_timeout_count_ = 0;
                        ReadCardInfo(read_card_index_);
                    }
                }
                find_card_timeout_count_++;

                System.Threading.Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Blanks output and drops to zero cards. On the next CheckingCard tick, CheckNetCard sees
        /// card_connected_ false and starts a forced adapter search.
        /// </summary>
        void LostDev()
        {
            SetNoRGBData(true);
            card_connected_ = false;
            card_finded_ = 0;
            if (HandleLostDev!=null)
                HandleLostDev();
        }
        /// <summary>
        /// Monitors the link while cards are counted. It finds the system interface whose Id is
        /// contained in the chosen adapter's library name. A missing interface, or one that is
        /// down, counts as a lost device. More than four silent ticks means the last card is
        /// treated as lost; otherwise the last known card is probed again.
        /// </summary>
        public void CheckNetCard()
        {
            if (!card_connected_)
            {
                ForceFindingCard();
                return;
            }

            // True until a matching interface is seen, so it stays true only when none of the
            // system interfaces matches the chosen adapter.
            bool hasNet = true;
            NetworkInterface[] fNetworkInterface = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface ni in fNetworkInterface)
            {

                if (netcard_index_ >= 0 && netcard_index_ < netcard_list_.Count
                    && netcard_list_[netcard_index_].name.Contains(ni.Id))
                {
                    hasNet = false;

                    // Mono on Linux does not measure link speed (every adapter reports 1000000), so
                    // the gigabit rule holds only where Windows reports the speed.
                    if (ni.OperationalStatus != OperationalStatus.Up || (ni.Speed < 1000000000 && Environment.OSVersion.Platform == PlatformID.Win32NT))
                    {
                        //先判断物理线路是否连接正常
                        LostDev();
                    }
                    else if (find_card_timeout_count_ > 4)//network is ok!!
                    {
                        // With the counter above 4, the last card has missed replies for five
                        // ticks. The count drops by one, never below zero, and the counter
                        // restarts.
                        card_finded_ = Math.Max(card_finded_ - 1, 0);
                        find_card_timeout_count_ = 0;
                        if (HandleLLostCard != null)
                            HandleLLostCard(find_card_index_);
                    }
                    else
                    {
                        // With card_finded_ = 3 this probes card 2. Its reply resets the counter,
                        // and CBCardFinded then also probes card 3.
                        find_card_index_ = card_finded_ - 1;
                        if (find_card_index_ < 0)
                            find_card_index_ = 0;
                        FindCard(find_card_index_);
                    }
                }

            }
            if (hasNet)
            {
                LostDev();
            }

         }
         #endregion 控制卡检查


		#region 网卡初始化


        /// <summary>
        /// Filled once by InitNetwork in the order the library lists adapters. netcard_index_
        /// indexes into it.
        /// </summary>
        List<NetCardInfo> netcard_list_ = new List<NetCardInfo>();
        public List<NetCardInfo> NetCardList
        {
            get
            {
                return netcard_list_;
            }
        }

        /// <summary>
        /// 网卡列表初始化
        /// </summary>
		void InitNetwork()
		{
            // Resets discovery to Initing with no adapter chosen, so the worker's first tick picks
            // adapter 0. It then copies every node of the library's adapter list and frees the
            // list. A zero list pointer shows a warning and leaves the list empty. An exception
            // keeps whatever entries were copied before it.
            try
            {
                //获得当前所有正在使用的网卡名
                find_card_state_ = EN_FindCardState.Initing;
                find_card_index_ = 0;
                netcard_index_ = -1;

                IntPtr net_dev_list = IntPtr.Zero;
                GetAllNetDev(out net_dev_list);
                if (IntPtr.Zero == net_dev_list)
                {
                    MsgBox.Show(LanguageManager.Instance.Tr("Common", "No NetCard!!!"), LanguageManager.Instance.Tr("Common", "Warning"));
                    return;
                }

                // PtrToStructure copies the marshalled strings into managed strings, so freeing
                // the native list afterwards leaves the NetCardInfo values intact.
                ST_NetDevList list = (ST_NetDevList)Marshal.PtrToStructure(net_dev_list, typeof(ST_NetDevList));

                ST_NetDevList p = list;
                while (true)
                {
                    NetCardInfo nci = new NetCardInfo();
                    nci.description = p.description;
                    nci.name = p.name;
                    nci.mac_addr = p.mac_addr;
                    netcard_list_.Add(nci);

                    System.Console.WriteLine("netcard name = [{0}], description = [{1}]", p.name, p.description);
                    if (p.next == IntPtr.Zero)
                        break;

                    p = (ST_NetDevList)Marshal.PtrToStructure(p.next, typeof(ST_NetDevList));
                }
                FreeAllNetDev(net_dev_list);

                if (netcard_list_.Count <= 0)
                    return;
            }
            catch (Exception)
            {
 
            }

		}
		
    #endregion 网卡初始化

		#region 公共变量定义
		///<summary>找到的卡数量</summary>
		int find_card_index_ = -1;
        /// <summary>
        /// -1 means no adapter chosen yet; ThreadProc increments it before use.
        /// </summary>
        int netcard_index_ = -1;

        /// <summary>
        /// Card number whose info reply is awaited in the ReadCardInfo state.
        /// </summary>
        int read_card_index_ = 0;
        int checking_card_index_ = 0;
        /// <summary>
        /// Ticks since the last matching reply. The worker increments it, and the callbacks and
        /// state changes set it back to 0.
        /// </summary>
        int find_card_timeout_count_ = 0;

        /// <summary>
        /// Set by the first matching CBCardFinded reply outside adapter search; cleared by LostDev.
        /// </summary>
        bool card_connected_ = false;
        public bool CardConnected
        {
            get
            {
                return this.card_connected_;
            }
        }

        /// <summary>
        /// Number of cards counted. The cards are taken to be numbered 0 to card_finded_ - 1.
        /// </summary>
        int card_finded_ = 0;
        public int CardFinded
        {
            get
            {
                return card_finded_;
            }
        }


		#endregion 公共变量定义

		#region 文件读取、发送、保存
		//读取卡信息次数
		static int read_card_info_no_ = 0;

		#region 当前设置保存到文件
		/// <summary>
		/// 当前设置保存到文件
		/// </summary>
		/// <param name="filename"></param>
		public static void SaveSetting(string filename)
		{
			// A null or empty file name writes nothing.
			if (filename == null || String.Empty == filename)
				return;

			// Writes one element carrying one attribute per real-time parameter, each read back
			// from the library. LoadFile reads the same attribute names.
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.NewLineOnAttributes = true;
			XmlWriter writer = XmlWriter.Create(filename, settings);

			writer.WriteStartDocument();
			writer.WriteStartElement("RealTimeParameters");
			//save RealTimeParameters
			writer.WriteAttributeString("ModuleType", Communications.GetRealTimePara(EN_RealTimeParameters.ModuleType).ToString());
			writer.WriteAttributeString("ScreenCTRL", Communications.GetRealTimePara(EN_RealTimeParameters.ScreenCTRL).ToString());
			writer.WriteAttributeString("SmartSettingState", Communications.GetRealTimePara(EN_RealTimeParameters.SmartSettingState).ToString());
			writer.WriteAttributeString("ModuleHeight", Communications.GetRealTimePara(EN_RealTimeParameters.ModuleHeight).ToString());
			writer.WriteAttributeString("ModuleWidth", Communications.GetRealTimePara(EN_RealTimeParameters.ModuleWidth).ToString());
			writer.WriteAttributeString("DataPolarity", Communications.GetRealTimePara(EN_RealTimeParameters.DataPolarity).ToString());
			writer.WriteAttributeString("OEPolarity", Communications.GetRealTimePara(EN_RealTimeParameters.OEPolarity).ToString());
			writer.WriteAttributeString("DecodingMode", Communications.GetRealTimePara(EN_RealTimeParameters.DecodingMode).ToString());
			writer.WriteAttributeString("SignalOutput", Communications.GetRealTimePara(EN_RealTimeParameters.SignalOutput).ToString());
			writer.WriteAttributeString("SignalColor", Communications.GetRealTimePara(EN_RealTimeParameters.SignalColor).ToString());
			writer.WriteAttributeString("ScanCheck", Communications.GetRealTimePara(EN_RealTimeParameters.ScanCheck).ToString());
			writer.WriteAttributeString("ScanMode", Communications.GetRealTimePara(EN_RealTimeParameters.ScanMode).ToString());
			writer.WriteAttributeString("LookupTableSetting", Communications.GetRealTimePara(EN_RealTimeParameters.LookupTableSetting).ToString());
			writer.WriteAttributeString("Brightness", Communications.GetRealTimePara(EN_RealTimeParameters.Brightness).ToString());
			writer.WriteAttributeString("Frequency", Communications.GetRealTimePara(EN_RealTimeParameters.Frequency).ToString());
			writer.WriteAttributeString("HighDutyCycleSetting", Communications.GetRealTimePara(EN_RealTimeParameters.HighDutyCycleSetting).ToString());
			writer.WriteAttributeString("Gradation", Communications.GetRealTimePara(EN_RealTimeParameters.Gradation).ToString());
			writer.WriteAttributeString("DisplayMode", Communications.GetRealTimePara(EN_RealTimeParameters.DisplayMode).ToString());
			writer.WriteAttributeString("GamaData", Communications.GetRealTimePara(EN_RealTimeParameters.GamaData).ToString());
			// The three colour corrections are cast to byte, so only the low 8 bits are saved;
			// 0x1FF is stored as 255.
			writer.WriteAttributeString("RedCorrection", ((byte)Communications.GetRealTimePara(EN_RealTimeParameters.RedCorrection)).ToString());
			writer.WriteAttributeString("GreenCorrection", ((byte)Communications.GetRealTimePara(EN_RealTimeParameters.GreenCorrection)).ToString());
			writer.WriteAttributeString("BlueCorrection", ((byte)Communications.GetRealTimePara(EN_RealTimeParameters.BlueCorrection)).ToString());
			writer.WriteAttributeString("BlankingTime", Communications.GetRealTimePara(EN_RealTimeParameters.BlankingTime).ToString());
			writer.WriteAttributeString("DSignalExtended", Communications.GetRealTimePara(EN_RealTimeParameters.DSignalExtended).ToString());
			writer.WriteAttributeString("RGB20", Communications.GetRealTimePara(EN_RealTimeParameters.RGB20).ToString());
			writer.WriteAttributeString("ScreenWidth", Communications.GetRealTimePara(EN_RealTimeParameters.ScreenWidth).ToString());
			writer.WriteAttributeString("ScreenHeight", Communications.GetRealTimePara(EN_RealTimeParameters.ScreenHeight).ToString());
			writer.WriteAttributeString("ColourTemperature", Communications.GetRealTimePara(EN_RealTimeParameters.ColourTemperature).ToString());
			writer.WriteAttributeString("BrightnessValue", Communications.GetRealTimePara(EN_RealTimeParameters.BrightnessValue).ToString());
			writer.WriteAttributeString("CtrlColMax", Communications.GetRealTimePara(EN_RealTimeParameters.CtrlColMax).ToString());
			writer.WriteAttributeString("CellScanRow", Communications.GetRealTimePara(EN_RealTimeParameters.CellScanRow).ToString());
			writer.WriteAttributeString("UnitBoardWidth", Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardWidth).ToString());
			writer.WriteAttributeString("UnitBoardHeight", Communications.GetRealTimePara(EN_RealTimeParameters.UnitBoardHeight).ToString());

			// The card layout and lookup table are stored as uppercase hex, two characters per
			// byte, so bytes 0x01 0xA0 become "01A0". A length of zero or less leaves the
			// attribute out.
			IntPtr buf_ptr = IntPtr.Zero;
			int len = Communications.GetCardInformation(ref buf_ptr);
			if (len > 0)
			{
				byte[] buf = new byte[len];
				Marshal.Copy(buf_ptr, buf, 0, buf.Length);
				string buf_content = string.Empty;
				for (int i = 0; i < buf.Length; i++)
					buf_content += buf[i].ToString("X2");
				writer.WriteAttributeString("CardInformation", buf_content);
			}

			buf_ptr = IntPtr.Zero;
			len = Communications.GetLookUpTable(ref buf_ptr);
			if (len > 0)
			{
				byte[] buf = new byte[len];
				Marshal.Copy(buf_ptr, buf, 0, buf.Length);
				string buf_content = string.Empty;
				for (int i = 0; i < buf.Length; i++)
					buf_content += buf[i].ToString("X2");
				writer.WriteAttributeString("LookUpTable", buf_content);
			}
			// Writes an empty element of the same name inside the first one. LoadFile's
			// ReadToFollowing stops at the outer element, which carries the attributes.
			writer.WriteStartElement("RealTimeParameters");
			writer.WriteEndElement();
			writer.WriteEndDocument();

			writer.Close();
		}


        /// <summary>
        /// Parses 8-byte records, each holding big-endian 16-bit col, row, width and height, and
        /// numbers each card by its record position. Bytes 00 02 00 01 00 80 00 40 give card 0 at
        /// col 2, row 1, 128 wide, 64 high. Parsing stops at the first record with zero width or
        /// height. The reads stay in range only when the length is a multiple of 8.
        /// </summary>
        public static List<CardInformation> Byte2CardInfo(byte[] buf)
        {
            List<CardInformation> list = new List<CardInformation>();
            int index = 0;
            while (index < buf.Length)
            {
                CardInformation ci = new CardInformation();
                ci.card_no = index / 8;
                ci.col = (buf[index++] << 8) & 0xFF00;
                ci.col += (buf[index++]) & 0x00FF;

                ci.row = (buf[index++] << 8) & 0xFF00;
                ci.row += (buf[index++]) & 0x00FF;

                ci.width = (buf[index++] << 8) & 0xFF00;
                ci.width += (buf[index++]) & 0x00FF;

                ci.height = (buf[index++] << 8) & 0xFF00;
                ci.height += (buf[index++]) & 0x00FF;
                if (ci.width <= 0 || ci.height <= 0)
                    break;

                list.Add(ci);
            }
            return list;
        }

        /// <summary>
        /// Returns false only when the file does not exist. Each attribute is applied in its own
        /// try, so a missing or unparsable value leaves that library parameter unchanged, and the
        /// method still returns true.
        /// </summary>
        public static bool LoadFile(string filename)
        {
            if (!File.Exists(filename))
                return false;

            //analyse setting file
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;
            XmlReader reader = XmlReader.Create(filename, settings);
            try
            {
                // Positions the reader on the first RealTimeParameters element so the GetAttribute
                // calls below read its attributes.
                reader.ReadToFollowing("RealTimeParameters");
            }
            catch (Exception)
            {

            }

            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.ModuleType, uint.Parse(reader.GetAttribute("ModuleType")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.ScreenCTRL, uint.Parse(reader.GetAttribute("ScreenCTRL")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.SmartSettingState, uint.Parse(reader.GetAttribute("SmartSettingState")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.ModuleHeight, uint.Parse(reader.GetAttribute("ModuleHeight")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.ModuleWidth, uint.Parse(reader.GetAttribute("ModuleWidth")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.DataPolarity, uint.Parse(reader.GetAttribute("DataPolarity")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.OEPolarity, uint.Parse(reader.GetAttribute("OEPolarity")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.DecodingMode, uint.Parse(reader.GetAttribute("DecodingMode")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.SignalOutput, uint.Parse(reader.GetAttribute("SignalOutput")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.SignalColor, uint.Parse(reader.GetAttribute("SignalColor")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.ScanCheck, uint.Parse(reader.GetAttribute("ScanCheck")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.ScanMode, uint.Parse(reader.GetAttribute("ScanMode")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.LookupTableSetting, uint.Parse(reader.GetAttribute("LookupTableSetting")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.Brightness, uint.Parse(reader.GetAttribute("Brightness")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.Frequency, uint.Parse(reader.GetAttribute("Frequency")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.HighDutyCycleSetting, uint.Parse(reader.GetAttribute("HighDutyCycleSetting")));
            }
            catch (Exception)
            {
            }
            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.Gradation, uint.Parse(reader.GetAttribute("Gradation")));
            }
            catch (Exception)
            {
            }
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.DisplayMode, uint.Parse(reader.GetAttribute("DisplayMode")));
			}
			catch (Exception)
			{
				// DisplayMode is the only parameter that gets a fallback, 0, when its attribute is
				// missing or bad.
				Communications.SetRealTimePara(EN_RealTimeParameters.DisplayMode, 0);
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.GamaData, uint.Parse(reader.GetAttribute("GamaData")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.RedCorrection, uint.Parse(reader.GetAttribute("RedCorrection")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.GreenCorrection, uint.Parse(reader.GetAttribute("GreenCorrection")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.BlueCorrection, uint.Parse(reader.GetAttribute("BlueCorrection")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.BlankingTime, uint.Parse(reader.GetAttribute("BlankingTime")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.DSignalExtended, uint.Parse(reader.GetAttribute("DSignalExtended")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.RGB20, uint.Parse(reader.GetAttribute("RGB20")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.ScreenWidth, uint.Parse(reader.GetAttribute("ScreenWidth")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.ScreenHeight, uint.Parse(reader.GetAttribute("ScreenHeight")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.ColourTemperature, uint.Parse(reader.GetAttribute("ColourTemperature")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.BrightnessValue, uint.Parse(reader.GetAttribute("BrightnessValue")));
			}
			catch (Exception)
			{
			}

            try
            {
                Communications.SetRealTimePara(EN_RealTimeParameters.CtrlColMax, uint.Parse(reader.GetAttribute("CtrlColMax")));
            }
            catch
            {
            }

			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.CellScanRow, uint.Parse(reader.GetAttribute("CellScanRow")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.UnitBoardWidth, uint.Parse(reader.GetAttribute("UnitBoardWidth")));
			}
			catch (Exception)
			{
			}
			try
			{
				Communications.SetRealTimePara(EN_RealTimeParameters.UnitBoardHeight, uint.Parse(reader.GetAttribute("UnitBoardHeight")));
			}
			catch (Exception)
			{
			}

			
			// Decodes the hex written by SaveSetting, two digits per byte, which needs an
			// even-length string. It replaces the in-memory card list and passes the same bytes to
			// the library. Card info and lookup table share one try, so a failure in the first
			// skips the second.
			try
			{
				string buf_content = reader.GetAttribute("CardInformation");
                IntPtr ptr = IntPtr.Zero;
                if (buf_content != null)
                {
                    byte[] buf = new byte[buf_content.Length / 2];
                    for (int i = 0; i < buf_content.Length; i += 2)
                        buf[i / 2] = byte.Parse(buf_content.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);

                    Communications.Instance.CardInfoList = Communications.Byte2CardInfo(buf);

                    ptr = Marshal.AllocHGlobal(buf.Length);
                    Marshal.Copy(buf, 0, ptr, buf.Length);
                    Communications.SetCardInformation(ptr, buf.Length);
                    Marshal.FreeHGlobal(ptr);
                }

                buf_content = reader.GetAttribute("LookUpTable");
                if (buf_content != null)
                {
                    byte[] buf = new byte[buf_content.Length / 2];
                    for (int i = 0; i < buf_content.Length; i += 2)
                        buf[i / 2] = byte.Parse(buf_content.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                    ptr = Marshal.AllocHGlobal(buf.Length);
                    Marshal.Copy(buf, 0, ptr, buf.Length);
                    Communications.SetLookUpTable(ptr, buf.Length);
                    Marshal.FreeHGlobal(ptr);
                }
                reader.Close();
			}
			catch (Exception)
			{
			}
			return true;
        }

        /// <summary>
        /// Packs each card into its own 8-byte slot at card_no * 8, with col, row, width and height
        /// as big-endian 16-bit values, the inverse of Byte2CardInfo. A card numbered 1 at col 128,
        /// row 0, 128 by 64 fills bytes 8 to 15 with 00 80 00 00 00 80 00 40. The widest card
        /// written is sent as CtrlColMax.
        /// </summary>
        public void SendCardInfo() 
        {
            //控制卡最大宽度
            int max_card_width = 0;
            //数量不包含发送卡
            int card_size = card_info_list_.Count;
            byte[] buf = new byte[card_size * 8];
            //全部发送
            int index = 0;
            int width = 0, height = 0, row = -1, col = -1;
            for (int i = 0; i < card_size; i++)
            {
                // Card numbers at or beyond the list size have no slot and are skipped, so that
                // slot stays zero. Two entries with the same number share a slot, and the later
                // one wins.
                if (card_info_list_[i].card_no < card_size)
                {
                    row = card_info_list_[i].row;
                    col = card_info_list_[i].col;
                    width = card_info_list_[i].width;
                    height = card_info_list_[i].height;

                    index = 0;
                    // Only the low 16 bits of each value fit the record, so values above 65535
                    // lose their high bits.
                    buf[card_info_list_[i].card_no * 8 + index++] = (byte)((col >> 8) & 0xFF);
                    buf[card_info_list_[i].card_no * 8 + index++] = (byte)(col & 0xFF);

                    buf[card_info_list_[i].card_no * 8 + index++] = (byte)((row >> 8) & 0xFF);
                    buf[card_info_list_[i].card_no * 8 + index++] = (byte)(row & 0xFF);

                    buf[card_info_list_[i].card_no * 8 + index++] = (byte)((width >> 8) & 0xFF);
                    buf[card_info_list_[i].card_no * 8 + index++] = (byte)(width & 0xFF);

                    buf[card_info_list_[i].card_no * 8 + index++] = (byte)((height >> 8) & 0xFF);
                    buf[card_info_list_[i].card_no * 8 + index++] = (byte)(height & 0xFF);

                    max_card_width = Math.Max(max_card_width, width);
                }

            }

            IntPtr ptr = Marshal.AllocHGlobal(buf.Length);
            Marshal.Copy(buf, 0, ptr, buf.Length);
            Communications.SetCardInformation(ptr, buf.Length);
            Marshal.FreeHGlobal(ptr);
            Communications.SetRealTimePara(EN_RealTimeParameters.CtrlColMax, (uint)max_card_width);
		}
		#endregion 当前设置保存到文件

		#region 客户端网络初始化
		/// <summary>
		/// Calls the library Init only once a card has answered; otherwise it returns -1, the same
		/// value as the unknown-bitness case.
		/// </summary>
		public int InitNetwork(int screen_width, int sreen_height)
		{
            if (card_connected_)
                return Init(screen_width, sreen_height);

            return -1;
		}
		#region 测试初始化
		/// <summary>
		/// Requires at least one adapter in netcard_list_. It uses the first adapter and a fixed
		/// 1280x768 size, then re-enables RGB output.
		/// </summary>
		public void Test()
		{
            FindCardInit(netcard_list_[0].name);
			Init(1280, 768);
			SetNoRGBData(false);
        }
		#endregion 测试初始化
		#region 远离接受线程代码
		/// <summary>
		/// Aborts the worker thread and clears the singleton. The next Instance access constructs a
		/// new one, which registers callbacks and scans adapters again.
		/// </summary>
		public static void Destroy()
		{
			if (instance_ != null)
			{
				instance_.communications_thread_.Abort(); instance_ = null;
			}
		}

		/// <summary>
		/// Worker started by the constructor; it runs ThreadProc until Destroy aborts it.
		/// </summary>
		Thread communications_thread_;
		#endregion 远离接受线程代码
		#endregion 客户端网络初始化
		#endregion 文件读取、发送
		#endregion 公共方法定义

	}
}
