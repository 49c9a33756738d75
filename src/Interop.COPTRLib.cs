/*
 * Declares managed views of a printer control's COM automation interfaces and routes the control's
 * COM events to .NET delegates. _DCoPtr is the dispatch interface through which calls reach the
 * control by DispId, and most of its methods hand back an int result. _DCoPtrEvents describes the
 * calls the control makes outward. _DCoPtrEvents_SinkHelper implements that interface and forwards
 * each call to a delegate it holds. _DCoPtrEvents_EventProvider wraps the control's connection
 * point container: each added handler gets its own sink advised on a lazily found connection
 * point, each removal unadvises one sink, and the point is released when the last sink goes, all
 * under a lock on the provider.
 */
namespace COPTRLib
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;


	/// <summary>
	///Dispatch methods of the printer control.
	///
	///Supported by the IDispatch interface.
	///</summary>
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("C9E1AFB1-1172-11D7-83AD-0050DA238ADA")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport]
	public interface _DCoPtr
	{
		/// <summary>
		/// Calls through this interface are bound by the DispId numbers, so each number must match
		/// the control's own; the device name travels as a BSTR.
		/// </summary>
		[DispId(129)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int Open([MarshalAs(UnmanagedType.BStr), In]string DeviceName);
		
		/// <summary>
		/// Takes no arguments; only the int result reports the outcome.
		/// </summary>
		[DispId(130)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int Close();
		
		/// <summary>
		/// TypeLibFuncFlags.FHidden marks the method hidden in the type library. ClaimDevice and
		/// ReleaseDevice are the visible claim and release pair.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(131)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int Claim([In]int Timeout);
		
		/// <summary>
		/// Hidden in the type library just like Claim.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(132)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int Release();
		
		[DispId(133)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int CheckHealth([In]int Level);
		
		[DispId(134)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int ClearOutput();
		
		/// <summary>
		/// pData and pString are marshalled both in and out, as an I4 and a BSTR, so the control
		/// can overwrite both, and callers must pass initialized variables because they are ref.
		/// </summary>
		[DispId(135)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int DirectIO([In]int Command, [In, MarshalAs(UnmanagedType.I4), Out]ref int pData, [MarshalAs(UnmanagedType.BStr), In, Out]ref string pString);
		
		/// <summary>
		/// Station goes by value and Data as a BSTR; nothing comes back but the int result.
		/// </summary>
		[DispId(136)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int PrintNormal([In]int Station, [MarshalAs(UnmanagedType.BStr), In]string Data);
		
		/// <summary>
		/// One Stations value covers both strings, Data1 and Data2.
		/// </summary>
		[DispId(137)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int PrintTwoNormal([In]int Stations, [MarshalAs(UnmanagedType.BStr), In]string Data1, [MarshalAs(UnmanagedType.BStr), In]string Data2);
		
		[DispId(138)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int PrintImmediate([In]int Station, [MarshalAs(UnmanagedType.BStr), In]string Data);
		
		/// <summary>
		/// Timeout is passed through unchanged as a plain int.
		/// </summary>
		[DispId(139)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int BeginInsertion([In]int Timeout);
		
		[DispId(140)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int EndInsertion();
		
		[DispId(141)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int BeginRemoval([In]int Timeout);
		
		[DispId(142)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int EndRemoval();
		
		[DispId(143)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int CutPaper([In]int Percentage);
		
		[DispId(144)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int RotatePrint([In]int Station, [In]int Rotation);
		
		/// <summary>
		/// Only Data is marshalled as a BSTR; the symbology, size, alignment and text position
		/// values are plain ints passed by value.
		/// </summary>
		[DispId(145)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int PrintBarCode([In]int Station, [MarshalAs(UnmanagedType.BStr), In]string Data, [In]int Symbology, [In]int Height, [In]int Width, [In]int Alignment, [In]int TextPosition);
		
		/// <summary>
		/// FileName is sent as a path string, so the control, not this code, opens the file.
		/// </summary>
		[DispId(146)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int PrintBitmap([In]int Station, [MarshalAs(UnmanagedType.BStr), In]string FileName, [In]int Width, [In]int Alignment);
		
		[DispId(147)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int TransactionPrint([In]int Station, [In]int Control);
		
		[DispId(148)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int ValidateData([In]int Station, [MarshalAs(UnmanagedType.BStr), In]string Data);
		
		[DispId(149)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int SetBitmap([In]int BitmapNumber, [In]int Station, [MarshalAs(UnmanagedType.BStr), In]string FileName, [In]int Width, [In]int Alignment);
		
		[DispId(150)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int SetLogo([In]int Location, [MarshalAs(UnmanagedType.BStr), In]string Data);
		
		/// <summary>
		/// The SO methods at DispIds 151 to 154 are hidden and take the same arguments as the
		/// matching methods of _DCoPtrEvents; they are void, so no result code reaches the caller.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(151)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SODirectIO([In]int EventNumber, [In, MarshalAs(UnmanagedType.I4), Out]ref int pData, [MarshalAs(UnmanagedType.BStr), In, Out]ref string pString);
		
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(152)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SOError([In]int ResultCode, [In]int ResultCodeExtended, [In]int ErrorLocus, [In, MarshalAs(UnmanagedType.I4), Out]ref int pErrorResponse);
		
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(153)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SOOutputComplete([In]int OutputID);
		
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(154)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SOStatusUpdate([In]int Data);
		
		/// <summary>
		/// Unlike the other SO methods it takes no arguments and returns an int.
		/// </summary>
		[DispId(155)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int SOProcessID();
		
		[DispId(156)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int ClaimDevice([In]int Timeout);
		
		[DispId(157)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int ReleaseDevice();
		
		[DispId(158)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int ChangePrintSide([In]int Side);
		
		[DispId(159)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int MarkFeed([In]int Type);
		
		/// <summary>
		/// DispIds jump from 159 to 166 here and from 168 to 181 below, so the numbers cannot be
		/// inferred from member order.
		/// </summary>
		[DispId(166)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int ResetStatistics([MarshalAs(UnmanagedType.BStr), In]string StatisticsBuffer);
		
		/// <summary>
		/// StatisticsBuffer is ref and marshalled in and out as a BSTR, so the control's text
		/// replaces the caller's string.
		/// </summary>
		[DispId(167)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int RetrieveStatistics([MarshalAs(UnmanagedType.BStr), In, Out]ref string StatisticsBuffer);
		
		[DispId(168)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int UpdateStatistics([MarshalAs(UnmanagedType.BStr), In]string StatisticsBuffer);
		
		/// <summary>
		/// Result is an in-out I4 that carries the comparison outcome back, separate from the int
		/// return value.
		/// </summary>
		[DispId(181)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int CompareFirmwareVersion([MarshalAs(UnmanagedType.BStr), In]string FirmwareFileName, [In, MarshalAs(UnmanagedType.I4), Out]ref int Result);
		
		[DispId(182)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int UpdateFirmware([MarshalAs(UnmanagedType.BStr), In]string FirmwareFileName);
		
		[DispId(183)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int ClearPrintArea();
		
		[DispId(184)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int PageModePrint([In]int Control);
		
		/// <summary>
		/// DispId -552 is the standard DISPID_ABOUTBOX that OLE controls use for their about
		/// dialog.
		/// </summary>
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void AboutBox();
	}


	/// <summary>
	///Event interface of the printer control.
	///
	///Supported by the IConnectionPointContainer interface.
	///</summary>
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[Guid("C9E1AFB2-1172-11D7-83AD-0050DA238ADA")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport()]
	public interface _DCoPtrEvents
	{
		/// <summary>
		/// The control fires these through IDispatch using DispIds 1 to 4, so a sink must answer
		/// exactly those numbers.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void DirectIOEvent([In]int EventNumber, [In, MarshalAs(UnmanagedType.I4), Out]ref int pData, [MarshalAs(UnmanagedType.BStr), In, Out]ref string pString);
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ErrorEvent([In]int ResultCode, [In]int ResultCodeExtended, [In]int ErrorLocus, [In, MarshalAs(UnmanagedType.I4), Out]ref int pErrorResponse);
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void OutputCompleteEvent([In]int OutputID);
		
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void StatusUpdateEvent([In]int Data);
	}


	
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _DCoPtrEvents_SinkHelper : _DCoPtrEvents
	{
		/// <summary>
		/// The provider creates one sink per added handler and sets a single delegate field on it,
		/// so the control calls all four methods on every sink, but each sink forwards only the
		/// event it was made for.
		/// </summary>
		public void StatusUpdateEvent(int Data)
		{
			// The null check lets a sink made for a different event ignore this call instead of
			// throwing.
			if (m_StatusUpdateEventDelegate != null)
				m_StatusUpdateEventDelegate(Data);
		}
		public void OutputCompleteEvent(int OutputID)
		{
			if (m_OutputCompleteEventDelegate != null)
				m_OutputCompleteEventDelegate(OutputID);
		}
		/// <summary>
		/// pErrorResponse is by ref, so what the handler writes goes back to the control as the error
		/// response.
		/// </summary>
		public void ErrorEvent(int ResultCode, int ResultCodeExtended, int ErrorLocus, ref int pErrorResponse)
		{
			if (m_ErrorEventDelegate != null)
				m_ErrorEventDelegate(ResultCode, ResultCodeExtended, ErrorLocus, ref pErrorResponse);
		}
		/// <summary>
		/// pData and pString are by ref, so the handler can hand changed data back to the control.
		/// </summary>
		public void DirectIOEvent(int EventNumber, ref int pData, ref string pString)
		{
			if (m_DirectIOEventDelegate != null)
				m_DirectIOEventDelegate(EventNumber, ref pData, ref pString);
		}
		/// <summary>
		/// Internal, so only this assembly creates sinks; the provider fills in the cookie and one
		/// delegate after Advise.
		/// </summary>
		internal _DCoPtrEvents_SinkHelper()
		{
			// Zero until Advise returns the real cookie.
			m_dwCookie = 0;
			m_StatusUpdateEventDelegate = null;
			m_OutputCompleteEventDelegate = null;
			m_ErrorEventDelegate = null;
			m_DirectIOEventDelegate = null;
		}
	}
	
	internal sealed partial class _DCoPtrEvents_EventProvider : System.IDisposable
	{
		/// <summary>
		/// Runs from an add method whenever no connection point is held, both on the first add and
		/// again after the last remove has dropped the point.
		/// </summary>
		private void Init()
		{
			// These 16 bytes form the interface id passed to FindConnectionPoint.
			byte[] tmpguid = {178,175,225,201,114,17,215,17,131,173,0,80,218,35,138,218};
			System.Guid aEventGuid = new System.Guid(tmpguid);
			// FindConnectionPoint takes the id by ref and returns the point through out, and it
			// relies on the container the constructor stored.
			m_ConnectionPointContainer.FindConnectionPoint(ref aEventGuid, out m_ConnectionPoint);
			// Each Init starts a new, empty list; the last remove sets it to null.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		/// <summary>
		/// Each call creates and advises a separate sink, so adding the same handler twice gives
		/// two sinks and two calls to it per event.
		/// </summary>
		public void add_StatusUpdateEvent(_DCoPtrEvents_StatusUpdateEventEventHandler handler)
		{
			// Locks on the provider itself, so adds and removes for all four events cannot
			// interleave their list and connection point changes.
			System.Threading.Monitor.Enter(this);
			try
			{
				if ((m_ConnectionPoint == null))
				{
					Init();
				}
				_DCoPtrEvents_SinkHelper tmpSink = new _DCoPtrEvents_SinkHelper();
				int aCookie = 0;
				// Advise registers the sink with the control and returns the cookie that Unadvise
				// needs later; an event arriving before the delegate is set would meet a null
				// field and be skipped.
				m_ConnectionPoint.Advise(tmpSink, out aCookie);
				tmpSink.m_dwCookie = aCookie;
				tmpSink.m_StatusUpdateEventDelegate = handler;
				// The list keeps the sink reachable and lets remove find it by its delegate.
				m_aEventSinkHelpers.Add(tmpSink);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Removes only the first sink whose status delegate equals handler, so a handler added
		/// twice needs two removes, and a handler never added changes nothing.
		/// </summary>
		public void remove_StatusUpdateEvent(_DCoPtrEvents_StatusUpdateEventEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// count is read before the loop, and break ends the loop right after RemoveAt, so
				// the shifted indices are never read.
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_DCoPtrEvents_SinkHelper tmpSink = ((_DCoPtrEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					if ((tmpSink.m_StatusUpdateEventDelegate != null) && (tmpSink.m_StatusUpdateEventDelegate.Equals(handler)))
					{
						// The sink leaves the list before Unadvise, and Unadvise uses the cookie
						// saved when it was added.
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
						// count is the size before removal, so 1 means the list is now empty; the
						// point is released and both fields are set to null so the next add runs
						// Init again.
						if ((count == 1))
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Same steps as add_StatusUpdateEvent, but the handler goes into the sink's
		/// output-complete field.
		/// </summary>
		public void add_OutputCompleteEvent(_DCoPtrEvents_OutputCompleteEventEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if ((m_ConnectionPoint == null))
				{
					Init();
				}
				_DCoPtrEvents_SinkHelper tmpSink = new _DCoPtrEvents_SinkHelper();
				int aCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out aCookie);
				tmpSink.m_dwCookie = aCookie;
				tmpSink.m_OutputCompleteEventDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Same search, unadvise and final release as remove_StatusUpdateEvent, matching on the
		/// output-complete field.
		/// </summary>
		public void remove_OutputCompleteEvent(_DCoPtrEvents_OutputCompleteEventEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_DCoPtrEvents_SinkHelper tmpSink = ((_DCoPtrEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					if ((tmpSink.m_OutputCompleteEventDelegate != null) && (tmpSink.m_OutputCompleteEventDelegate.Equals(handler)))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
						if ((count == 1))
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Same steps as the other add methods; the handler stored here receives pErrorResponse by
		/// ref.
		/// </summary>
		public void add_ErrorEvent(_DCoPtrEvents_ErrorEventEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if ((m_ConnectionPoint == null))
				{
					Init();
				}
				_DCoPtrEvents_SinkHelper tmpSink = new _DCoPtrEvents_SinkHelper();
				int aCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out aCookie);
				tmpSink.m_dwCookie = aCookie;
				tmpSink.m_ErrorEventDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Matches on the error delegate field; otherwise the same steps as the other remove
		/// methods.
		/// </summary>
		public void remove_ErrorEvent(_DCoPtrEvents_ErrorEventEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_DCoPtrEvents_SinkHelper tmpSink = ((_DCoPtrEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					if ((tmpSink.m_ErrorEventDelegate != null) && (tmpSink.m_ErrorEventDelegate.Equals(handler)))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
						if ((count == 1))
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Same steps as the other add methods; the handler stored here can change pData and
		/// pString.
		/// </summary>
		public void add_DirectIOEvent(_DCoPtrEvents_DirectIOEventEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if ((m_ConnectionPoint == null))
				{
					Init();
				}
				_DCoPtrEvents_SinkHelper tmpSink = new _DCoPtrEvents_SinkHelper();
				int aCookie = 0;
				m_ConnectionPoint.Advise(tmpSink, out aCookie);
				tmpSink.m_dwCookie = aCookie;
				tmpSink.m_DirectIOEventDelegate = handler;
				m_aEventSinkHelpers.Add(tmpSink);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Matches on the direct I/O delegate field; otherwise the same steps as the other remove
		/// methods.
		/// </summary>
		public void remove_DirectIOEvent(_DCoPtrEvents_DirectIOEventEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_DCoPtrEvents_SinkHelper tmpSink = ((_DCoPtrEvents_SinkHelper)(m_aEventSinkHelpers[i]));
					if ((tmpSink.m_DirectIOEventDelegate != null) && (tmpSink.m_DirectIOEventDelegate.Equals(handler)))
					{
						m_aEventSinkHelpers.RemoveAt(i);
						m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
						if ((count == 1))
						{
							System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
							m_ConnectionPoint = null;
							m_aEventSinkHelpers = null;
						}
						break;
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		/// <summary>
		/// con is cast at once, so an object without the container interface fails here with
		/// InvalidCastException; no connection point is sought until the first add.
		/// </summary>
		public _DCoPtrEvents_EventProvider(object con)
		{
			m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(con));
		}
		/// <summary>
		/// Calls Finalize directly, then SuppressFinalize keeps the garbage collector from running
		/// the finalizer on this object later.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
}
