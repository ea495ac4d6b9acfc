using System;

// The start: does the Unity player's part, then reads one command a line from standard input.
public static class Program
{
    public static void Main()
    {
        GameStart.Setup();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            GameStart.Command(line);
        }
    }
}
