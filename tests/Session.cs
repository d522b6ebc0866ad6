using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace MultiConsole.Tests;

// Runs the built MultiConsole.exe under mono as a user would: lines typed on standard input,
// answers read from standard output. Main never ends, so the session kills it when disposed.
sealed class Session : IDisposable {
	static readonly string Exe = typeof(Session).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
		.Single(a => a.Key == "MultiConsoleExe").Value!;

	readonly Process process;
	readonly BlockingCollection<string> lines = new();

	public Session(string workingDirectory = "") {
		var start = new ProcessStartInfo("mono", $"\"{Exe}\"") {
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			StandardOutputEncoding = Encoding.UTF8,
			WorkingDirectory = workingDirectory,
		};
		// Without a UTF-8 locale Mono writes the umlauts as '?'.
		start.Environment["LANG"] = "C.UTF-8";
		process = Process.Start(start)!;
		process.OutputDataReceived += (_, e) => { if (e.Data != null) lines.Add(e.Data); };
		process.BeginOutputReadLine();
	}

	public void Type(params string[] input) {
		foreach (var line in input)
			process.StandardInput.WriteLine(line);
		process.StandardInput.Flush();
	}

	// Reads until a line contains the expected text and returns the lines shown before it;
	// fails when it has not shown up within ten seconds.
	public List<string> ReadUntil(string expected) {
		var before = new List<string>();
		var deadline = DateTime.UtcNow.AddSeconds(10);
		while (lines.TryTake(out var line, Math.Max(0, (int)(deadline - DateTime.UtcNow).TotalMilliseconds))) {
			if (line.Contains(expected))
				return before;
			before.Add(line);
		}
		throw new Xunit.Sdk.XunitException($"\"{expected}\" was not shown; shown instead:\n" + string.Join("\n", before));
	}

	public void Dispose() {
		process.Kill(true);
		process.Dispose();
	}
}
