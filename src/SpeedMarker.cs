using Agilent.SA.InstInterfaces;


namespace Agilent.SA.MAC
{
	 /// <summary>
	 /// Provide a mechanism to time the start time and duration of portions of code
	 ///    This uses the CodeTimer service, if one is available
	 /// </summary>
	public class SpeedMarker
	{
		/// <summary>
		/// Logs the start and end of scope of code execution.
		/// </summary>
		/// <param name="scopeInfo">Text of entry/exit to be displayed in timing log</param>
		public static void Mark(string scopeInfo)
		{
            // When no CodeTimer service is registered, Mark does nothing, so callers need no check
            // of their own.
            var codeTimer = InstrumentServiceProvider.GetService<CodeTimer.Timer>();
            if (codeTimer != null)
            {
                codeTimer.Mark(scopeInfo);
            }
		}
	}
}
