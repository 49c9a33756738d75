// Prints each command-line argument as one receipt line, then cuts the paper, on the stand-in
// control whose paper is the console.
namespace Example
{
	using System;
	using COPTRLib;
	using Stubs;


	public static class Program
	{
		const int ReceiptStation = 2;
		
		/// <summary>
		/// Every call answers with a result code, 0 for success; any other is written out.
		/// </summary>
		static bool Check(string call, int result)
		{
			if (result != 0)
				Console.Error.WriteLine(call + " gave result code " + result);
			return result == 0;
		}
		
		public static int Main(string[] args)
		{
			PrinterControl control = new PrinterControl(Console.Out);
			_DCoPtr printer = control;
			_DCoPtrEvents_OutputCompleteEventEventHandler done = id => Console.WriteLine("output " + id + " complete");
			((_DCoPtrEvents_Event)control).OutputCompleteEvent += done;
			bool ok = Check("Open", printer.Open("Receipt")) && Check("ClaimDevice", printer.ClaimDevice(1000));
			foreach (string line in args)
				ok = ok && Check("PrintNormal", printer.PrintNormal(ReceiptStation, line + "\n"));
			ok = ok && Check("CutPaper", printer.CutPaper(100));
			((_DCoPtrEvents_Event)control).OutputCompleteEvent -= done;
			ok = Check("ReleaseDevice", printer.ReleaseDevice()) & Check("Close", printer.Close()) & ok;
			control.Dispose();
			return ok ? 0 : 1;
		}
	}
}
