/*
 * Runs the in-game clock, calendar and energy bar from Update. Real time advances a fractional day
 * counter, and that counter sets the clock hands, the hour and minute strings, the energy drain
 * and the lift blockades. A new whole day kills a prisoner and adds a hint through GameController.
 * The 23-to-0 rollover, or a large enough moveTime, advances the calendar via nextDay, which also
 * generates alibis. clockRestart must run first, because it looks up the child components that
 * Update and moveTime use. The clock stops at midnight, when energy runs out, or after day 365.
 */
using UnityEngine;
using UnityEngine.UI;


public class ClockController : MonoBehaviour
{
    public GameObject gameManager;
    public GameObject prisonClosePanel;
    public GameObject noEnergyPanel;
    public GameObject gameLosePanel;
    public GameObject boardPanel;

    /// <summary>
    /// Index 0 is the victim text and index 1 the cell text; index 1 is also the marker Update
    /// searches for in CellText.
    /// </summary>
    public string[] victim_cell_text = new string[2];

    public Button prisonClosePanelButton;
    public GameObject blokadyWind;
    public GameObject player;

    private bool isStarted = false;

    // Real seconds that are needed for 1 day in game
    private const float realSecondsPerDayInGame = 1440f;
    /// <summary>
    /// Energy capacity, drained by about one unit per real second; one real second is one game
    /// minute, so a full bar lasts 12 game hours.
    /// </summary>
    private const float maxSliderValue = 720f;

    // clock hands
    private Transform clockHourHandTransform;
    private Transform clockMinuteHandTransform;


    // EnergyBar
    private Slider energyBar;

    private Text timeText;
    private Text invDayText;

    /// <summary>
    /// Stores Ceil(day) at the last board refresh, so Update can tell whether that refresh happened
    /// on the previous day.
    /// </summary>
    private float ostatniaAktualizacjaTablicy = 0;  // umozliwia uniemozliwienie odswiezenia tablicy po aktualnym dniu

    // calendar
    private Text calendarText;
    private int calendarMonthNumber = 0;
    private int calendarDayNumber = 0;

    /// <summary>
    /// Integer part counts whole days and the fraction is the time of day; for example, 2.25 is
    /// 06:00 on the third day.
    /// </summary>
    private float day = 0;
    private float hourPrev;
    private float hour;

    /// <summary>
    /// Kills done so far; Update kills one more per frame while Ceil(day) exceeds this.
    /// </summary>
    private int killCounter = 0;
    private string hoursString;
    private string hoursToBoardString;
    private string minutesString;
    private string zlozRaportTime;

    private bool firstAlibiGeneration;

    /// <summary>
    /// Lookups must come before moveTime, which writes energyBar. hour is zeroed first so
    /// moveTime's hour + hours &gt;= 24 test does not call nextDay. moveTime(8) sets day to 8/24
    /// and starts the clock and player. hourPrev is then set to 8 so the first Update sees no
    /// rollover.
    /// </summary>
    public void clockRestart()
    {
        // time
        isStarted = true;
        prisonClosePanel.SetActive(false);
        noEnergyPanel.SetActive(false);

        killCounter = 0;

        clockHourHandTransform = transform.Find("hourHand");
        clockMinuteHandTransform = transform.Find("minuteHand");

        // energyBar
        energyBar = transform.Find("EnergyBar").GetComponent<Slider>();
        timeText = transform.Find("timeText").GetComponent<Text>();
        invDayText = transform.Find("invDayText").GetComponent<Text>();

        // calendar
        calendarText = transform.Find("calendarText").GetComponent<Text>();
        calendarText.text = "1 stycznia";
        calendarDayNumber = 1;
        calendarMonthNumber = 1;

        day = 0;
        hour = 0;
        moveTime(8);
        hourPrev = 8f;
        // Set after moveTime, which only adds and caps, so a restart begins with a full bar.
        energyBar.value = maxSliderValue;
        energyBar.enabled = false;
        // wszystkie blokady piwnicy wylaczone
        blokadyWind.transform.GetChild(0).gameObject.SetActive(false);
        blokadyWind.transform.GetChild(1).gameObject.SetActive(false);
        blokadyWind.transform.GetChild(2).gameObject.SetActive(false);
        blokadyWind.transform.GetChild(3).gameObject.SetActive(false);
        firstAlibiGeneration = false;
    }

