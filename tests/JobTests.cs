/*
 * Plays the game's jobs through host commands: click calls a method on a named object, type fills
 * an input, press hits a button, enter and leave move the player into and out of a named zone,
 * keys holds the axes, and wait runs the game for that many seconds. Each test then checks which
 * panels are active and what the texts, sprites, positions and score file hold. The timings the
 * tests assume fit one second of waiting per game minute, since 60 seconds take the clock from
 * 08:00 to 09:00. The player starts at (-95, -3) and walks 5 units a second on each axis.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of the game, played as the user would through the example.
/// </summary>
public class JobTests : HostTest
{
    [Fact]
    public void MenuAtLaunchOpensItsPanelsAndGoesBack()
    {
        Assert.True(active("Menu"));
        Assert.False(active("NewGameInfo"));
        // The three panels can be open at the same time; the single Wstecz click below is expected
        // to close all of them.
        run("click GameManager onClickNewGameButton", "click GameManager onClickRulesPanelButton", "click GameManager onClickCreditsPanelButton");
        Assert.True(active("NewGameInfo") && active("RulesPanel") && active("CreditsPanel"));
        run("click GameManager onClickWsteczButton");
        Assert.False(active("NewGameInfo") || active("RulesPanel") || active("CreditsPanel"));
        Assert.True(active("Menu"));
    }

    [Fact]
    public void ScoreBoardListsTheSavedNamesAndTimes()
    {
        // Records are split by '?' and fields by '_'. The last field equals the time in minutes:
        // 1*1440 + 2*60 + 30 = 1590 and 3*1440 + 5 = 4325. Only the first two fields are shown.
        File.WriteAllText(scoreFile, "Ala_1D02H30_1590?Ola_3D00H05_4325");
        run("click GameManager onClickScoreBoardPanelButton");
        Assert.True(active("ScoreBoardPanel"));
        Assert.Equal("Ala" + Environment.NewLine + "Ola", find("ScoresNames").GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("1d 02h 30m" + Environment.NewLine + "3d 00h 05m", find("ScoresTime").GetComponent<TextMeshProUGUI>().text);

        // A first run, with neither the folder nor the file, and a name holding both separators.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        run("click GameManager onClickScoreBoardPanelButton");
        Assert.Equal("", find("ScoresNames").GetComponent<TextMeshProUGUI>().text);
        // The name holds both separators. It comes back as "Jan Kowalski ", with '_' and '?'
        // turned to spaces, so they cannot split the record.
        find("ScoreBoardPanel").GetComponent<ScoreBoardController>().writeString("Jan_Kowalski?", "0D01H00");
        run("click GameManager onClickScoreBoardPanelButton");
        Assert.Equal("Jan Kowalski ", find("ScoresNames").GetComponent<TextMeshProUGUI>().text);
        // Neither the missing file nor the odd name may write anything to standard error.
        Assert.Equal("", errors.ToString());
    }

    [Fact]
    public void QuitFromTheMenuEndsTheHost()
    {
        run("click GameManager onQuitGameButton");
        Assert.True(host.quit);
    }

    [Fact]
    public void StartingAGamePutsAPrisonerInEveryCellWithOneKiller()
    {
        // There is no wait before the checks, so the prisoners must exist as soon as the start
        // click returns.
        run("click GameManager onClickNewGameButton", "click GameManager onClickRozpocznijButton");
        GameObject[] wiezniowie = prisoners();
        // Clones are named after their prefab plus "(Clone)", one per entry of Host.cele and in
        // that order.
        Assert.Equal(Host.cele.Select(c => "prisoner_cell_" + c + "(Clone)"), wiezniowie.Select(w => w.name));
        Assert.Single(wiezniowie, w => w.GetComponent<PrisonerController>().isKiller());
        foreach (GameObject wiezien in wiezniowie)
        {
            Transform cela = find("PSPG_" + game().getPrisonerCela(wiezien)).transform;
            // A prisoner stands exactly on one of the first 14 children of its cell's PSPG_
            // object; == tolerates a difference of 1e-5.
            Assert.Contains(Enumerable.Range(0, 14), i => cela.GetChild(i).position == wiezien.transform.position);
            Assert.NotEmpty(game().getPrisonerName(wiezien));
            Assert.NotEmpty(game().getPrisonerZawod(wiezien));
            Assert.NotNull(wiezien.transform.Find("skin").GetComponent<SpriteRenderer>().sprite);
        }
        Assert.False(active("Menu") || active("NewGameInfo") || active("PrisonerPanel") || active("boardPanel"));

        run("wait 0.1");
        Assert.Equal("08:00", text("timeText"));
        Assert.Equal("1 stycznia", text("calendarText"));
        run("keys 1 0", "wait 1");
        // Holding right for one second from x = -95 at 5 units a second gives -95 + 5 = -90.
        Assert.Equal(-90, host.player.transform.position.x, 3);
    }

    [Fact]
    public void TheClockRunsTheDaysKillsAndGeneratesHintsAndAlibis()
    {
        startGame();
        run("wait 60");
        Assert.Equal("09:00", text("timeText"));
        Assert.Equal("Dzień śledztwa: 1", text("invDayText"));
        // Checked after one game hour; the 0 precision rounds the bar and the hand angle to whole
        // numbers.
        Assert.Equal(660, find("EnergyBar").GetComponent<Slider>().value, 0);
        Assert.Equal(225, find("hourHand").transform.eulerAngles.z, 0);
        Assert.False(active("Blokada0") || active("Blokada3"));
        // The first day's victim is on the board, never the killer.
        Assert.Equal(3, prisoners().Length);
        Assert.Equal("Lokalizacja: " + clock().victim_cell_text[1], text("CellText"));
        Assert.Equal(clock().victim_cell_text[0], text("VictimText"));
        // The first day's victim has been removed, so no remaining prisoner lives in the victim's
        // cell.
        Assert.DoesNotContain(prisoners(), w => game().getPrisonerCela(w) == clock().victim_cell_text[1]);
        // Alibi keys read day then month, so "0101" is the first of stycznia and "0201" below is
        // the second.
        Assert.All(prisoners(), w => Assert.NotEqual("", w.GetComponent<PrisonerController>().getAlibi("0101")));
        Assert.All(prisoners().Where(w => !w.GetComponent<PrisonerController>().isKiller()), w => Assert.NotNull(w.GetComponent<PrisonerController>().getPodpowiedz()));

        // From 09:00, 16 hours lead to 01:00 on day 2, when Blokada0 and Blokada3 are expected to
        // be up.
        run("click Clock moveTime 16", "wait 0.1");
        Assert.Equal("2 stycznia", text("calendarText"));
        Assert.Equal("Dzień śledztwa: 2", text("invDayText"));
        Assert.True(active("Blokada0") && active("Blokada3"));
        Assert.Equal(2, prisoners().Length);
        Assert.Single(prisoners(), w => w.GetComponent<PrisonerController>().isKiller());
        Assert.All(prisoners(), w => Assert.NotEqual("", w.GetComponent<PrisonerController>().getAlibi("0201")));
        // The new victim reaches the board at 08:00.
        Assert.NotEqual("Lokalizacja: " + clock().victim_cell_text[1], text("CellText"));
        // 8 more hours bring the clock to 09:00, past the 08:00 when the new victim reaches the
        // board and Blokada0 comes down.
        run("click Clock moveTime 8", "wait 0.1");
        Assert.Equal("Lokalizacja: " + clock().victim_cell_text[1], text("CellText"));
        Assert.False(active("Blokada0"));
    }

    [Fact]
    public void LockUpAt2359ThenTheButtonTakesThePlayerToTheDetectivesRoom()
    {
        startGame();
        // moveTime 15 from 08:00 gives 23:00, and 58.5 seconds later it is 23:58:30, still before
        // lock-up.
        run("leave ParterL", "click Clock moveTime 15", "wait 58.5");
        Assert.False(active("PrisonClosePanel"));
        run("wait 0.5");
        Assert.Equal("23:59", text("timeText"));
        Assert.True(active("PrisonClosePanel"));
        Assert.True(playerStopped());
        // Before midnight the press has no effect, so the panel stays open.
        run("press PrisonCloseButton");
        Assert.True(active("PrisonClosePanel"));

        // At midnight the clock stops and the button takes clicks.
        run("wait 1", "wait 5");
        Assert.Equal("00:00", text("timeText"));
        Assert.Equal("2 stycznia", text("calendarText"));
        // After the press the player is at (-103, 26, 0) in the detective's room, free to move,
        // and the clock has moved one minute on to 00:01.
        run("press PrisonCloseButton", "wait 1");
        Assert.False(active("PrisonClosePanel"));
        Assert.Equal(new Vector3(-103, 26, 0), host.player.transform.position);
        Assert.False(playerStopped());
        Assert.Equal("00:01", text("timeText"));
        Assert.True(active("Blokada0"));
    }

    [Fact]
    public void ThePlayerWalksWithTheAxesAndStops()
    {
        startGame();
        // Both axes move at full speed: x goes -95 + 5 = -90 and y goes -3 + 5 = 2 in one second.
        run("keys 1 1", "wait 1");
        Assert.Equal(-90, host.player.transform.position.x, 3);
        Assert.Equal(2, host.player.transform.position.y, 3);
        Animator animator = host.player.GetComponent<Animator>();
        Assert.True(animator.GetBool("moving"));
        run("keys 0 0", "wait 0.1");
        Assert.False(animator.GetBool("moving"));
        // moveX keeps the last direction after the player stops, so the idle pose still faces
        // right.
        Assert.Equal(1, animator.GetFloat("moveX"));

        // While movement is stopped the held keys are ignored and x stays -90; once restarted, one
        // second of -1 brings it back to -95.
        run("click Player stopPlayerMovement", "keys -1 0", "wait 1");
        Assert.Equal(-90, host.player.transform.position.x, 3);
        run("click Player startPlayerMovement", "wait 1");
        Assert.Equal(-95, host.player.transform.position.x, 3);

        run("leave ParterL");
        Assert.False(host.player.GetComponent<PlayerMovement>().isOnParter());
        run("enter ParterL");
        Assert.True(host.player.GetComponent<PlayerMovement>().isOnParter());
    }

    [Fact]
    public void TheLocationLabelNamesTheCellAndTheRooms()
    {
        // The label shows up only after the wait; room names below replace the text at once.
        run("enter P011C1", "wait 11");
        Assert.True(active("LocationPanel"));
        Assert.Equal("Cela: P011C1", text("LocationText"));
        run("enter DetectiveRoom");
        Assert.Equal("Pokój detektywa", text("LocationText"));
        run("enter PokójDyrektora");
        Assert.Equal("Biuro dyrektora", text("LocationText"));
        run("enter BiuroProkuratora");
        Assert.Equal("Biuro prokuratora", text("LocationText"));
        run("enter ParterL", "wait 11");
        Assert.False(active("LocationPanel"));

        // A player who enters no zone at all.
        GameObject gracz = new GameObject("Gracz");
        gracz.SetActive(false);
        // The panel is set while the object is inactive, so it is already in place when
        // SetActive(true) turns the object on.
        gracz.AddComponent<PlayerLocalizer>().lPanel = find("LocationPanel");
        gracz.SetActive(true);
        run("wait 11");
        Assert.Equal("", errors.ToString());
    }

    [Fact]
    public void CellSpritesSwitchAndDoorsSlideOnEnterAndBackOnLeave()
    {
        run("enter P011C1");
        Assert.Equal("wall_b_l_o", sprite("WallBL"));
        Assert.Equal("Walls_behind_player", find("WallBL").GetComponent<SpriteRenderer>().sortingLayerName);
        // Inside the cell these four parts lose their sprites (all null), while the behind-player
        // layer lets the back wall show.
        Assert.Null(sprite("WallCC") ?? sprite("Lamp") ?? sprite("Window") ?? sprite("CellDoorsPart1"));
        Assert.Equal("doors_single_part_2_open", sprite("CellDoorsPart2"));
        run("leave P011C1");
        Assert.Equal("wall_b_l_c", sprite("WallBL"));
        Assert.Equal("Walls", find("WallBL").GetComponent<SpriteRenderer>().sortingLayerName);
        Assert.Equal(new[] { "wall_c_c_c", "lamp_small", "window", "doors_single_part_1" }, new[] { sprite("WallCC"), sprite("Lamp"), sprite("Window"), sprite("CellDoorsPart1") });

        string[] czesci = { "CellDoorsPart1", "DoubleDoorsPart1", "DoubleDoorsPart3", "PlainDoorsPart1", "PlainDoubleDoorsPart1", "PlainDoubleDoorsPart2" };
        Vector3[] start = czesci.Select(c => find(c).transform.position).ToArray();
        run("enter CellDoors", "enter DoubleDoors", "enter PlainDoors", "enter PlainDoubleDoors");
        // Each part slides one unit as soon as its zone is entered, with no wait. The double
        // doors' parts move apart: DoubleDoorsPart1 left and DoubleDoorsPart3 right,
        // PlainDoubleDoorsPart1 up and PlainDoubleDoorsPart2 down.
        Vector3[] ruch = { new Vector3(-1, 0, 0), new Vector3(-1, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, 1, 0), new Vector3(0, -1, 0) };
        for (int i = 0; i < czesci.Length; i++)
        {
            // Uses == for its 1e-5 tolerance, since the sum of floats need not match exactly.
            Assert.True(find(czesci[i]).transform.position == start[i] + ruch[i], czesci[i]);
        }
        run("leave CellDoors", "leave DoubleDoors", "leave PlainDoors", "leave PlainDoubleDoors");
        // Assert.Equal goes through Equals, which compares components exactly, so leaving must
        // restore each start position to the bit.
        Assert.Equal(start, czesci.Select(c => find(c).transform.position));
    }

    [Fact]
    public void TheBoardPanelShowsWhileThePlayerStandsAtTheBoard()
    {
        run("enter Board");
        Assert.True(active("boardPanel"));
        run("leave Board");
        Assert.False(active("boardPanel"));
    }

    [Fact]
    public void TalkingToAPrisonerGivesNameTradeAlibiAndHint()
    {
        startGame();
        GameObject wiezien = prisoners()[0];
        PrisonerController controller = wiezien.GetComponent<PrisonerController>();
        run("enter " + wiezien.name);
        Assert.True(active("PrisonerPanel"));
        Assert.Equal(game().getPrisonerName(wiezien), text("PrisonerNameText"));
        Assert.Equal(game().getPrisonerZawod(wiezien), text("PrisonerZawodText"));

        // On day one the "0101" alibi is non-empty, while "0201", a day not yet reached, gives an
        // empty text.
        run("click GameManager enableAlibiPanel", "type InputField 0101", "click GameManager searchForAlibi");
        Assert.NotEqual("", text("AlibiText"));
        Assert.Equal(controller.getAlibi("0101"), text("AlibiText"));
        run("type InputField 0201", "click GameManager searchForAlibi");
        Assert.Equal("", text("AlibiText"));
        run("click GameManager enableKillerPanel");
        Assert.True(active("KillerPanel"));
        Assert.Equal(controller.getPodpowiedz(), text("PodpowiedzText"));

        run("leave " + wiezien.name);
        // Leaving the prisoner closes the alibi and killer panels along with the main one.
        Assert.False(active("PrisonerPanel") || active("AlibiPanel") || active("KillerPanel"));
    }

    [Fact]
    public void ThePrisonerDatabaseListsAndSearchesThePrisoners()
    {
        startGame();
        run("enter PrisonerDatabase", "click Content populate", "wait 0.1");
        Assert.True(active("ComputerPanel"));
        Assert.True(playerStopped());
        // Each database entry is named "B" plus the prisoner object's name, listed in the same
        // order as prisoners().
        Assert.Equal(prisoners().Select(w => "B" + w.name), listed());

        GameObject wiezien = prisoners()[1];
        string[][] szukane = {
            new[] { "NazwaSearch", game().getPrisonerName(wiezien) },
            new[] { "ZawodSearch", game().getPrisonerZawod(wiezien) },
            new[] { "CelaSearch", "P1" } };
        Func<GameObject, string>[] pola = { game().getPrisonerName, game().getPrisonerZawod, game().getPrisonerCela };
        for (int i = 0; i < szukane.Length; i++)
        {
            // Each round fills one search field, searches, then types into it with no text. The
            // final search, with nothing typed, is expected to list every prisoner, so each round
            // filters on its own field only.
            run("type " + szukane[i][0] + " " + szukane[i][1], "click Content searchButtonClick", "wait 0.1", "type " + szukane[i][0]);
            // Matching is by substring, so CelaSearch "P1" keeps every prisoner whose cell name
            // contains P1.
            Assert.Equal(prisoners().Where(w => pola[i](w).Contains(szukane[i][1])).Select(w => "B" + w.name), listed());
        }
        run("click Content searchButtonClick", "wait 0.1");
        Assert.Equal(prisoners().Length, listed().Count());

        // Closing empties the list and the name field even though a search text was typed, and
        // frees the player.
        run("type NazwaSearch x", "click PrisonerDatabase closeComputerPanel", "wait 0.1");
        Assert.Empty(listed());
        Assert.Equal("", find("NazwaSearch").GetComponent<InputField>().text);
        Assert.False(active("ComputerPanel"));
        Assert.False(playerStopped());
    }

    private System.Collections.Generic.IEnumerable<string> listed()
    {
        // Entries are recognised by their tag, not by their name.
        return GameObject.FindGameObjectsWithTag("scrollViewButton").Select(b => b.name);
    }

    [Fact]
    public void AListEntryShowsThatPrisonersAvatarAndCard()
    {
        startGame();
        run("enter PrisonerDatabase", "click Content populate", "wait 0.1");
        GameObject wiezien = prisoners()[1];
        run("press B" + wiezien.name);
        foreach (string czesc in new[] { "hair", "beard", "eyes", "skin", "blackEye", "body", "mouth" })
        {
            Sprite obraz = wiezien.transform.Find(czesc).GetComponent<SpriteRenderer>().sprite;
            Assert.NotNull(obraz);
            // Assert.Same asks for the very same Sprite instance on the avatar's Image as on the
            // prisoner's renderer, part by part.
            Assert.Same(obraz, find("prisonerAvatar").transform.Find(czesc).GetComponent<Image>().sprite);
        }
        Assert.Equal(game().getPrisonerImie(wiezien), text("imieText"));
        Assert.Equal(game().getPrisonerNazwisko(wiezien), text("nazwiskoText"));
        Assert.Equal(game().getPrisonerZawod(wiezien), text("zawodText"));
        Assert.Equal(game().getPrisonerCela(wiezien), text("celaText"));
    }

    [Fact]
    public void TheProsecutorTakesAReportOfAnInnocentAndTheGameGoesOn()
    {
        startGame();
        run("enter Prosecutor");
        Assert.True(active("ProsecutorPanel"));
        Assert.True(playerStopped());
        Assert.Equal("detective_0", sprite("Player"));
        // A cell with no prisoner and an empty field each leave the report panel closed.
        run("type ProsecutorInputField P999C9", "click Prosecutor onClickReportButton", "type ProsecutorInputField", "click Prosecutor onClickReportButton");
        Assert.False(active("ReportPanel"));

        GameObject niewinny = prisoners().First(w => !w.GetComponent<PrisonerController>().isKiller());
        run("type ProsecutorInputField " + game().getPrisonerCela(niewinny), "click Prosecutor onClickReportButton");
        Assert.True(active("ReportPanel"));
        Assert.Equal(game().getPrisonerName(niewinny), text("MurdererText"));
        Assert.Same(niewinny.transform.Find("hair").GetComponent<SpriteRenderer>().sprite, find("ReportedPrisoner").transform.Find("hair").GetComponent<Image>().sprite);
        run("click Prosecutor onClickWsteczButton");
        Assert.False(active("ReportPanel"));

        // Filing the report on an innocent shows the month-later panel with the bad result and the
        // wrongly accused prisoner's name.
        run("click Prosecutor onClickReportButton", "click Prosecutor onClickZlozRaportButton");
        Assert.True(active("MiesiacPozniejPanel"));
        Assert.True(active("ReportResultsPanelBad"));
        Assert.False(active("ReportResultsPanelGood"));
        Assert.Equal(game().getPrisonerName(niewinny), text("MurderedText"));
        // The conversation ends before the four seconds are over; the clock restarts all the same.
        run("click Prosecutor onClickEndConversationButton", "wait 4.2");
        Assert.False(active("MiesiacPozniejPanel"));
        Assert.Equal("31 stycznia", text("calendarText"));
        run("wait 60");
        Assert.NotEqual("08:00", text("timeText"));
        Assert.False(active("ProsecutorPanel"));
        Assert.False(playerStopped());

        run("enter Prosecutor", "click Prosecutor onClickCloseButton");
        Assert.False(active("ProsecutorPanel"));
        Assert.False(playerStopped());
    }

    [Fact]
    public void ReportingTheKillerWinsAndSavesTheNicknameWithTheGameTime()
    {
        startGame();
        // moveTime 2 takes the clock to 10:00, so the game time saved below is two hours.
        run("click Clock moveTime 2", "wait 0.1");
        GameObject zabojca = prisoners().Single(w => w.GetComponent<PrisonerController>().isKiller());
        run("enter Prosecutor", "type ProsecutorInputField " + game().getPrisonerCela(zabojca), "click Prosecutor onClickReportButton", "click Prosecutor onClickZlozRaportButton", "wait 4.2");
        Assert.True(active("ReportResultsPanelGood"));
        Assert.Equal(game().getPrisonerName(zabojca), text("MurderedText"));
        run("click Prosecutor onClickGameOverButton");
        Assert.True(active("GameWinPanel"));
        Assert.False(active("ReportResultsPanelGood"));

        // With no nickname typed, finishing keeps the win panel open and writes nothing.
        run("click GameManager onClickZakonczGreButton");
        Assert.True(active("GameWinPanel"));
        Assert.Equal("", File.ReadAllText(scoreFile));
        run("type Pseudonim Ala", "click GameManager onClickZakonczGreButton");
        Assert.False(active("GameWinPanel"));
        Assert.True(active("Menu"));
        // 0D02H00 is the two hours of play, and the last field is those hours in minutes: 2 * 60 =
        // 120.
        Assert.Equal("Ala_0D02H00_120", File.ReadAllText(scoreFile));
    }

    [Fact]
    public void TheGameIsLostOnceDay366BeginsAndGoesBackToTheMenu()
    {
        startGame();
        // The numbers fit 30-day months. Twelve clicks take 08:00 of day 1 to day 361, and 108
        // hours more bring it to 20:00 of day 365.
        run(Enumerable.Repeat("click Clock moveTimeByMonth", 12).ToArray());
        run("click Clock moveTime 108", "wait 0.1");
        Assert.Equal("Dzień śledztwa: 365", text("invDayText"));
        Assert.False(active("GameLosePanel"));
        // Five more hours pass midnight into day 366, which loses the game and stops the player.
        run("click Clock moveTime 5", "wait 0.1");
        Assert.Equal("Dzień śledztwa: 366", text("invDayText"));
        Assert.True(active("GameLosePanel"));
        Assert.True(playerStopped());
        run("click GameManager onClickZakonczGreOnLoseButton");
        Assert.False(active("GameLosePanel"));
        Assert.True(active("Menu"));
    }

    [Fact]
    public void PauseStopsTheGameUntilContinueOrExitToTheMenu()
    {
        startGame();
        // While paused, a full minute of waiting leaves the clock at 08:00; after Kontynuuj the
        // same wait reaches 09:00.
        run("click GameManager onClickPauseButton", "wait 60");
        Assert.True(active("GamePausePanel"));
        Assert.True(playerStopped());
        Assert.Equal("08:00", text("timeText"));
        run("click GameManager onClickKontynuujButton", "wait 60");
        Assert.False(active("GamePausePanel"));
        Assert.False(playerStopped());
        Assert.Equal("09:00", text("timeText"));

        run("click GameManager onClickPauseButton", "click GameManager onClickExitToMenuButton");
        Assert.True(active("QuitConfirmationPanel"));
        // No only closes the confirmation and returns to the pause panel; Yes below leaves both
        // and shows the menu.
        run("click GameManager onClickNoButton");
        Assert.False(active("QuitConfirmationPanel"));
        Assert.True(active("GamePausePanel"));
        run("click GameManager onClickExitToMenuButton", "click GameManager onClickYesButton");
        Assert.False(active("QuitConfirmationPanel") || active("GamePausePanel"));
        Assert.True(active("Menu"));
    }

    [Fact]
    public void TheLiftMovesThePlayer100UnitsAFloorAfter3Seconds()
    {
        startGame();
        // Floor 0 and Lift0 are set and the panel opened by hand before choosing floor 2.
        run("click GameManager setCurrentLiftFloor 0", "click GameManager setCurrentLift Lift0", "click LiftPanel SetActive true", "click GameManager onClick2WindaButton");
        Assert.False(active("LiftPanel"));
        // During the ride the player sits at z = 10 and ignores the held keys, as the unchanged x
        // of -95 shows.
        Assert.Equal(10, host.player.transform.position.z);
        run("keys 1 0", "wait 2.9");
        Assert.Equal(new Vector3(-95, -3, 10), host.player.transform.position);
        run("keys 0 0", "wait 0.2");
        // After 3 seconds the player lands 100 units a floor to the right, -95 + 2 * 100 = 105,
        // back at z = 0, and can walk again: 105 + 5 = 110.
        Assert.Equal(new Vector3(105, -3, 0), host.player.transform.position);
        run("keys 1 0", "wait 1");
        Assert.Equal(110, host.player.transform.position.x, 3);
    }

    [Fact]
    public void ASecondGameStartsAnewWhateverHourTheFirstEndedAt()
    {
        startGame();
        // The first game is left at 20:00, through pause and a confirmed exit to the menu.
        run("click Clock moveTime 12", "wait 0.1", "click GameManager onClickPauseButton", "click GameManager onClickExitToMenuButton", "click GameManager onClickYesButton");
        run("click GameManager onClickRozpocznijButton", "wait 0.1");
        // 0.1 seconds after the restart no prisoner exists yet; after 2.2 seconds more they are
        // back.
        Assert.Empty(prisoners());
        run("wait 2.2");
        Assert.Equal(3, prisoners().Length);
        Assert.False(active("Menu"));
        // The restarted game shows 08:00 on 1 stycznia whatever hour the first game ended at.
        Assert.Equal("08:00", text("timeText"));
        Assert.Equal("1 stycznia", text("calendarText"));
        Assert.Equal("", errors.ToString());
    }
}
