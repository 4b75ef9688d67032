using System.Diagnostics;
using Xunit;

namespace Tests.Registration
{
	public class StartTests
	{
		// MainForm's start can't read its connection string (named by a hidden string): it shows its own error box
		// and waits there for OK, where a crash would end the process with an unhandled exception.
		[Fact]
		public void StartAnswersWithItsOwnErrorBox()
		{
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(MainForm).Assembly.Location + "\"")
			{
				UseShellExecute = false,
				RedirectStandardError = true,
			};
			using (Process process = Process.Start(start))
			{
				bool exited = process.WaitForExit(8000);
				if (!exited)
				{
					process.Kill();
					process.WaitForExit();
				}
				string errors = process.StandardError.ReadToEnd();
				Assert.False(exited, errors);
				Assert.DoesNotContain("Exception", errors);
			}
		}
	}
}