    private void Update()
    {
        if (!isStarted)
        {
            return;
        }

        day += Time.deltaTime / realSecondsPerDayInGame;

        float dayNormalized = day % 1f;

        // 1 rotation per day
        float rotationDegreesPerDay = 360f;
        // A negative Z angle turns the hands clockwise; the hour hand makes one turn per 24 game
        // hours.
        clockHourHandTransform.eulerAngles = new Vector3(0, 0, -dayNormalized * rotationDegreesPerDay);

        // 24 rotations per day
        float hoursPerDay = 24f;
        clockMinuteHandTransform.eulerAngles = new Vector3(0, 0, -dayNormalized * rotationDegreesPerDay * hoursPerDay);

        hour = Mathf.Floor(dayNormalized * hoursPerDay);
        hoursString = hour.ToString("00");
        // Hours since the 08:00 start, used only by the report time; for example, 14:xx gives
        // "06".
        float hoursToBoard = hour - 8f;
        hoursToBoardString = hoursToBoard.ToString("00");


        float minutesPerHour = 60f;
        // For example, dayNormalized 0.6 is 14.4 hours, which gives minute 24.
        minutesString = Mathf.Floor(dayNormalized * hoursPerDay % 1f * minutesPerHour).ToString("00");

        // In the last game minute the player freezes and the closing panel shows. Disabling its
        // button records this, so the 00:00 branch stops the clock once and then re-enables it.
        if (hoursString.Equals("23") && minutesString.Equals("59") && isStarted)
        {
            player.GetComponent<PlayerMovement>().stopPlayerMovement();
            prisonClosePanel.SetActive(true);
            prisonClosePanelButton.enabled = false;
        }
        if (hoursString.Equals("00") && minutesString.Equals("00") && isStarted && !prisonClosePanelButton.enabled)
        {
            clockStop();
            prisonClosePanelButton.enabled = true;
        }

        // killing prisoner every new day
        if(Mathf.Ceil(day) - killCounter >= 1 && isStarted)
        {
            killCounter += 1;
            gameManager.GetComponent<GameController>().killPrisoner();
            gameManager.GetComponent<GameController>().generatePodpowiedz();
            if (!firstAlibiGeneration)
            {
                gameManager.GetComponent<GameController>().generateAlibi();
                firstAlibiGeneration = true;
            }

        }



        // Needs the previous frame's hour, so hourPrev is updated only after this test.
        if (hourPrev == 23 && hour == 0)
        {
            nextDay();
        }


        // blokady windy



        if (hour >= 8 && hour < hoursPerDay)
        {
            blokadyWind.transform.GetChild(0).gameObject.SetActive(false);
            blokadyWind.transform.GetChild(1).gameObject.SetActive(false);
            blokadyWind.transform.GetChild(2).gameObject.SetActive(false);

            // blokada wejscia do biura detektywa
            blokadyWind.transform.GetChild(3).gameObject.SetActive(false);


        }
        else
        {
            blokadyWind.transform.GetChild(0).gameObject.SetActive(true);
            blokadyWind.transform.GetChild(1).gameObject.SetActive(true);
            blokadyWind.transform.GetChild(2).gameObject.SetActive(true);

            blokadyWind.transform.GetChild(3).gameObject.SetActive(true);

        }

        hourPrev = hour;

        // energy
        energyBar.value -= Time.deltaTime  % 60;
        timeText.text = hoursString + ":" + minutesString;
        invDayText.text = "Dzień śledztwa: " + Mathf.Ceil(day);
        calendarText.text = getCalendarText();


        // Refreshes while CellText lacks the current cell name. From 08:00 any day qualifies;
        // before 08:00 the refresh is skipped if the last one was on the previous day. For
        // example, a refresh at 10:00 on day 3 stores 3; at 02:00 on day 4, Ceil(day)-1 is 3, so
        // the new victim waits until 08:00.
        if (((hour >= 8) && (!boardPanel.transform.Find("CellText").GetComponent<Text>().text.Contains(victim_cell_text[1]))) || ((hour < 8) && (!boardPanel.transform.Find("CellText").GetComponent<Text>().text.Contains(victim_cell_text[1])) && (ostatniaAktualizacjaTablicy.CompareTo(Mathf.Ceil(day) - 1) != 0)))
        {
            ostatniaAktualizacjaTablicy = Mathf.Ceil(day);
            aktualizujBoardPanel();
        }


        // Slider assignments clamp to its range, so the drain settles on the minimum, and this
        // exact test matches when that minimum is 0.
        if (energyBar.value == 0)
        {
            player.GetComponent<PlayerMovement>().stopPlayerMovement();
            clockStop();
            noEnergyPanel.SetActive(true);
        }

        // Fires as soon as day exceeds 365.0, i.e. during the 366th day.
        if (Mathf.Ceil(day) > 365)
        {
            clockStop();
            player.GetComponent<PlayerMovement>().stopPlayerMovement();
            gameLosePanel.SetActive(true);

            // you lose
        }


    }

