using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the start's own setup and feeds it commands, as a player would.</summary>
public static class Play
{
    /// <summary>A fresh start, then the commands; returns what the game printed.</summary>
    public static string Run(params string[] commands)
    {
        return Capture(() =>
        {
            GameStart.Setup();
            foreach (string command in commands) GameStart.Command(command);
        });
    }

    /// <summary>More commands on the running game; returns what the game printed meanwhile.</summary>
    public static string Then(params string[] commands)
    {
        return Capture(() => { foreach (string command in commands) GameStart.Command(command); });
    }

    public static string Capture(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(console);
        }
        // A script's exception is logged as Unity does; in a test it is a failure.
        Assert.DoesNotContain("Exception: ", output.ToString());
        return output.ToString();
    }
}
