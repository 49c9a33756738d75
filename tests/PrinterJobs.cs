namespace Tests
{
	using System.Collections.Generic;
	using System.IO;
	using COPTRLib;
	using Stubs;
	using Xunit;


	/// <summary>
	/// Each job runs through _DCoPtr and _DCoPtrEvents_Event on the stand-in control.
	/// </summary>
	public class PrinterJobs
	{
		[Fact]
		public void PrintsAReceipt()
		{
			StringWriter paper = new StringWriter();
			List<int> ids = new List<int>();
			using (PrinterControl control = new PrinterControl(paper))
			{
				_DCoPtr printer = control;
				((_DCoPtrEvents_Event)control).OutputCompleteEvent += ids.Add;
				Assert.Equal(0, printer.Open("Receipt"));
				Assert.Equal(0, printer.ClaimDevice(1000));
				Assert.Equal(0, printer.PrintNormal(2, "Tea 1.10\n"));
				Assert.Equal(0, printer.PrintNormal(2, "Scone 2.40\n"));
				Assert.Equal(0, printer.CutPaper(100));
			}
			// The paper is read after the using block has disposed the control, and the cut is
			// written as text like any other output.
			Assert.Equal("Tea 1.10\nScone 2.40\n[cut 100%]\n", paper.ToString());
			// Each successful print fires OutputCompleteEvent with the next id from a counter that
			// starts at zero, so the two lines and the cut give 1, 2, 3.
			Assert.Equal(new[] { 1, 2, 3 }, ids);
		}
		
		[Fact]
		public void EachHandlerGetsOnlyItsOwnEvent()
		{
			List<string> got = new List<string>();
			using (PrinterControl control = new PrinterControl(new StringWriter()))
			{
				_DCoPtrEvents_Event events = control;
				events.StatusUpdateEvent += status => got.Add("status " + status);
				events.OutputCompleteEvent += id => got.Add("output " + id);
				events.ErrorEvent += (int code, int extended, int locus, ref int reply) =>
				{
					got.Add("error " + code + " " + extended + " " + locus + " " + reply);
					reply = 12;
				};
				events.DirectIOEvent += (int number, ref int value, ref string words) =>
				{
					got.Add("directio " + number + " " + value + " " + words);
					value = 99;
					words = "answered";
				};
				_DCoPtr printer = control;
				printer.SOStatusUpdate(7);
				printer.SOOutputComplete(8);
				int response = 11;
				printer.SOError(111, 5, 2, ref response);
				int data = 4;
				string text = "asked";
				printer.SODirectIO(3, ref data, ref text);
				
				// The handlers see the by-ref values as they were passed in, 11, 4 and "asked",
				// before they change them.
				Assert.Equal(new[] { "status 7", "output 8", "error 111 5 2 11", "directio 3 4 asked" }, got);
				// The values the handlers leave in the by-ref arguments come back to the caller of
				// the SO method.
				Assert.Equal(12, response);
				Assert.Equal(99, data);
				Assert.Equal("answered", text);
			}
		}
		
		[Fact]
		public void RemovedHandlersGetNothingMore()
		{
			List<string> got = new List<string>();
			_DCoPtrEvents_StatusUpdateEventEventHandler first = data => got.Add("first " + data);
			_DCoPtrEvents_StatusUpdateEventEventHandler second = data => got.Add("second " + data);
			using (PrinterControl control = new PrinterControl(new StringWriter()))
			{
				_DCoPtrEvents_Event events = control;
				_DCoPtr printer = control;
				events.StatusUpdateEvent += first;
				// first is added twice, so status 1 reaches it twice, and one removal still leaves
				// one copy of it for status 2.
				events.StatusUpdateEvent += first;
				events.StatusUpdateEvent += second;
				printer.SOStatusUpdate(1);
				events.StatusUpdateEvent -= second;
				events.StatusUpdateEvent -= first;
				printer.SOStatusUpdate(2);
				events.StatusUpdateEvent -= first;
				printer.SOStatusUpdate(3);
				// After the last handler is removed no sink is left, so status 3 reached no
				// handler.
				Assert.Equal(0, control.AdvisedSinks);
				
				// Adding a handler after every handler was removed connects again, so status 4
				// arrives.
				events.StatusUpdateEvent += second;
				printer.SOStatusUpdate(4);
			}
			// The test does not rely on the order in which sinks are fired, so the list is sorted
			// before the comparison.
			got.Sort();
			Assert.Equal(new[] { "first 1", "first 1", "first 2", "second 1", "second 4" }, got);
		}
		
		[Fact]
		public void DisposeUnadvisesEverySink()
		{
			List<int> got = new List<int>();
			PrinterControl control = new PrinterControl(new StringWriter());
			((_DCoPtrEvents_Event)control).StatusUpdateEvent += got.Add;
			((_DCoPtrEvents_Event)control).OutputCompleteEvent += got.Add;
			control.Dispose();
			// Dispose alone, with no removal, unadvises both sinks, so the events fired after it
			// reach no handler.
			Assert.Equal(0, control.AdvisedSinks);
			((_DCoPtr)control).SOStatusUpdate(1);
			((_DCoPtr)control).SOOutputComplete(2);
			Assert.Empty(got);
		}
		
		[Fact]
		public void RemovingAHandlerNeverAddedChangesNothing()
		{
			List<int> got = new List<int>();
			using (PrinterControl control = new PrinterControl(new StringWriter()))
			{
				_DCoPtrEvents_Event events = control;
				events.StatusUpdateEvent += got.Add;
				// This new lambda equals no added delegate, and OutputCompleteEvent never had a
				// handler, so neither removal drops the one sink left by the add.
				events.StatusUpdateEvent -= data => got.Add(-data);
				events.OutputCompleteEvent -= got.Add;
				Assert.Equal(1, control.AdvisedSinks);
				((_DCoPtr)control).SOStatusUpdate(5);
			}
			Assert.Equal(new[] { 5 }, got);
		}
	}
}
