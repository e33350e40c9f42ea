using System;

/// <summary>
/// Plays the engine's part: loads the first scene, then runs one command a line from standard
/// input (see Commands) until the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Commands.StartGame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Commands.Run(line);
        }
    }
}
