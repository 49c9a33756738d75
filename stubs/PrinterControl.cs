// A stand-in for the printer control and for the .NET runtime's event step, not the control.
// There is no COM and no printer here: this plain device keeps whether it is open and claimed,
// writes what it prints as text to the paper it is given, fires the control's events to the sinks
// advised on its one connection point, and creates the library's event provider, as the runtime
// does, when a caller adds or removes a handler.
namespace Stubs
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using COPTRLib;


	public sealed class PrinterControl : _DCoPtr, UCOMIConnectionPointContainer, _DCoPtrEvents_Event, IDisposable
	{
		/// <summary>
		/// The control's result codes: success, the control is closed, the device is not claimed.
		/// </summary>
		const int Success = 0, Closed = 101, NotClaimed = 103;
		const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
		
		private readonly TextWriter m_Paper;
		private readonly ConnectionPoint m_Point = new ConnectionPoint();
		private bool m_Open, m_Claimed;
		private int m_OutputID;
		private object m_Provider;
		
		public PrinterControl(TextWriter paper)
		{
			m_Paper = paper;
		}
		
		/// <summary>
		/// How many sinks the connection point holds.
		/// </summary>
		public int AdvisedSinks
		{
			get { return m_Point.Sinks.Count; }
		}
		
		private int Answer()
		{
			return m_Open ? Success : Closed;
		}
		
		/// <summary>
		/// Writes one output to the paper and fires OutputCompleteEvent with the next output id.
		/// </summary>
		private int Print(string text)
		{
			if (!m_Open)
				return Closed;
			if (!m_Claimed)
				return NotClaimed;
			m_Paper.Write(text);
			SOOutputComplete(++m_OutputID);
			return Success;
		}
		
		public int Open(string DeviceName) { m_Open = true; return Success; }
		public int Close() { int result = Answer(); m_Open = m_Claimed = false; return result; }
		public int Claim(int Timeout) { return ClaimDevice(Timeout); }
		public int Release() { return ReleaseDevice(); }
		public int ClaimDevice(int Timeout) { m_Claimed = m_Open; return Answer(); }
		public int ReleaseDevice() { m_Claimed = false; return Answer(); }
		
		public int PrintNormal(int Station, string Data) { return Print(Data); }
		public int PrintTwoNormal(int Stations, string Data1, string Data2) { return Print(Data1 + Data2); }
		public int PrintImmediate(int Station, string Data) { return Print(Data); }
		public int PrintBarCode(int Station, string Data, int Symbology, int Height, int Width, int Alignment, int TextPosition) { return Print("[bar code " + Data + "]\n"); }
		public int PrintBitmap(int Station, string FileName, int Width, int Alignment) { return Print("[bitmap " + FileName + "]\n"); }
		public int CutPaper(int Percentage) { return Print("[cut " + Percentage + "%]\n"); }
		
		public int CheckHealth(int Level) { return Answer(); }
		public int ClearOutput() { return Answer(); }
		public int DirectIO(int Command, ref int pData, ref string pString) { return Answer(); }
		public int BeginInsertion(int Timeout) { return Answer(); }
		public int EndInsertion() { return Answer(); }
		public int BeginRemoval(int Timeout) { return Answer(); }
		public int EndRemoval() { return Answer(); }
		public int RotatePrint(int Station, int Rotation) { return Answer(); }
		public int TransactionPrint(int Station, int Control) { return Answer(); }
		public int ValidateData(int Station, string Data) { return Answer(); }
		public int SetBitmap(int BitmapNumber, int Station, string FileName, int Width, int Alignment) { return Answer(); }
		public int SetLogo(int Location, string Data) { return Answer(); }
		public int ChangePrintSide(int Side) { return Answer(); }
		public int MarkFeed(int Type) { return Answer(); }
		public int ResetStatistics(string StatisticsBuffer) { return Answer(); }
		public int RetrieveStatistics(ref string StatisticsBuffer) { return Answer(); }
		public int UpdateStatistics(string StatisticsBuffer) { return Answer(); }
		public int CompareFirmwareVersion(string FirmwareFileName, ref int Result) { return Answer(); }
		public int UpdateFirmware(string FirmwareFileName) { return Answer(); }
		public int ClearPrintArea() { return Answer(); }
		public int PageModePrint(int Control) { return Answer(); }
		public int SOProcessID() { return System.Diagnostics.Process.GetCurrentProcess().Id; }
		public void AboutBox() { }
		
		/// <summary>
		/// The service object's calls: each fires its event to every advised sink, and the by-ref
		/// values that the handlers leave go back to the caller.
		/// </summary>
		public void SODirectIO(int EventNumber, ref int pData, ref string pString)
		{
			foreach (_DCoPtrEvents sink in m_Point.Advised())
				sink.DirectIOEvent(EventNumber, ref pData, ref pString);
		}
		public void SOError(int ResultCode, int ResultCodeExtended, int ErrorLocus, ref int pErrorResponse)
		{
			foreach (_DCoPtrEvents sink in m_Point.Advised())
				sink.ErrorEvent(ResultCode, ResultCodeExtended, ErrorLocus, ref pErrorResponse);
		}
		public void SOOutputComplete(int OutputID)
		{
			foreach (_DCoPtrEvents sink in m_Point.Advised())
				sink.OutputCompleteEvent(OutputID);
		}
		public void SOStatusUpdate(int Data)
		{
			foreach (_DCoPtrEvents sink in m_Point.Advised())
				sink.StatusUpdateEvent(Data);
		}
		
		/// <summary>
		/// The point goes out as a COM object, because the provider releases it with
		/// Marshal.ReleaseComObject.
		/// </summary>
		public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
		{
			if (riid != typeof(_DCoPtrEvents).GUID)
				throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
			IntPtr unknown = Marshal.GetIUnknownForObject(m_Point);
			ppCP = (UCOMIConnectionPoint)Marshal.GetTypedObjectForIUnknown(unknown, Type.GetType("System.__ComObject"));
			Marshal.Release(unknown);
		}
		public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }
		
		/// <summary>
		/// The runtime's step: the provider that the ComEventInterface attribute names is created
		/// with this control on the first add or remove, and its add_ or remove_ method is called
		/// by name.
		/// </summary>
		private void CallProvider(string method, Delegate handler)
		{
			if (m_Provider == null)
			{
				ComEventInterfaceAttribute events = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(_DCoPtrEvents_Event), typeof(ComEventInterfaceAttribute));
				m_Provider = Activator.CreateInstance(events.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
			}
			m_Provider.GetType().GetMethod(method).Invoke(m_Provider, new object[] { handler });
		}
		public event _DCoPtrEvents_StatusUpdateEventEventHandler StatusUpdateEvent
		{
			add { CallProvider("add_StatusUpdateEvent", value); }
			remove { CallProvider("remove_StatusUpdateEvent", value); }
		}
		public event _DCoPtrEvents_OutputCompleteEventEventHandler OutputCompleteEvent
		{
			add { CallProvider("add_OutputCompleteEvent", value); }
			remove { CallProvider("remove_OutputCompleteEvent", value); }
		}
		public event _DCoPtrEvents_ErrorEventEventHandler ErrorEvent
		{
			add { CallProvider("add_ErrorEvent", value); }
			remove { CallProvider("remove_ErrorEvent", value); }
		}
		public event _DCoPtrEvents_DirectIOEventEventHandler DirectIOEvent
		{
			add { CallProvider("add_DirectIOEvent", value); }
			remove { CallProvider("remove_DirectIOEvent", value); }
		}
		
		/// <summary>
		/// Disposes the provider, as the runtime does when the control's COM object is released.
		/// </summary>
		public void Dispose()
		{
			if (m_Provider != null)
				((IDisposable)m_Provider).Dispose();
		}
	}
	
	
	/// <summary>
	/// The control's one connection point: Advise keeps a sink under a new cookie, and Unadvise
	/// drops the sink of that cookie.
	/// </summary>
	public sealed class ConnectionPoint : UCOMIConnectionPoint
	{
		internal readonly Dictionary<int, _DCoPtrEvents> Sinks = new Dictionary<int, _DCoPtrEvents>();
		private int m_LastCookie;
		
		internal List<_DCoPtrEvents> Advised()
		{
			return new List<_DCoPtrEvents>(Sinks.Values);
		}
		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++m_LastCookie;
			Sinks.Add(pdwCookie, (_DCoPtrEvents)pUnkSink);
		}
		public void Unadvise(int dwCookie)
		{
			Sinks.Remove(dwCookie);
		}
		public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
		public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
		public void EnumConnections(out UCOMIEnumConnections ppEnum) { throw new NotImplementedException(); }
	}
}
