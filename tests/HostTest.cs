/*
 * Gives each test a new game Host in the test binary's folder, with an empty score file and
 * standard error captured in errors, plus short helpers that send command lines to the host and
 * read objects, texts and sprites back from its scene. xUnit builds the class anew for every test,
 * so each one starts from a freshly loaded scene. The assembly attribute runs tests one at a time,
 * which the process-wide current directory and Console.Error set in the constructor require.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example's own scene through its commands, in the test folder's copy of
/// Assets, with an empty score file.
/// </summary>
public abstract class HostTest
{
    /// <summary>
    /// Relative path, so it resolves against whatever the current directory is when the game reads
    /// or writes it.
    /// </summary>
    protected const string scoreFile = "Assets/Resources/scoreBoard.txt";
    protected readonly StringWriter errors = new StringWriter();
    protected readonly Host host;

    protected HostTest()
    {
        // Must come before the write below, since scoreFile is relative and would otherwise land
        // in the runner's own folder.
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        File.WriteAllText(scoreFile, "");
        // Tests end by asserting errors is empty, so anything the game logs to standard error
        // fails them.
        Console.SetError(errors);
        host = new Host(new StringWriter());
    }

    protected void run(params string[] lines)
    {
        foreach (string line in lines)
        {
            host.run(line);
        }
    }

    protected void startGame()
    {
        // Most tests begin here, skipping the NewGameInfo panel, and then let the game run for 0.1
        // before any check.
        run("click GameManager onClickRozpocznijButton", "wait 0.1");
    }

    protected GameObject find(string name)
    {
        return host.find(name);
    }

    protected bool active(string name)
    {
        return find(name).activeInHierarchy;
    }

    protected string text(string name)
    {
        return find(name).GetComponent<Text>().text;
    }

    protected string sprite(string name)
    {
        // The ?. gives null rather than throwing when the renderer shows no sprite, which the
        // cell-wall test relies on.
        return find(name).GetComponent<SpriteRenderer>().sprite?.name;
    }

    protected GameObject[] prisoners()
    {
        return GameObject.FindGameObjectsWithTag("prisoner");
    }

    protected bool playerStopped()
    {
        return host.player.GetComponent<PlayerMovement>().playerStopped;
    }

    protected GameController game()
    {
        return find("GameManager").GetComponent<GameController>();
    }

    protected ClockController clock()
    {
        return find("Clock").GetComponent<ClockController>();
    }
}
