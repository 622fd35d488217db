/*
 * Runs the conversation with the prosecutor: entering its trigger freezes the player and opens the
 * panel, and the report button looks up a prisoner by the typed cell number. showReportPanel fills
 * a portrait and stores that prisoner in wytypowanyWiezien. Filing the report stops and advances
 * the clock and shows the good or bad result by the prisoner's killer flag. Four seconds later it
 * hides the month-later panel and restarts the clock only after a wrong report. The close, end
 * conversation and game over handlers each hide all four panels, and differ in whether the player
 * moves again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


// Zachowanie prokuratora. Główny wewnętrzny warunek to zakomunikowanie, że gracz podejrzewa morderce na aktualnej komorze. Sprawdzana jest wartość w polu tekstowym, czy dany więzień ma identyfikator, tak jak np. "prisoner_cell_E1002(Clone)". Po utworzeniu raportu także sprawdzane jest czy jest on poprawny (isKiller()?good:bad)
public class ProsecutorController : MonoBehaviour
{
    public GameObject clock;
    public GameObject miesiacPozniejPanel;
    public GameObject gameManager;
    public GameObject prosecutorPanel;
    public GameObject reportPanel;
    public GameObject reportResultsPanelGood;
    public GameObject reportResultsPanelBad;
    public GameObject reportedPrisoner;
    public GameObject inputField;
    public GameObject player;
    public GameObject gameWinPanel;
    /// <summary>
    /// Set only by showReportPanel and read when the report is filed and again four seconds later,
    /// so the report panel must have been shown first.
    /// </summary>
    private GameObject wytypowanyWiezien;

    void Awake()
    {
        reportPanel.SetActive(false);
        reportResultsPanelGood.SetActive(false);
        reportResultsPanelBad.SetActive(false);
        prosecutorPanel.SetActive(false);
    }

    /// <summary>
    /// Reacts to any collider, with no tag check, and resets the player's sprite to detective_0
    /// loaded from Resources.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        player.GetComponent<PlayerMovement>().stopPlayerMovement();
        player.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("art/detective/detective_0");
        prosecutorPanel.SetActive(true);
    }
    /// <summary>
    /// Leaving hides the panels but does not restart movement; only the close or end conversation
    /// buttons do that.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        reportPanel.SetActive(false);
        reportResultsPanelGood.SetActive(false);
        reportResultsPanelBad.SetActive(false);
        prosecutorPanel.SetActive(false);
    }
    public void onClickCloseButton()
    {
        reportPanel.SetActive(false);
        reportResultsPanelGood.SetActive(false);
        reportResultsPanelBad.SetActive(false);
        prosecutorPanel.SetActive(false);
        player.GetComponent<PlayerMovement>().startPlayerMovement();
    }
    public void onClickReportButton()
    {
        string numerCeli = inputField.GetComponent<InputField>().text;
        // Empty text, or a cell number with no matching cloned prisoner, does nothing and leaves
        // the panels as they were.
        if (numerCeli != null && numerCeli != "")
        {
            // GameObject.Find matches only active objects by exact name, so the typed text must
            // equal the cell part of the clone's name, including case.
            GameObject prisoner = GameObject.Find("prisoner_cell_" + numerCeli + "(Clone)");
            if (prisoner != null)
            {
                showReportPanel(prisoner);
            }
        }
    }
    public void onClickWsteczButton()
    {
        // Only the report panel closes, returning to the prosecutor panel with the player still
        // frozen.
        reportPanel.SetActive(false);
    }
    public void onClickEndConversationButton()
    {
        reportPanel.SetActive(false);
        reportResultsPanelGood.SetActive(false);
        reportResultsPanelBad.SetActive(false);
        prosecutorPanel.SetActive(false);
        player.GetComponent<PlayerMovement>().startPlayerMovement();
    }
    public void onClickGameOverButton()
    {
        reportPanel.SetActive(false);
        reportResultsPanelGood.SetActive(false);
        reportResultsPanelBad.SetActive(false);
        prosecutorPanel.SetActive(false);
        clock.GetComponent<ClockController>().clockStop();
        player.GetComponent<PlayerMovement>().stopPlayerMovement();
        gameWinPanel.SetActive(true);
    }
    public void onClickZlozRaportButton()
    {
        // The clock is stopped before updateZlozRaportTime and the month and day jumps. It stays
        // stopped until miesiacPozniejFunction decides whether to restart it.
        clock.GetComponent<ClockController>().clockStop();
        clock.GetComponent<ClockController>().updateZlozRaportTime();
        clock.GetComponent<ClockController>().moveTimeByMonth();
        for (int i = 0; i < 30; i++)
        {
            clock.GetComponent<ClockController>().nextDay();
        }
        reportPanel.SetActive(false);
        miesiacPozniejPanel.SetActive(true);
        // Both branches write the same name into the chosen panel's MurderedText; only which panel
        // opens, good or bad, depends on the killer flag.
        if (wytypowanyWiezien.GetComponent<PrisonerController>().isKiller())
        {
            reportResultsPanelGood.SetActive(true);
            reportResultsPanelGood.transform.Find("MurderedText").GetComponent<Text>().text = gameManager.GetComponent<GameController>().getPrisonerImie(wytypowanyWiezien) + " " + gameManager.GetComponent<GameController>().getPrisonerNazwisko(wytypowanyWiezien);
        }
        else
        {
            reportResultsPanelBad.SetActive(true);
            reportResultsPanelBad.transform.Find("MurderedText").GetComponent<Text>().text = gameManager.GetComponent<GameController>().getPrisonerImie(wytypowanyWiezien) + " " + gameManager.GetComponent<GameController>().getPrisonerNazwisko(wytypowanyWiezien);
        }
        // Invoke finds the method by its string name, so renaming miesiacPozniejFunction without
        // updating this string breaks the delayed call.
        Invoke("miesiacPozniejFunction", 4);
    }
    private void miesiacPozniejFunction()
    {
        miesiacPozniejPanel.SetActive(false);
        // A correct report leaves the clock stopped, because the game ends through
        // onClickGameOverButton. The reported prisoner decides, not the result panel, which the
        // player may already have closed.
        if (!wytypowanyWiezien.GetComponent<PrisonerController>().isKiller())
        {
            clock.GetComponent<ClockController>().clockStart();
        }
    }
    private void showReportPanel(GameObject prisoner)
    {
        reportPanel.SetActive(true);
        reportPanel.transform.Find("MurdererText").GetComponent<Text>().text =  gameManager.GetComponent<GameController>().getPrisonerImie(prisoner) + " " + gameManager.GetComponent<GameController>().getPrisonerNazwisko(prisoner);
        // Copies seven layers from the prisoner's SpriteRenderer children to same-named Image
        // children of reportedPrisoner, so both hierarchies must contain body, skin, beard, eyes,
        // mouth, blackEye and hair.
        reportedPrisoner.transform.Find("body").GetComponent<Image>().sprite = prisoner.transform.Find("body").GetComponent<SpriteRenderer>().sprite;
        reportedPrisoner.transform.Find("skin").GetComponent<Image>().sprite = prisoner.transform.Find("skin").GetComponent<SpriteRenderer>().sprite;
        reportedPrisoner.transform.Find("beard").GetComponent<Image>().sprite = prisoner.transform.Find("beard").GetComponent<SpriteRenderer>().sprite;
        reportedPrisoner.transform.Find("eyes").GetComponent<Image>().sprite = prisoner.transform.Find("eyes").GetComponent<SpriteRenderer>().sprite;
        reportedPrisoner.transform.Find("mouth").GetComponent<Image>().sprite = prisoner.transform.Find("mouth").GetComponent<SpriteRenderer>().sprite;
        reportedPrisoner.transform.Find("blackEye").GetComponent<Image>().sprite = prisoner.transform.Find("blackEye").GetComponent<SpriteRenderer>().sprite;
        reportedPrisoner.transform.Find("hair").GetComponent<Image>().sprite = prisoner.transform.Find("hair").GetComponent<SpriteRenderer>().sprite;
        // Setting every layer to white shows each sprite in its own colours, overriding any tint
        // the Images had before.
        reportedPrisoner.transform.Find("body").GetComponent<Image>().color = Color.white;
        reportedPrisoner.transform.Find("skin").GetComponent<Image>().color = Color.white;
        reportedPrisoner.transform.Find("beard").GetComponent<Image>().color = Color.white;
        reportedPrisoner.transform.Find("eyes").GetComponent<Image>().color = Color.white;
        reportedPrisoner.transform.Find("mouth").GetComponent<Image>().color = Color.white;
        reportedPrisoner.transform.Find("blackEye").GetComponent<Image>().color = Color.white;
        reportedPrisoner.transform.Find("hair").GetComponent<Image>().color = Color.white;
        wytypowanyWiezien = prisoner;
    }
}