    public void clockStart()
    {
        isStarted = true;
    }
    public void clockStop()
    {
        isStarted = false;
    }

    /// <summary>
    /// Refills 60 energy per skipped hour, up to 720. The rollover test uses hour from the last
    /// Update; for example, 22 + 3 reaches 25 and calls nextDay directly, and zeroing hourPrev
    /// stops Update's 23-to-0 test from calling it again.
    /// </summary>
    public void moveTime(float hours)
    {
        day += hours / 24f;

        energyBar.value += hours * 60;
        if (energyBar.value > maxSliderValue)
        {
            energyBar.value = maxSliderValue;
        }

        if (hour + hours >= 24)
        {
            hourPrev = 0;
            nextDay();
        }
        clockStart();
        player.GetComponent<PlayerMovement>().startPlayerMovement();

    }
    /// <summary>
    /// Does not call nextDay, so the date stays put; Update's kill check then fires once per frame
    /// until killCounter catches up with Ceil(day).
    /// </summary>
    public void moveTimeByMonth()
    {
        day += 30;
        energyBar.value = maxSliderValue;
    }

    public float getHour()
    {
        return hour;
    }


    /// <summary>
    /// Moves the player unless isOnParter is true and switches on all four blockades, matching what
    /// Update sets before 08:00. It then resumes the movement and clock stopped at 00:00.
    /// </summary>
    public void teleportPlayerToDetectiveRoom()
    {
        prisonClosePanel.SetActive(false);
        if (!player.GetComponent<PlayerMovement>().isOnParter())
        {
            player.transform.position = new Vector3(-103, 26, 0);
        }

        blokadyWind.transform.GetChild(0).gameObject.SetActive(true);
        blokadyWind.transform.GetChild(1).gameObject.SetActive(true);
        blokadyWind.transform.GetChild(2).gameObject.SetActive(true);
        blokadyWind.transform.GetChild(3).gameObject.SetActive(true);


        player.GetComponent<PlayerMovement>().startPlayerMovement();

        clockStart();

    }
    /// <summary>
    /// Leaves the clock stopped; only clockStart or moveTime restarts it.
    /// </summary>
    public void teleportPlayerToSleep()
    {
        noEnergyPanel.SetActive(false);
        player.transform.position = new Vector3(-103, 28.5f, 0);


    }

    /// <summary>
    /// Pads to two digits; for example, 7 gives "07" and 12 gives "12".
    /// </summary>
    public string getCalendarDayNumber()
    {
        string temp = "";
        if (calendarDayNumber < 10)
        {
            temp = "0" + calendarDayNumber;
        }
        else
        {
            temp = ""+ calendarDayNumber;
        }
        return temp;
    }
    public string getCalendarMonthNumber()
    {
        string temp = "";
        if (calendarMonthNumber < 10)
        {
            temp = "0" + calendarMonthNumber;
        }
        else
        {
            temp = "" + calendarMonthNumber;
        }
        return temp;
    }





