/*
 * Times named steps in stopwatch ticks and writes them to MainClass.Log; NewLog first reports the
 * running step if EndLog has not, then restarts the clock, so steps are timed back to back.
 */
using System.Diagnostics;

namespace ClipboardManager
{
	class TimeLog
	{
		
		private Stopwatch stopWatch = new Stopwatch ();
		private string LogName = "NoName";
		
		// is last log handled?
		private bool IsHandled = false;
		
		public TimeLog()
		{
			stopWatch.Start ();
		}
		
		public TimeLog (string name)
		{
			stopWatch.Start ();
			LogName = name;
		}
		
		public void EndLog ()
		{
			MainClass.Log(LogName + " took " + stopWatch.ElapsedTicks.ToString () + " ticks to complete");
			IsHandled = true;
		}
		
		public void NewLog (string name)
		{
			if (!IsHandled) 
			{
				EndLog ();
			}
			
			stopWatch.Restart ();
			LogName = name;
			IsHandled = false;
		}
		
	}
}
