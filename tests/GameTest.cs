using System;
using System.IO;
using Fireworks.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using WelbeVel.Notifications;

/// <summary>
/// Each test starts from cleared PlayerPrefs, an empty inventory and notifications on, captures
/// what the game prints, and drives the example's scenes with the example's own commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly TextWriter _console = Console.Out;
    private readonly StringWriter _output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(_output);
        NotificationManager.SetEnabledState(true);
        NPBinding.NotificationService.CancelAllLocalNotifications();
        Advertisement.NextResult = ShowResult.Finished;
        PlayerPrefs.DeleteAll();
        Inventory.Load();
    }

    public void Dispose()
    {
        Console.SetOut(_console);
    }

    protected string Output
    {
        get { return _output.ToString(); }
    }

    /// <summary>
    /// Splash, then Home once it has switched.
    /// </summary>
    protected static void StartGame()
    {
        Commands.StartGame();
        Run("wait 1.1");
    }

    protected static void Load(string scene)
    {
        Commands.LoadScene(scene);
        Commands.Frames(2);
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Commands.Run(line);
        }
    }

    protected static GameObject Find(string path)
    {
        return Commands.Find(path);
    }

    protected static T Find<T>(string path)
    {
        return Find(path).GetComponent<T>();
    }

    protected static string Wallet(string scene)
    {
        return Find<Text>(scene + "/Wallet").text;
    }

    protected static Database Catalogue
    {
        get { return Database.GetDatabase(); }
    }
}
