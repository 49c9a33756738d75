namespace COPTRLib
{
	using System.Runtime.InteropServices;


	/// <summary>
	/// The handlers take the parameter lists of the _DCoPtrEvents methods of the same name, by ref
	/// where those are.
	/// </summary>
	public delegate void _DCoPtrEvents_StatusUpdateEventEventHandler(int Data);
	
	public delegate void _DCoPtrEvents_OutputCompleteEventEventHandler(int OutputID);
	
	public delegate void _DCoPtrEvents_ErrorEventEventHandler(int ResultCode, int ResultCodeExtended, int ErrorLocus, ref int pErrorResponse);
	
	public delegate void _DCoPtrEvents_DirectIOEventEventHandler(int EventNumber, ref int pData, ref string pString);


	/// <summary>
	///Events of the printer control, as callers add and remove handlers.
	///
	///The runtime creates the event provider that the ComEventInterface attribute names, with the
	///control's COM object, and calls its add_ and remove_ methods.
	///</summary>
	[ComEventInterface(typeof(_DCoPtrEvents), typeof(_DCoPtrEvents_EventProvider))]
	public interface _DCoPtrEvents_Event
	{
		event _DCoPtrEvents_StatusUpdateEventEventHandler StatusUpdateEvent;
		
		event _DCoPtrEvents_OutputCompleteEventEventHandler OutputCompleteEvent;
		
		event _DCoPtrEvents_ErrorEventEventHandler ErrorEvent;
		
		event _DCoPtrEvents_DirectIOEventEventHandler DirectIOEvent;
	}


	public sealed partial class _DCoPtrEvents_SinkHelper
	{
		internal int m_dwCookie;
		internal _DCoPtrEvents_StatusUpdateEventEventHandler m_StatusUpdateEventDelegate;
		internal _DCoPtrEvents_OutputCompleteEventEventHandler m_OutputCompleteEventDelegate;
		internal _DCoPtrEvents_ErrorEventEventHandler m_ErrorEventDelegate;
		internal _DCoPtrEvents_DirectIOEventEventHandler m_DirectIOEventDelegate;
	}
	
	internal sealed partial class _DCoPtrEvents_EventProvider
	{
		private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;
		private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		
		/// <summary>
		/// Dispose calls this to unadvise every sink by its cookie and release the connection
		/// point, as remove_ does after the last handler, so that a later add_ runs Init again.
		/// </summary>
		public void Finalize()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if ((m_ConnectionPoint != null))
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_DCoPtrEvents_SinkHelper tmpSink = ((_DCoPtrEvents_SinkHelper)(m_aEventSinkHelpers[i]));
						m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}
}