    /// <summary>
    /// February always has 28 days; day 30 rolls over only in months 4, 6, 9 and 11, and day 31
    /// always rolls over. For example, 28 February becomes 1 March, while 30 May becomes 31 May.
    /// Each call also generates alibis.
    /// </summary>
    public void nextDay()
    {
        // 28 days february
        if (calendarDayNumber == 28 && calendarMonthNumber == 2)
        {
            calendarMonthNumber += 1;
            calendarDayNumber = 1;
        }
        // 30 days in 4, 6, 9, 11
        else if (calendarDayNumber == 30)
        {
            if (calendarMonthNumber == 4 || calendarMonthNumber == 6 || calendarMonthNumber == 9 || calendarMonthNumber == 11)
            {
                calendarMonthNumber += 1;
                calendarDayNumber = 1;
            }
            else
            {
                calendarDayNumber += 1;
            }
        }
        // 31 days in 1, 3, 5, 7, 8, 10, 12
        else if (calendarDayNumber == 31)
        {
            calendarMonthNumber += 1;
            calendarDayNumber = 1;
        }
        else
        {
            calendarDayNumber += 1;
        }

        gameManager.GetComponent<GameController>().generateAlibi();
    }

    /// <summary>
    /// Day number followed by the Polish month name; for example, day 5 of month 3 gives "5 marca".
    /// </summary>
    private string getCalendarText()
    {
        string temp = "";
        switch (calendarMonthNumber)
        {
            case 1:
                temp = calendarDayNumber + " stycznia";
                break;
            case 2:
                temp = calendarDayNumber + " lutego";
                break;
            case 3:
                temp = calendarDayNumber + " marca";
                break;
            case 4:
                temp = calendarDayNumber + " kwietnia";
                break;
            case 5:
                temp = calendarDayNumber + " maja";
                break;
            case 6:
                temp = calendarDayNumber + " czerwca";
                break;
            case 7:
                temp = calendarDayNumber + " lipca";
                break;
            case 8:
                temp = calendarDayNumber + " sierpnia";
                break;
            case 9:
                temp = calendarDayNumber + " września";
                break;
            case 10:
                temp = calendarDayNumber + " października";
                break;
            case 11:
                temp = calendarDayNumber + " listopada";
                break;
            case 12:
                temp = calendarDayNumber + " grudnia";
                break;
        }
        return temp;
    }

    /// <summary>
    /// Keeps the caller's array itself, so later changes to it are seen by Update.
    /// </summary>
    public void setVictimCellTab(string[] tablica) // ustawiamy victim text i cell text
    {
        victim_cell_text = tablica;
    }

    /// <summary>
    /// Writing the cell name into CellText makes Update's refresh test false again.
    /// </summary>
    private void aktualizujBoardPanel()
    {
        boardPanel.transform.Find("VictimText").GetComponent<Text>().text = victim_cell_text[0];
        boardPanel.transform.Find("CellText").GetComponent<Text>().text = "Lokalizacja: " + victim_cell_text[1];
    }

    /// <summary>
    /// A value below Ceil(day) makes Update kill one prisoner per frame until they match.
    /// </summary>
    public void setKillCounter(int kCounter)
    {
        killCounter = kCounter;
    }
    public int getKillCounter()
    {
        return killCounter;
    }

    public string getGameTimeToScoreBoard()
    {
        return zlozRaportTime;
    }
    /// <summary>
    /// Built from the last Update's strings; for example, day 2.6 (14:24 on the third day) gives
    /// "2D06H24".
    /// </summary>
    public void updateZlozRaportTime()
    {
        zlozRaportTime = ((Mathf.Ceil(day) - 1).ToString() + "D" + hoursToBoardString + "H" + minutesString);
    }

    /// <summary>
    /// Only day changes; killCounter, the calendar and energy keep their values.
    /// </summary>
    public void resetDay()
    {
        day = 0;
    }


}
