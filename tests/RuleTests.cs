/*
 * Drives the game scene through the HostTest helpers and checks the date format, the alibi keys,
 * the scoreboard order, the energy and sleep cycle and the lift. `run` takes script commands:
 * "wait" advances time, and "click" calls a method on a named object with optional arguments.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules the jobs rest on, through the example's scene.
/// </summary>
public class RuleTests : HostTest
{
    private string date()
    {
        // Joins the day and then the month as text, so 30 January reads "3001"; "0102" shows that
        // each part is zero-padded.
        return clock().getCalendarDayNumber() + clock().getCalendarMonthNumber();
    }

    private void nextDays(int count)
    {
        for (int i = 0; i < count; i++)
        {
            clock().nextDay();
        }
    }

    [Fact]
    public void TheCalendarRollsOverAfter28DaysInFebruaryAnd30Or31Otherwise()
    {
        startGame();
        string[] expected = { "3001", "3101", "0102", "2802", "0103", "3103", "0104", "3004", "0105" };
        // The steps add up from the first day: 29 days reach 30 January, and 27 days from 1
        // February reach 28 February, after which one more day gives "0103".
        int[] steps = { 29, 1, 1, 27, 1, 30, 1, 29, 1 };
        for (int i = 0; i < steps.Length; i++)
        {
            nextDays(steps[i]);
            Assert.Equal(expected[i], date());
        }
        // The short wait gives the calendar label a frame to catch up with the clock.
        run("wait 0.1");
        Assert.Equal("1 maja", text("calendarText"));
    }

    [Fact]
    public void AlibisAreKeyedByTheZeroPaddedDayAndMonth()
    {
        startGame();
        // 41 days from 1 January land on 11 February, so the padded key "1102" is present and the
        // unpadded "112" returns empty.
        nextDays(41);
        Assert.Equal("1102", date());
        foreach (GameObject wiezien in prisoners())
        {
            PrisonerController controller = wiezien.GetComponent<PrisonerController>();
            Assert.NotEqual("", controller.getAlibi("1102"));
            Assert.Equal("", controller.getAlibi("112"));
            if (controller.isKiller())
            {
                Assert.Equal("Niestety nie pamiętam co wtedy robiłem...", controller.getAlibi("1102"));
            }
        }
    }

    [Fact]
    public void TheScoreBoardKeepsTheTenFastestFastestFirst()
    {
        ScoreBoardController board = find("ScoreBoardPanel").GetComponent<ScoreBoardController>();
        board.writeString("C", "0D03H00");
        board.writeString("A", "0D01H00");
        board.writeString("B", "0D02H00");
        // B2 ties with B and is expected to sit after it.
        board.writeString("B2", "0D02H00");
        Assert.Equal(new[] { "A", "B", "B2", "C" }, names());
        for (int i = 0; i < 6; i++)
        {
            board.writeString("D" + i, "1D00H0" + i);
        }
        // Once the board holds ten entries, a time slower than all of them is expected to be
        // dropped.
        board.writeString("Z", "9D00H00");
        Assert.Equal(10, names().Length);
        Assert.DoesNotContain("Z", names());
        board.writeString("F", "0D00H30");
        // F sorts first, so D5 falls off the end.
        Assert.Equal(new[] { "F", "A", "B", "B2", "C", "D0", "D1", "D2", "D3", "D4" }, names());
    }

    private string[] names()
    {
        // Records are split on '?', and each name is the text before its first '_'.
        return File.ReadAllText(scoreFile).Split('?').Select(r => r.Split('_')[0]).ToArray();
    }

    [Fact]
    public void EnergyLasts720SecondsThenSleepRefills60AnHourUpTo720()
    {
        startGame();
        // This checks both sides of the 720-second limit.
        run("wait 719.5");
        Assert.False(active("NoEnergyPanel"));
        run("wait 0.6");
        Assert.True(active("NoEnergyPanel"));
        Assert.True(playerStopped());
        Slider energyBar = find("EnergyBar").GetComponent<Slider>();
        Assert.Equal(0, energyBar.value);
        string time = text("timeText");
        // The clock is expected to stand still while the player has no energy.
        run("wait 60");
        Assert.Equal(time, text("timeText"));

        run("click Clock teleportPlayerToSleep");
        Assert.False(active("NoEnergyPanel"));
        Assert.Equal(new Vector3(-103, 28.5f, 0), host.player.transform.position);
        run("click Clock moveTime 6", "wait 0.1");
        Assert.Equal(360, energyBar.value, 0);
        Assert.False(playerStopped());
        // Six hours gave 360, so eight more hours would give 840, but the value is expected to cap
        // at 720.
        run("click Clock moveTime 8", "wait 0.1");
        Assert.Equal(720, energyBar.value, 0);
        Assert.Equal("2 stycznia", text("calendarText"));
    }

    [Fact]
    public void TheLiftCountsFromTheFloorItReachedAndGoesDownToo()
    {
        startGame();
        // The lift starts at floor 3 and goes down to floor 1, then back up to floor 4.
        run("click GameManager setCurrentLiftFloor 3", "click GameManager setCurrentLift Lift1", "click GameManager onClick1WindaButton", "wait 3.1");
        Assert.Equal(-295, host.player.transform.position.x, 3);
        run("click GameManager onClick4WindaButton", "wait 3.1");
        Assert.Equal(5, host.player.transform.position.x, 3);
        Assert.Equal(0, find("Lift1").transform.position.z);
    }
}
