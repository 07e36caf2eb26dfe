using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty save and default statics, opens a scene through the example's
/// host, taps as the player does and reads what the example shows. A script that throws fails it.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter output = new StringWriter();

    protected Play()
    {
        File.Delete(PlayerPrefs.FileName);
        AudioListener.volume = 1;
        Time.timeScale = 1;
        GameManager.selectedlevel = 1;
        GameManager.selectedbike = 1;
        UIManager.Externalload = UIManager.DefaultPage.None;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Assert.DoesNotContain("Exception", output.ToString());
    }

    protected static void Open(string scene, UIManager.DefaultPage page = UIManager.DefaultPage.None)
    {
        UIManager.Externalload = page;
        Program.Start(scene);
    }

    protected static void Tap(params string[] lines)
    {
        foreach (string line in lines)
            Program.Tap(line);
    }

    protected static string Screen { get { return Program.Screen(); } }

    protected static string Page { get { return Screen.Split('\n')[1]; } }

    protected static bool Playing(string clip)
    {
        return Screen.Split('\n')[0].Contains(clip);
    }
}
