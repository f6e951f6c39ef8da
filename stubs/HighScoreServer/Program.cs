// Stands in for the game's high-score server process:
//   dotnet run --project stubs/HighScoreServer -- PORT "message text"
// serves on http://127.0.0.1:PORT/ until killed.
using System;
using System.Threading;

namespace HighScores
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port) || port < 0 || port > 65535)
			{
				Console.Error.WriteLine("usage: HighScoreServer PORT [\"message text\"]");
				return 2;
			}
			string message = args.Length > 1 ? args[1] : string.Empty;
			ManualResetEventSlim stop = new ManualResetEventSlim();
			using (HighScoreServer server = new HighScoreServer(port, message))
			{
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
				AppDomain.CurrentDomain.ProcessExit += (sender, e) => stop.Set();
				Console.WriteLine("High-score server listening on " + server.Url);
				stop.Wait();
			}
			return 0;
		}
	}
}
