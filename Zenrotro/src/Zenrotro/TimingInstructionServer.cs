/*
 * Runs a background thread that wakes about once a second, scans the loaded schedule entries while
 * holding the shared mutex, and fires an entry's command when today falls in its date range, the
 * weekday matches, and the clock is in its hour and minute with the seconds reached. Reload
 * rebuilds the same list from schedule.xml under that mutex. Each entry's execution flag stops a
 * second run within the matching minute and is cleared once that minute has passed. Reading
 * Instance first creates the server and starts its thread, and Destroy aborts that thread.
 */
using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using System.Collections.Generic;

namespace Zenrotro
{
	/// <summary>
	/// 定时指令服务
	/// </summary>
	public class TimingInstructionServer
	{
		#region Member
		private static TimingInstructionServer instance_ = null;
		private Thread server_thread_ = null;
		/// <summary>
		/// Guards instruction_attribute_list_, which is shared by the polling thread and Reload.
		/// </summary>
		public Mutex mutex_lock_ = new Mutex();
		public static TimingInstructionServer Instance
		{
			get
			{
				if (instance_ == null)
				{
					instance_ = new TimingInstructionServer();
				}
				return instance_;
			}
		}
		public static void Destroy()
		{
			if (instance_ != null)
			{
				// After this, the next read of Instance builds a new server with a new thread.
				instance_.server_thread_.Abort();
				instance_ = null;
			}
		}
		private List<ST_Attribute> instruction_attribute_list_ = new List<ST_Attribute>();
		#endregion
		#region Function
		/// <summary>
		/// 构造
		/// </summary>
		private TimingInstructionServer()
		{
			server_thread_ = new Thread(new ThreadStart(ThreadProc));
			server_thread_.Name = "TimingInstructionServer";
			server_thread_.Start();
		}
		private void ThreadProc()
		{
			while (true)
			{
				// The mutex is held for the whole scan, including the commands it runs, so Reload
				// waits until they finish.
				mutex_lock_.WaitOne();
				for (int i = 0; i < instruction_attribute_list_.Count; i++)
				{
					// Both ends of the range are inclusive and are compared with today's date at
					// midnight.
					if (instruction_attribute_list_[i].StartTime <=  DateTime.Today
						&& instruction_attribute_list_[i].EndTime >= DateTime.Today)
					{
						if(instruction_attribute_list_[i].Week.Contains(DateTime.Today.DayOfWeek))
						{
							DateTime dt = DateTime.Now;
							// Only the time of day of ExecutionTime counts here. For 08:30:15, the
							// command fires on the first tick between 08:30:15 and 08:30:59, and
							// execution stays true for the rest of that minute.
							if( dt.Hour == instruction_attribute_list_[i].ExecutionTime.Hour
								&& dt.Minute == instruction_attribute_list_[i].ExecutionTime.Minute)
							{
								if(!instruction_attribute_list_[i].execution
									&& dt.Second >= instruction_attribute_list_[i].ExecutionTime.Second)
								{
									instruction_attribute_list_[i].execution = true;
									ProcessorCommand(instruction_attribute_list_[i]);
								}
							}
							else
							{
								// This reset runs on any tick outside the target minute, but only
								// on days that pass the range and weekday checks.
								instruction_attribute_list_[i].execution = false;
							}
						}
					}
				}
				mutex_lock_.ReleaseMutex();
				Thread.Sleep(1000);
			}
		}
		private void ProcessorCommand(ST_Attribute att)
		{
			// 实时模式下不处理任何定时指令
			if (Communications.IsRealTimePatternMode)
				return;
			Console.WriteLine("ProcessorCommand = {0}", att.Command);
			// Commands are matched by exact string, and unknown ones are ignored.
			switch (att.Command)
			{
				case "Close Screen":{
					Console.WriteLine("\n\nProcessorCommand------------------->Close Screen\n\n");
					RvMain.Instance.CloseScreen();
				}
				break;
				case "Open Screen":{
					Console.WriteLine("\n\nProcessorCommand------------------->Open Screen\n\n");
					RvMain.Instance.OpenScreen();
				}
				break;
				case "Adjustment Brightness":{
					Console.WriteLine("\n\nProcessorCommand------------------->begin Adjustment Brightness\n\n");
					try
					{
						// Data must parse as an int. If parsing fails, the error is logged and
						// SaveRealTimePara is skipped.
						BrightnessSettingForm.SetBrightness(int.Parse(att.Data));
						Communications.SaveRealTimePara();
					}
					catch(Exception ex)
					{
						Console.WriteLine("TimingInstructionServer Adjustment Brightness ERROR! val = {0}, msg = {1}", att.Data, ex.Message);
					}
				}
				break;
				case "Restart Computer":
				{
					// Both power commands give a 60-second delay before shutdown acts.
					Process.Start("shutdown", "/r /t 60");
				}
				break;
				case "Turn Off Computer":
				{
					Process.Start("shutdown", "/s /t 60");
				}
				break;
				default:

					break;
			}
		}
		/// <summary>
		/// 重新加载指令
		/// </summary>
		public void Reload()
		{
			mutex_lock_.WaitOne();
			// The old entries are dropped before the file check, so a missing file leaves no
			// schedule.
			instruction_attribute_list_.Clear();
			string path = HAppConfig.SettingDir() + "schedule.xml";
			
			if (File.Exists(path) == false)
			{
				mutex_lock_.ReleaseMutex();
				return;
			}
			try
			{
				XmlDocument xmldoc = new XmlDocument();
				// A null resolver stops the document from loading external resources.
				xmldoc.XmlResolver = null;
				xmldoc.Load(path);
				XmlNode root_node = xmldoc.SelectSingleNode("TimingInstruction");
				XmlNodeList xnl = root_node.ChildNodes;
				foreach (XmlNode xn in xnl)
				{
					// A child is skipped unless Use is exactly "True" and CMD is present.
					if( xn.Attributes == null || xn.Attributes["Use"] == null || xn.Attributes["Use"].Value != "True"
						|| xn.Attributes["CMD"] == null){
						continue;
					}
					ST_Attribute att = new ST_Attribute(xn.Attributes["CMD"].Value);

					if(xn.Attributes["Time"] != null) 
					{
						try
						{
							// A time-only string parses to that time on today's date. If parsing
							// fails, the whole entry is dropped.
							att.ExecutionTime = DateTime.Parse(xn.Attributes["Time"].Value);
						}
						catch(Exception)
						{
							continue;
						}
						if( xn.Attributes["ExecutionTime"] != null)
						{
							string dt = xn.Attributes["ExecutionTime"].Value;
							// The value is split at its first colon into start and end dates. With
							// no colon, a leading colon, or a part that fails to parse, the range
							// becomes unbounded.
							int pos = dt.IndexOf(":");
							if(pos > 0)
							{
								string dt_start = dt.Substring(0, pos);
								string dt_end = dt.Substring(pos + 1, dt.Length - pos - 1);
								try
								{
									att.StartTime = DateTime.Parse(dt_start);
									att.EndTime = DateTime.Parse(dt_end);
								}
								catch (Exception)
								{
									att.StartTime = DateTime.MinValue;
									att.EndTime = DateTime.MaxValue;
								}
								
							}
							else
							{
								att.StartTime = DateTime.MinValue;
								att.EndTime = DateTime.MaxValue;
							}
							if( xn.Attributes["Week"] != null)
							{
								string week = xn.Attributes["Week"].Value;
								if("Unlimited" == week)
								{
									att.Week.Add(DayOfWeek.Monday);
									att.Week.Add(DayOfWeek.Tuesday);
									att.Week.Add(DayOfWeek.Wednesday);
									att.Week.Add(DayOfWeek.Thursday);
									att.Week.Add(DayOfWeek.Friday);
									att.Week.Add(DayOfWeek.Saturday);
									att.Week.Add(DayOfWeek.Sunday);
								}
								else
								{
									// Digits 1 to 7 map to Monday through Sunday, so "135" gives
									// Monday, Wednesday and Friday.
									if (week.Contains("1"))
									{
										att.Week.Add(DayOfWeek.Monday);
									}
									if (week.Contains("2"))
									{
										att.Week.Add(DayOfWeek.Tuesday);
									}
									if (week.Contains("3"))
									{
										att.Week.Add(DayOfWeek.Wednesday);
									}
									if (week.Contains("4"))
									{
										att.Week.Add(DayOfWeek.Thursday);
									}
									if (week.Contains("5"))
									{
										att.Week.Add(DayOfWeek.Friday);
									}
									if (week.Contains("6"))
									{
										att.Week.Add(DayOfWeek.Saturday);
									}
									if (week.Contains("7"))
									{
										att.Week.Add(DayOfWeek.Sunday);
									}
								}
								// An entry is added only when Time, ExecutionTime, Week and Data
								// are all present. If any is missing, the entry is dropped without
								// notice.
								if( xn.Attributes["Data"] != null)
								{
									att.Data = xn.Attributes["Data"].Value;
									// An entry whose time has already passed today starts as
									// executed, so a reload inside its target minute does not run
									// it again.
									if (att.ExecutionTime < DateTime.Now)
									{
										att.execution = true;
									}
									instruction_attribute_list_.Add(att);
								}
								
							}
						}
					}
					
				}
			}
			finally
			{
				// The mutex is released even if loading throws. The exception still reaches the
				// caller, and entries added before it stay in the list.
				mutex_lock_.ReleaseMutex();
			}
		}
		#endregion
	}
}
