using System;
using System.IO;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays through the host from a fresh world, with no saved progress and the ads not yet
// configured, and reads what the game printed.
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

	protected Play()
	{
		if (Directory.Exists(data)) Directory.Delete(data, true);
		Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
		TsAdsManager.FirstTimeFlag = false;
		Console.SetOut(output);
	}

	protected string Start(int buildIndex, params string[] commands)
	{
		Game.Start(buildIndex);
		return Run(commands);
	}

	// Runs the commands and returns what was printed meanwhile.
	protected string Run(params string[] commands)
	{
		foreach (string command in commands) Game.Run(command);
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected string Show(string path) => Run("show " + path);

	public void Dispose()
	{
		Console.SetOut(console);
		if (Directory.Exists(data)) Directory.Delete(data, true);
	}
}
