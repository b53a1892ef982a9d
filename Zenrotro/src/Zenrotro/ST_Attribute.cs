using System;
using System.Collections.Generic;

namespace Zenrotro
{
	/// <summary>
	/// 定时信息指令
	/// </summary>
	public class ST_Attribute
	{
		/// <summary>
		/// 指令
		/// </summary>
		public string Command;
		/// <summary>
		/// 执行时间
		/// </summary>
		public DateTime ExecutionTime;
		/// <summary>
		/// 开始日期
		/// </summary>
		public DateTime StartTime;
		/// <summary>
		/// 结束日期
		/// </summary>
		public DateTime EndTime;
		/// <summary>
		/// 执行日期
		/// </summary>
		public List<DayOfWeek> Week;
		/// <summary>
		/// 指令数据
		/// </summary>
		public string Data;
		/// <summary>
		/// 是否已执行
		/// </summary>
		public bool execution;
		/// <summary>
		/// Week starts empty and is filled only by Reload, so an entry with no weekdays never runs;
		/// MinValue dates likewise match no day until a range is set.
		/// </summary>
		public ST_Attribute(string cmd)
		{
			Command = cmd;
			ExecutionTime = DateTime.MinValue;
			StartTime = DateTime.MinValue;
			EndTime = DateTime.MinValue;
			Week = new List<DayOfWeek>(7);
			execution = false;
			Data = null;
		}
	}
}
