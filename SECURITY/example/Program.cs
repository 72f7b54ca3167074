using System;
using System.Data;
using SECURITY;

namespace Example
{
	/// <summary>
	/// Prints a person's home desktop page, built with that person's desktop settings.
	/// Usage: mono Example.exe RYBH [department]
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: Example.exe RYBH [department]");
				return 2;
			}
			ZmszData settings = new ZmszClass().SelectZmsz(args[0]);
			if (settings.Rows.Count == 0)
			{
				Console.Error.WriteLine("No desktop settings for " + args[0]);
				return 1;
			}
			DataRow row = settings.Rows[0];
			Console.WriteLine(new MainDesktop().BuildHtmlPage(row[ZmszData.JMFG].ToString(), args[0], args.Length > 1 ? args[1] : "", "",
				row[ZmszData.SYXSHS].ToString(), row[ZmszData.KJCDXS].ToString(), row[ZmszData.KJCDSZ].ToString(), row[ZmszData.ZMXXSZ].ToString()));
			return 0;
		}
	}
}
