/*
 * Returns two fixed identifier strings from static methods; nothing computes them.
 */
using System;

namespace Zenrotro
{
	public class HVersion
	{
		public static String AppVersion()
		{
			return "1.0.0.14";
		}

		public static String SvnVersion()
		{
			return "2647";
		}
	}
}
