/*
 * Runs a Unity murder-mystery game in a prison. It drives the menu, pause and lift panels, spawns
 * one prisoner clone per tagged cell, gives each clone a random look, name and profession, and
 * secretly marks one clone as the killer. Each prisoner record lives in dictionaries filled by
 * CustomizePrisoners. The panel, scroll-view and killPrisoner methods read the record keyed by the
 * clone's object name, so prisoners must be created and customized before those methods run, and
 * object names must stay unique. killPrisoner, generateAlibi and generatePodpowiedz write round
 * data into each prisoner's PrisonerController, and the lift methods move the player by shifting x
 * 100 units per floor.
 */
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All per-game state lives in fields of this one component, so call order matters. The lookup
/// tables must be filled before CustomizePrisoners runs, and CustomizePrisoners must run before any
/// panel, clue or scroll-view method reads a prisoner record.
/// </summary>
public class GameController : MonoBehaviour
{
    /// <summary>
    /// The killer's scene object and its record are set together when CustomizePrisoners picks the
    /// killer. generatePodpowiedz reads the eye and hair colours from this record.
    /// </summary>
    private GameObject morderca;
    private Prisoner mordercaPrisoner;
    /// <summary>
    /// Floor, wing and unit characters of the killer's cell, each one character cut from the
    /// clone's name. They start empty and keep the previous round's values if a later pick finds no
    /// prisoner.
    /// </summary>
    private String zabojcaPietro="", zabojcaSkrzydlo="", zabojcaOddzial="";
    /// <summary>
    /// Public scene references that this class never assigns itself. The methods toggle these
    /// panels with SetActive and read their children by index or by name, so the panel hierarchies
    /// must keep that layout.
    /// </summary>
    public GameObject liftPanel, gameWinPanel, gameLosePanel, gamePausePanel, quitConfirmationPanel, menu, newGameInfo, rulesPanel, creditsPanel, scoreBoardPanel, prisonerPanel, alibiPanel, killerPanel, prisonClosePanel, boardPanel, prisonerPrefab, clock, player;
    /// <summary>
    /// Object name of the prisoner whose panel was opened last. searchForAlibi and
    /// enableKillerPanel use this name to find the prisoner again in the scene.
    /// </summary>
    private String currentPrisonerName;

    /// <summary>
    /// PSPG_Tab holds the cell objects and is filled only on the first CreatePrisoners call.
    /// prisonersTab is refilled by every CustomizePrisoners call and sets the index order used for
    /// the killer pick.
    /// </summary>
    private GameObject[] PSPG_Tab, prisonersTab;
    /// <summary>
    /// Maps index to record in prisonersTab order. Its keys run from 0 to the prisoner count minus
    /// 1, the same range the killer's random index is drawn from.
    /// </summary>
    private Dictionary<int, Prisoner> prisonersMap;
    /// <summary>
    /// Maps clone object name to record; every panel, scroll-view and killPrisoner lookup goes
    /// through this map. Add throws if two clones share a name.
    /// </summary>
    private Dictionary<String, Prisoner> prisonersMap_objectName_Prisoner;
    /// <summary>
    /// Reverse map from record to object name. Prisoner does not override equality, so keys compare
    /// by reference.
    /// </summary>
    private Dictionary<Prisoner, String> prisonersMap_Prisoner_objectName;
    
    /// <summary>
    /// Lookup tables filled once by LoadPrisonersSprites. Each table starts at its own key base:
    /// hair 0, beard 100, eyes 200, skin 300, black eyes 400, first names 500, last names 700,
    /// professions 900. The Random.Range bounds in CustomizePrisoners must cover exactly the filled
    /// keys, or the indexer throws KeyNotFoundException.
    /// </summary>
    private Dictionary<int, Sprite> prisonersHairStyles;
    private Dictionary<int, Sprite> prisonersBeardStyles;
    private Dictionary<int, Sprite> prisonersEyesColors;
    private Dictionary<int, Sprite> prisonersSkinColors;
    private Dictionary<int, Sprite> prisonersBlackEyes;
    private Dictionary<int, String> prisonersFirstNames;
    private Dictionary<int, String> prisonersLastNames;
    private Dictionary<int, String> prisonersProfessions;
    
    /// <summary>
    /// Unity calls Start once before the first frame. Only the main menu is shown, and its four
    /// sub-panels are hidden.
    /// </summary>
    private void Start(){
        menu.SetActive(true);
        newGameInfo.SetActive(false);
        rulesPanel.SetActive(false);
        creditsPanel.SetActive(false);
        scoreBoardPanel.SetActive(false);
    }

    private bool gameStartedBefore = false;
    /// <summary>
    /// Starts a round: fill tables, create and customize prisoners, hide the in-game panels and the
    /// menu, then restart player movement and the clock.
    /// </summary>
    private void RestartGame(){
        // On every run after the first, the old prisoners are destroyed and the rebuild is
        // delayed. Destroy takes effect only at the end of the frame, so CustomizePrisoners would
        // otherwise still find the old objects by tag. The sprite and name tables are loaded only
        // once, on the first run.
        if (gameStartedBefore){
            // Every prisoner-tagged object is destroyed here, including the clones from the
            // previous round.
            GameObject[] stareObiektyWiezniow = GameObject.FindGameObjectsWithTag("prisoner");
            foreach (GameObject wiezien in stareObiektyWiezniow){
            Destroy(wiezien);
            }
            // Invoke takes the method name as a string, so renaming dalej breaks this call without
            // a compile error. During the two-second wait the menu and panels stay as they are,
            // because everything after this return runs only inside dalej.
            Invoke("dalej", 2f);
            return;
        }
        // From here on, every restart takes the destroy-and-delay branch above.
        gameStartedBefore = true;

        // ----- Zaczytanie wlasciwosci wiezniów -------
        LoadPrisonersSprites();
        // ------------------------

        // ----- Tworzenie nowych wiezniów -------
        CreatePrisoners();
        // ------------------------
        
        // --- Wlasciwosci wezniów, ktory wybór zabójstwa ---
        CustomizePrisoners();

        // ---------------------------------------------------         

        prisonerPanel.SetActive(false);
        alibiPanel.SetActive(false);
        killerPanel.SetActive(false);
        boardPanel.SetActive(false);
        // Movement must be re-enabled because pausing and lift rides stop it, and onClickYesButton
        // returns to the menu with it still stopped.
        player.GetComponent<PlayerMovement>().startPlayerMovement();
        player.GetComponent<PlayerMovement>().resetPlayerToStartPosition();
        newGameInfo.SetActive(false);
        rulesPanel.SetActive(false);
        creditsPanel.SetActive(false);
        menu.SetActive(false);      
        // A round left through onClickYesButton keeps its clock stopped until this restart runs.
        clock.GetComponent<ClockController>().clockRestart();
    }

    /// <summary>
    /// The delayed second half of a restart, called by name through Invoke. It repeats the tail of
    /// RestartGame step for step, so any change to one sequence must also be made in the other.
    /// </summary>
    private void dalej(){
        CreatePrisoners();
        CustomizePrisoners();         

        prisonerPanel.SetActive(false);
        alibiPanel.SetActive(false);
        killerPanel.SetActive(false);
        boardPanel.SetActive(false);
        player.GetComponent<PlayerMovement>().startPlayerMovement();
        player.GetComponent<PlayerMovement>().resetPlayerToStartPosition();
        newGameInfo.SetActive(false);
        rulesPanel.SetActive(false);
        creditsPanel.SetActive(false);
        menu.SetActive(false);      
        clock.GetComponent<ClockController>().clockRestart();
    }

    /******************************************************************* 
                              SPRITE TABLE
     *******************************************************************/
     private void LoadPrisonersSprites(){
        // Each call creates fresh dictionaries, but RestartGame calls this method only once.
        prisonersHairStyles=new Dictionary<int, Sprite>();
        prisonersBeardStyles=new Dictionary<int, Sprite>();
        prisonersEyesColors=new Dictionary<int, Sprite>();
        prisonersSkinColors=new Dictionary<int, Sprite>();
        prisonersBlackEyes=new Dictionary<int, Sprite>();
        prisonersFirstNames=new Dictionary<int, String>();
        prisonersLastNames=new Dictionary<int, String>();
        prisonersProfessions=new Dictionary<int, String>();

        // One counter supplies the keys for every table. It is reset to each block's base before
        // that block, and the last key a block reaches sets the upper bound drawn in
        // CustomizePrisoners.
        int iterator=0;

        // Hair has 35 sprites at keys 0 to 34, drawn with Random.Range(0, 35). getSpriteColor
        // reads the colour word from the sprite name, so renaming an asset changes the recorded
        // colour.
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_bald"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_curly_black"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_curly_blonde"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_curly_brown"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_curly_gray"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_halfbald_black"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_halfbald_brown"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_halfbald_gray"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_irokez_green"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_irokez_purple"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_irokez_red"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long_black"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long_blonde"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long_brown"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long_gray"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long2_black"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long2_blonde"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long2_brown"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long2_gray"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long3_black"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long3_blonde"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long3_brown"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_long3_gray"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short_black"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short_blonde"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short_brown"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short_gray"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short2_black"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short2_blonde"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short2_brown"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short2_gray"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short3_black"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short3_blonde"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short3_brown"));
        prisonersHairStyles.Add(iterator++, Resources.Load<Sprite>("p_hs_short3_gray"));

        // Beard has 33 sprites at keys 100 to 132, matching Random.Range(100, 133). The shaved
        // sprite's name holds no colour word, so getSpriteColor returns an empty string for it.
        iterator=100;
        
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_shaved"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_mustache_black"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_mustache_blonde"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_mustache_brown"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_mustache_gray"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_hulihee_black"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_hulihee_blonde"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_hulihee_brown"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_hulihee_gray"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_horseshoe_black"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_horseshoe_blonde"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_horseshoe_brown"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_horseshoe_gray"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_goatee_black"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_goatee_blonde"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_goatee_brown"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_goatee_gray"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_fullbeard_black"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_fullbeard_blonde"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_fullbeard_brown"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_fullbeard_gray"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_fullbeard2_black"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_fullbeard2_blonde"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_fullbeard2_brown"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_fullbeard2_gray"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_beardmustache_black"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_beardmustache_blonde"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_beardmustache_brown"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_beardmustache_gray"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_beardmustache2_black"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_beardmustache2_blonde"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_beardmustache2_brown"));
        prisonersBeardStyles.Add(iterator++, Resources.Load<Sprite>("p_bd_beardmustache2_gray"));

        // Eyes use keys 200 to 203, drawn with Random.Range(200, 204).
        iterator=200;

        prisonersEyesColors.Add(iterator++, Resources.Load<Sprite>("p_eyes_black"));
        prisonersEyesColors.Add(iterator++, Resources.Load<Sprite>("p_eyes_blue"));
        prisonersEyesColors.Add(iterator++, Resources.Load<Sprite>("p_eyes_brown"));
        prisonersEyesColors.Add(iterator++, Resources.Load<Sprite>("p_eyes_green"));

        // Skin uses keys 300 to 302. Only the black sprite's name contains a word getSpriteColor
        // knows, so the other two record an empty skin colour.
        iterator=300;

        prisonersSkinColors.Add(iterator++, Resources.Load<Sprite>("p_skin_white"));
        prisonersSkinColors.Add(iterator++, Resources.Load<Sprite>("p_skin_yellow"));
        prisonersSkinColors.Add(iterator++, Resources.Load<Sprite>("p_skin_black"));

        // Black eyes use keys 400 to 403. CustomizePrisoners tells them apart by the words no,
        // left, right and both in the sprite names.
        iterator=400;
        prisonersBlackEyes.Add(iterator++, Resources.Load<Sprite>("p_blackeye_both"));
        prisonersBlackEyes.Add(iterator++, Resources.Load<Sprite>("p_blackeye_left"));
        prisonersBlackEyes.Add(iterator++, Resources.Load<Sprite>("p_blackeye_right"));
        prisonersBlackEyes.Add(iterator++, Resources.Load<Sprite>("p_blackeye_no"));
        
        // First names: 100 entries at keys 500 to 599, drawn with Random.Range(500, 600). Draws
        // are independent, so two prisoners can get the same full name.
        iterator=500;
        prisonersFirstNames.Add(iterator++, "Liam");
        prisonersFirstNames.Add(iterator++, "Noah");
        prisonersFirstNames.Add(iterator++, "William");
        prisonersFirstNames.Add(iterator++, "James");
        prisonersFirstNames.Add(iterator++, "Oliver");
        prisonersFirstNames.Add(iterator++, "Benjamin");
        prisonersFirstNames.Add(iterator++, "Elijah");
        prisonersFirstNames.Add(iterator++, "Lucas");
        prisonersFirstNames.Add(iterator++, "Mason");
        prisonersFirstNames.Add(iterator++, "Logan");
        prisonersFirstNames.Add(iterator++, "Alexander");
        prisonersFirstNames.Add(iterator++, "Ethan");
        prisonersFirstNames.Add(iterator++, "Jacob");
        prisonersFirstNames.Add(iterator++, "Michael");
        prisonersFirstNames.Add(iterator++, "Daniel");
        prisonersFirstNames.Add(iterator++, "Henry");
        prisonersFirstNames.Add(iterator++, "Jackson");
        prisonersFirstNames.Add(iterator++, "Sebastian");
        prisonersFirstNames.Add(iterator++, "Aiden");
        prisonersFirstNames.Add(iterator++, "Matthew");
        prisonersFirstNames.Add(iterator++, "Samuel");
        prisonersFirstNames.Add(iterator++, "David");
        prisonersFirstNames.Add(iterator++, "Joseph");
        prisonersFirstNames.Add(iterator++, "Carter");
        prisonersFirstNames.Add(iterator++, "Owen");
        prisonersFirstNames.Add(iterator++, "Wyatt");
        prisonersFirstNames.Add(iterator++, "John");
        prisonersFirstNames.Add(iterator++, "Jack");
        prisonersFirstNames.Add(iterator++, "Luke");
        prisonersFirstNames.Add(iterator++, "Jayden");
        prisonersFirstNames.Add(iterator++, "Dylan");
        prisonersFirstNames.Add(iterator++, "Grayson");
        prisonersFirstNames.Add(iterator++, "Levi");
        prisonersFirstNames.Add(iterator++, "Isaac");
        prisonersFirstNames.Add(iterator++, "Gabriel");
        prisonersFirstNames.Add(iterator++, "Julian");
        prisonersFirstNames.Add(iterator++, "Mateo");
        prisonersFirstNames.Add(iterator++, "Anthony");
        prisonersFirstNames.Add(iterator++, "Jaxon");
        prisonersFirstNames.Add(iterator++, "Lincoln");
        prisonersFirstNames.Add(iterator++, "Joshua");
        prisonersFirstNames.Add(iterator++, "Christopher");
        prisonersFirstNames.Add(iterator++, "Andrew");
        prisonersFirstNames.Add(iterator++, "Theodore");
        prisonersFirstNames.Add(iterator++, "Caleb");
        prisonersFirstNames.Add(iterator++, "Ryan");
        prisonersFirstNames.Add(iterator++, "Asher");
        prisonersFirstNames.Add(iterator++, "Nathan");
        prisonersFirstNames.Add(iterator++, "Thomas");
        prisonersFirstNames.Add(iterator++, "Leo");
        prisonersFirstNames.Add(iterator++, "Isaiah");
        prisonersFirstNames.Add(iterator++, "Charles");
        prisonersFirstNames.Add(iterator++, "Josiah");
        prisonersFirstNames.Add(iterator++, "Hudson");
        prisonersFirstNames.Add(iterator++, "Christian");
        prisonersFirstNames.Add(iterator++, "Hunter");
        prisonersFirstNames.Add(iterator++, "Connor");
        prisonersFirstNames.Add(iterator++, "Eli");
        prisonersFirstNames.Add(iterator++, "Ezra");
        prisonersFirstNames.Add(iterator++, "Aaron");
        prisonersFirstNames.Add(iterator++, "Landon");
        prisonersFirstNames.Add(iterator++, "Adrian");
        prisonersFirstNames.Add(iterator++, "Jonathan");
        prisonersFirstNames.Add(iterator++, "Nolan");
        prisonersFirstNames.Add(iterator++, "Jeremiah");
        prisonersFirstNames.Add(iterator++, "Easton");
        prisonersFirstNames.Add(iterator++, "Elias");
        prisonersFirstNames.Add(iterator++, "Colton");
        prisonersFirstNames.Add(iterator++, "Cameron");
        prisonersFirstNames.Add(iterator++, "Carson");
        prisonersFirstNames.Add(iterator++, "Robert");
        prisonersFirstNames.Add(iterator++, "Angel");
        prisonersFirstNames.Add(iterator++, "Maverick");
        prisonersFirstNames.Add(iterator++, "Nicholas");
        prisonersFirstNames.Add(iterator++, "Dominic");
        prisonersFirstNames.Add(iterator++, "Jaxson");
        prisonersFirstNames.Add(iterator++, "Greyson");
        prisonersFirstNames.Add(iterator++, "Adam");
        prisonersFirstNames.Add(iterator++, "Ian");
        prisonersFirstNames.Add(iterator++, "Austin");
        prisonersFirstNames.Add(iterator++, "Santiago");
        prisonersFirstNames.Add(iterator++, "Jordan");
        prisonersFirstNames.Add(iterator++, "Cooper");
        prisonersFirstNames.Add(iterator++, "Brayden");
        prisonersFirstNames.Add(iterator++, "Roman");
        prisonersFirstNames.Add(iterator++, "Evan");
        prisonersFirstNames.Add(iterator++, "Ezekiel");
        prisonersFirstNames.Add(iterator++, "Xavier");
        prisonersFirstNames.Add(iterator++, "Jose");
        prisonersFirstNames.Add(iterator++, "Jace");
        prisonersFirstNames.Add(iterator++, "Jameson");
        prisonersFirstNames.Add(iterator++, "Leonardo");
        prisonersFirstNames.Add(iterator++, "Bryson");
        prisonersFirstNames.Add(iterator++, "Axel");
        prisonersFirstNames.Add(iterator++, "Everett");
        prisonersFirstNames.Add(iterator++, "Parker");
        prisonersFirstNames.Add(iterator++, "Kayden");
        prisonersFirstNames.Add(iterator++, "Miles");
        prisonersFirstNames.Add(iterator++, "Sawyer");
        prisonersFirstNames.Add(iterator++, "Jason");

        // Last names: 100 entries at keys 700 to 799, matching Random.Range(700, 800).
        iterator=700;
        prisonersLastNames.Add(iterator++, "Smith");
        prisonersLastNames.Add(iterator++, "Johnson");
        prisonersLastNames.Add(iterator++, "Williams");
        prisonersLastNames.Add(iterator++, "Brown");
        prisonersLastNames.Add(iterator++, "Jones");
        prisonersLastNames.Add(iterator++, "Miller");
        prisonersLastNames.Add(iterator++, "Davis");
        prisonersLastNames.Add(iterator++, "Garcia");
        prisonersLastNames.Add(iterator++, "Rodriguez");
        prisonersLastNames.Add(iterator++, "Wilson");
        prisonersLastNames.Add(iterator++, "Martinez");
        prisonersLastNames.Add(iterator++, "Anderson");
        prisonersLastNames.Add(iterator++, "Taylor");
        prisonersLastNames.Add(iterator++, "Thomas");
        prisonersLastNames.Add(iterator++, "Hernandez");
        prisonersLastNames.Add(iterator++, "Moore");
        prisonersLastNames.Add(iterator++, "Martin");
        prisonersLastNames.Add(iterator++, "Jackson");
        prisonersLastNames.Add(iterator++, "Thompson");
        prisonersLastNames.Add(iterator++, "White");
        prisonersLastNames.Add(iterator++, "Lopez");
        prisonersLastNames.Add(iterator++, "Lee");
        prisonersLastNames.Add(iterator++, "Gonzalez");
        prisonersLastNames.Add(iterator++, "Harris");
        prisonersLastNames.Add(iterator++, "Clark");
        prisonersLastNames.Add(iterator++, "Lewis");
        prisonersLastNames.Add(iterator++, "Robinson");
        prisonersLastNames.Add(iterator++, "Walker");
        prisonersLastNames.Add(iterator++, "Perez");
        prisonersLastNames.Add(iterator++, "Hall");
        prisonersLastNames.Add(iterator++, "Young");
        prisonersLastNames.Add(iterator++, "Allen");
        prisonersLastNames.Add(iterator++, "Sanchez");
        prisonersLastNames.Add(iterator++, "Wright");
        prisonersLastNames.Add(iterator++, "King");
        prisonersLastNames.Add(iterator++, "Scott");
        prisonersLastNames.Add(iterator++, "Green");
        prisonersLastNames.Add(iterator++, "Baker");
        prisonersLastNames.Add(iterator++, "Adams");
        prisonersLastNames.Add(iterator++, "Nelson");
        prisonersLastNames.Add(iterator++, "Hill");
        prisonersLastNames.Add(iterator++, "Ramirez");
        prisonersLastNames.Add(iterator++, "Campbell");
        prisonersLastNames.Add(iterator++, "Mitchell");
        prisonersLastNames.Add(iterator++, "Roberts");
        prisonersLastNames.Add(iterator++, "Carter");
        prisonersLastNames.Add(iterator++, "Phillips");
        prisonersLastNames.Add(iterator++, "Evans");
        prisonersLastNames.Add(iterator++, "Turner");
        prisonersLastNames.Add(iterator++, "Torres");
        prisonersLastNames.Add(iterator++, "Parker");
        prisonersLastNames.Add(iterator++, "Collins");
        prisonersLastNames.Add(iterator++, "Edwards");
        prisonersLastNames.Add(iterator++, "Stewart");
        prisonersLastNames.Add(iterator++, "Flores");
        prisonersLastNames.Add(iterator++, "Morris");
        prisonersLastNames.Add(iterator++, "Nguyen");
        prisonersLastNames.Add(iterator++, "Murphy");
        prisonersLastNames.Add(iterator++, "Rivera");
        prisonersLastNames.Add(iterator++, "Cook");
        prisonersLastNames.Add(iterator++, "Rogers");
        prisonersLastNames.Add(iterator++, "Morgan");
        prisonersLastNames.Add(iterator++, "Peterson");
        prisonersLastNames.Add(iterator++, "Cooper");
        prisonersLastNames.Add(iterator++, "Reed");
        prisonersLastNames.Add(iterator++, "Bailey");
        prisonersLastNames.Add(iterator++, "Bell");
        prisonersLastNames.Add(iterator++, "Gomez");
        prisonersLastNames.Add(iterator++, "Kelly");
        prisonersLastNames.Add(iterator++, "Howard");
        prisonersLastNames.Add(iterator++, "Ward");
        prisonersLastNames.Add(iterator++, "Cox");
        prisonersLastNames.Add(iterator++, "Diaz");
        prisonersLastNames.Add(iterator++, "Richardson");
        prisonersLastNames.Add(iterator++, "Wood");
        prisonersLastNames.Add(iterator++, "Watson");
        prisonersLastNames.Add(iterator++, "Brooks");
        prisonersLastNames.Add(iterator++, "Bennett");
        prisonersLastNames.Add(iterator++, "Gray");
        prisonersLastNames.Add(iterator++, "James");
        prisonersLastNames.Add(iterator++, "Reyes");
        prisonersLastNames.Add(iterator++, "Cruz");
        prisonersLastNames.Add(iterator++, "Hughes");
        prisonersLastNames.Add(iterator++, "Price");
        prisonersLastNames.Add(iterator++, "Myers");
        prisonersLastNames.Add(iterator++, "Long");
        prisonersLastNames.Add(iterator++, "Foster");
        prisonersLastNames.Add(iterator++, "Sanders");
        prisonersLastNames.Add(iterator++, "Ross");
        prisonersLastNames.Add(iterator++, "Morales");
        prisonersLastNames.Add(iterator++, "Powell");
        prisonersLastNames.Add(iterator++, "Sullivan");
        prisonersLastNames.Add(iterator++, "Russell");
        prisonersLastNames.Add(iterator++, "Ortiz");
        prisonersLastNames.Add(iterator++, "Jenkins");
        prisonersLastNames.Add(iterator++, "Gutierrez");
        prisonersLastNames.Add(iterator++, "Perry");
        prisonersLastNames.Add(iterator++, "Butler");
        prisonersLastNames.Add(iterator++, "Barnes");
        prisonersLastNames.Add(iterator++, "Fisher");

        // Professions: 16 named trades at keys 900 to 915, then 36 copies of Bez zawodu up to key
        // 951. Random.Range(900, 952) therefore picks that entry 36 times in 52 draws, about 69
        // percent.
        iterator=900;
        prisonersProfessions.Add(iterator++,"Betoniarz/zbrojarz");
        prisonersProfessions.Add(iterator++,"Brukarz");
        prisonersProfessions.Add(iterator++,"Cieśla");
        prisonersProfessions.Add(iterator++,"Stolarz");
        prisonersProfessions.Add(iterator++,"Cukiernik");
        prisonersProfessions.Add(iterator++,"Kierowca");
        prisonersProfessions.Add(iterator++,"Kucharz");
        prisonersProfessions.Add(iterator++,"Magazynier");
        prisonersProfessions.Add(iterator++,"Mechanik samochodowy");
        prisonersProfessions.Add(iterator++,"Murarz");
        prisonersProfessions.Add(iterator++,"Tynkarz");
        prisonersProfessions.Add(iterator++,"Piekarz");
        prisonersProfessions.Add(iterator++,"Operator maszyn");
        prisonersProfessions.Add(iterator++,"Budowlaniec");
        prisonersProfessions.Add(iterator++,"Spawacz");
        prisonersProfessions.Add(iterator++,"Ślusarz");

        //reszta osob bez zawodu...
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
        prisonersProfessions.Add(iterator++,"Bez zawodu");
    
        
    }

    /******************************************************************* 
                            CREATE PRISONERS
     *******************************************************************/
     private void CreatePrisoners(){

        // The cell list is searched once and reused, so cells added or removed in the scene
        // afterwards are not picked up.
        if (PSPG_Tab==null){
            PSPG_Tab = GameObject.FindGameObjectsWithTag("PSPG");
        }

        foreach(GameObject singleCell in PSPG_Tab){
            String name = singleCell.name;
            // The split stops after the first underscore or space (count 2), so cellNameTab[1] is
            // everything after the cell's first separator. A cell name with neither separator
            // yields one element, and the index on that array below throws.
            String[] cellNameTab=name.Split(new[] {'_',' '}, 2);
            // Each cell needs at least 14 children; children 0 to 13 are the candidate spawn
            // points. GetChild throws for a cell with fewer.
            Dictionary<int, GameObject> singleCellMap = new Dictionary<int, GameObject> { {0, singleCell.transform.GetChild(0).gameObject}, {1, singleCell.transform.GetChild(1).gameObject}, {2, singleCell.transform.GetChild(2).gameObject}, 
            {3, singleCell.transform.GetChild(3).gameObject}, {4, singleCell.transform.GetChild(4).gameObject}, {5, singleCell.transform.GetChild(5).gameObject}, {6,singleCell.transform.GetChild(6).gameObject}, {7,singleCell.transform.GetChild(7).gameObject},
            {8,singleCell.transform.GetChild(8).gameObject}, {9,singleCell.transform.GetChild(9).gameObject}, {10,singleCell.transform.GetChild(10).gameObject}, {11,singleCell.transform.GetChild(11).gameObject}, {12,singleCell.transform.GetChild(12).gameObject}, 
            {13,singleCell.transform.GetChild(13).gameObject}
            };
            
            // The int overload of Random.Range excludes the upper bound, so this picks one of the
            // 14 points with equal chance.
            int randomNumber=Random.Range(0, 14);
            GameObject spawnPoint=singleCellMap[randomNumber];
            // The prefab is renamed before cloning so the clone inherits the name; Unity then
            // appends (Clone), giving prisoner_cell_<rest>(Clone). Every later parser takes the
            // third underscore segment and cuts it at '(', so the cell's remainder must hold no
            // further underscore.
            prisonerPrefab.name="prisoner_cell_"+cellNameTab[1];

            // z is forced to 0, the plane the lift code returns the player to. The rotation comes
            // from the spawn point.
            UnityEngine.Object.Instantiate(prisonerPrefab, new Vector3(spawnPoint.transform.position.x, spawnPoint.transform.position.y, 0),spawnPoint.transform.rotation);
        }
     }

    /******************************************************************* 
                            CUSTOMIZE THE PRISONERS
     *******************************************************************/
     private void CustomizePrisoners(){

        // Rebuilds all three record maps from scratch each round, pairing every prisoner-tagged
        // object with a new Prisoner record.
        int iterator=0;
        prisonersMap = new Dictionary<int, Prisoner>();
        prisonersMap_objectName_Prisoner = new Dictionary<string, Prisoner>();
        prisonersMap_Prisoner_objectName = new Dictionary<Prisoner, string>();
        // This search must see only the new clones. On a restart it runs after the delay in
        // RestartGame, once the destroyed objects are gone.
        prisonersTab = GameObject.FindGameObjectsWithTag("prisoner");

        foreach(GameObject prisoner in prisonersTab){
            // The first seven children are keyed by their own names. The switch below acts only on
            // hair, beard, eyes, skin and blackEye, and two children with the same name make the
            // initializer throw ArgumentException.
            Dictionary<String, GameObject> singlePrisonerMap = new Dictionary<String, GameObject>{{prisoner.transform.GetChild(0).gameObject.name, prisoner.transform.GetChild(0).gameObject}, {prisoner.transform.GetChild(1).gameObject.name, prisoner.transform.GetChild(1).gameObject}, 
                    {prisoner.transform.GetChild(2).gameObject.name, prisoner.transform.GetChild(2).gameObject}, {prisoner.transform.GetChild(3).gameObject.name, prisoner.transform.GetChild(3).gameObject}, {prisoner.transform.GetChild(4).gameObject.name, prisoner.transform.GetChild(4).gameObject}, 
                    {prisoner.transform.GetChild(5).gameObject.name, prisoner.transform.GetChild(5).gameObject}, {prisoner.transform.GetChild(6).gameObject.name, prisoner.transform.GetChild(6).gameObject}
            };

            int randomNumber;
            Prisoner singlePrisoner = new Prisoner();
            singlePrisoner.setGameObjectName(prisoner.name);
            
            //ustawanie imienia
            randomNumber=Random.Range(500, 600);
            // Each bound must stay inside its table's filled keys; a key outside the block throws
            // KeyNotFoundException.
            singlePrisoner.setImie(prisonersFirstNames[randomNumber]);

            //ustawianie nazwiska
            randomNumber=Random.Range(700, 800);
            singlePrisoner.setNazwisko(prisonersLastNames[randomNumber]);

            //ustawianie zawodu
            randomNumber=Random.Range(900, 952);
            singlePrisoner.setZawod(prisonersProfessions[randomNumber]);
            
            foreach (KeyValuePair<String, GameObject> component in singlePrisonerMap){
                switch (component.Key){
                    case "hair":
                        // Draws 0 to 34. The sprite is shown, and both the sprite name and its
                        // colour word are stored. A half-bald sprite records the bald word because
                        // getSpriteColor tests bald first.
                        randomNumber=Random.Range(0, 35);
                        component.Value.GetComponent<SpriteRenderer>().sprite=prisonersHairStyles[randomNumber];
                        singlePrisoner.setWlosy(prisonersHairStyles[randomNumber].name);
                        singlePrisoner.setWlosyKolor(getSpriteColor(prisonersHairStyles[randomNumber].name));
                    break;
                    case "beard":
                        // Draws 100 to 132, the whole beard block. A shaved beard stores an empty
                        // colour.
                        randomNumber=Random.Range(100, 133);
                        component.Value.GetComponent<SpriteRenderer>().sprite=prisonersBeardStyles[randomNumber];
                        singlePrisoner.setBroda(prisonersBeardStyles[randomNumber].name);
                        singlePrisoner.setBrodaKolor(getSpriteColor(prisonersBeardStyles[randomNumber].name));
                    break;
                    case "eyes":
                        randomNumber=Random.Range(200, 204);
                        component.Value.GetComponent<SpriteRenderer>().sprite=prisonersEyesColors[randomNumber];
                        singlePrisoner.setOczyKolor(getSpriteColor(prisonersEyesColors[randomNumber].name));
                    break;
                    case "skin":
                        randomNumber=Random.Range(300, 303);
                        component.Value.GetComponent<SpriteRenderer>().sprite=prisonersSkinColors[randomNumber];
                        singlePrisoner.setSkoraKolor(getSpriteColor(prisonersSkinColors[randomNumber].name));
                    break;
                    case "blackEye":
                        randomNumber=Random.Range(400, 404);
                        component.Value.GetComponent<SpriteRenderer>().sprite=prisonersBlackEyes[randomNumber];
                        // Maps the sprite name to one of four tokens on the record. Only
                        // blackeye_no contains "no", so the order of the four tests does not
                        // change the result.
                        if (prisonersBlackEyes[randomNumber].name.Contains("no")){
                            singlePrisoner.setPodbiteOkoKtore("no");
                        } else if (prisonersBlackEyes[randomNumber].name.Contains("left")){
                            singlePrisoner.setPodbiteOkoKtore("left");
                        } else if (prisonersBlackEyes[randomNumber].name.Contains("right")){
                            singlePrisoner.setPodbiteOkoKtore("right");
                        } else if (prisonersBlackEyes[randomNumber].name.Contains("both")) {
                            singlePrisoner.setPodbiteOkoKtore("both");
                        }
                    break;
                }                     
            }
            
            // All three maps receive the same record. A duplicate object name makes Add throw
            // ArgumentException.
            prisonersMap_objectName_Prisoner.Add(prisoner.name, singlePrisoner);
            prisonersMap_Prisoner_objectName.Add(singlePrisoner, prisoner.name);
            // The index follows prisonersTab order, so the keys are dense from 0.
            prisonersMap.Add(iterator, singlePrisoner);
            iterator++;
        }

        //wybieranie mordercy
        int rndPrisoner=Random.Range(0, prisonersTab.Length);
        Prisoner temp;
        

        if (prisonersMap.TryGetValue(rndPrisoner, out temp)){
            temp.setZabojca(true);

            // Reads the cell code from the clone name. Take the third underscore segment, keep the
            // text after its first P and before the next C, and use its first three characters as
            // floor, wing and unit. For a segment such as P123C4(Clone) the result is 1, 2 and 3.
            char[] kodCeli=temp.getGameObjectName().Split(new[] {'_'})[2].Split(new[] {'P'})[1].Split(new[] {'C'})[0].ToCharArray();
            zabojcaPietro=kodCeli[0].ToString();
            zabojcaSkrzydlo=kodCeli[1].ToString();
            zabojcaOddzial=kodCeli[2].ToString();
            // The record stores only the name, so the scene object is found again by that name.
            // setKiller flags its PrisonerController, which is what killPrisoner, generateAlibi
            // and generatePodpowiedz check.
            GameObject zabojca=GameObject.Find(temp.getGameObjectName());
            zabojca.GetComponent<PrisonerController>().setKiller();
            morderca=zabojca;
            mordercaPrisoner=temp;
        }
     }

     /// <summary>
     /// Returns the colour word for the first substring that matches, in the order tested. bald is
     /// tested before every colour, so halfbald_brown yields the bald word. Names with none of
     /// these words, such as the shaved beard or white skin, give an empty string.
     /// </summary>
     private String getSpriteColor(String spriteName){
        if (spriteName.Contains("bald")){
            return "łysy";
        } else if (spriteName.Contains("black")){
            return "czarne";
        } else if (spriteName.Contains("blonde")){
            return "blond";
        } else if (spriteName.Contains("brown")){
            return "brązowe";
        } else if (spriteName.Contains("gray")){
            return "szare";
        } else if (spriteName.Contains("red")){
            return "czerwone";
        } else if (spriteName.Contains("purple")){
            return "fioletowe";
        } else if (spriteName.Contains("green")){
            return "zielone";
        } else if (spriteName.Contains("blue")){
            return "niebieskie";
        }
        return "";
     }

     //metoda dla przycisku "Zamknij kartotekę/więźnia"
     public void teleportPlayerToDetectiveRoom(){
        prisonClosePanel.SetActive(false);
     }

     /// <summary>
     /// Removes one random non-killer prisoner and gives the clock a two-element array holding the
     /// victim's full name and cell code.
     /// </summary>
     public void killPrisoner(){
        bool victimFound=false;
        GameObject victim=null;
        
        GameObject[] prisoners = GameObject.FindGameObjectsWithTag("prisoner");
        
        // With only one prisoner left, nothing is removed.
        if (prisoners.Length == 1){
            return;
        }
        // Draws again until the pick's controller does not report the killer. Every other prisoner
        // is equally likely to be chosen.
        while (!victimFound){
            int rnd=Random.Range(0, prisoners.Length);
            victim=prisoners[rnd];
            if (!victim.GetComponent<PrisonerController>().isKiller()){
                victimFound=true;
            }
        }

        String[] victimCellTab= new String[2];
        // Name and cell are read before Destroy, while the object and its record can still be
        // reached. The record stays in the name map.
        String victimName=prisonersMap_objectName_Prisoner[victim.name].getImie()+" "+prisonersMap_objectName_Prisoner[victim.name].getNazwisko();
        // Takes the third underscore segment and cuts it at the first '('; a clone named
        // prisoner_cell_X(Clone) gives X.
        String victimCell=victim.name.Split(new[] {'_'})[2].Split(new[] {'('})[0];
        
        victimCellTab[0]=victimName;
        victimCellTab[1]=victimCell;

        clock.GetComponent<ClockController>().setVictimCellTab(victimCellTab);
        
        // Destroy takes effect only at the end of the frame, so a tag search later in this same
        // frame still returns the victim.
        Destroy(victim);
     }

     /// <summary>
     /// Adds one alibi per prisoner under the current calendar key. A non-killer gets a concrete
     /// alibi with chance 1 in 3, so each of the six is 1 in 18 overall; otherwise it gets the same
     /// fallback line the killer always gets.
     /// </summary>
     public void generateAlibi(){
        foreach(GameObject prisoner in GameObject.FindGameObjectsWithTag("prisoner")){
            // The key is the day and month values joined with no separator. searchForAlibi looks
            // up exactly what the player types, so the typed text must match this join.
            String date=clock.GetComponent<ClockController>().getCalendarDayNumber()+clock.GetComponent<ClockController>().getCalendarMonthNumber();
            String alibi; 
            if (!prisoner.GetComponent<PrisonerController>().isKiller()){
                // Range(0, 3) yields 0, 1 or 2, so only one outcome in three gives a concrete
                // alibi.
                if (Random.Range(0, 3)==1){
                    String[] alibies={"Byłem wtedy na specerniaku.", "Graliśmy w karty z kumplami.", "Byłem w skrzydle szpitalnym.", "Rozmawiałem z dyrektorem.", "Pucowałem prysznice.", "Sprzątałem kuchnię."};
                    alibi=alibies[Random.Range(0, 6)];                 
                } else {
                    alibi="Niestety nie pamiętam co wtedy robiłem...";
                }           
                prisoner.GetComponent<PrisonerController>().addAlibi(date, alibi);
            } else {
                alibi="Niestety nie pamiętam co wtedy robiłem...";
                prisoner.GetComponent<PrisonerController>().addAlibi(date, alibi);
            }           
            
        }
     }

     /// <summary>
     /// Sets a hint on every non-killer. Range(0, 13) == 1 happens one time in 13; then one of five
     /// clues about the killer's floor, wing, unit, eye colour or hair colour is picked evenly.
     /// Otherwise the hint is a fixed fallback line. The killer's hint is left unchanged.
     /// </summary>
     public void generatePodpowiedz(){
        foreach(GameObject prisoner in GameObject.FindGameObjectsWithTag("prisoner")){

            if (!prisoner.GetComponent<PrisonerController>().isKiller()){

                String podpowiedz="";

                if (Random.Range(0, 13)==1){

                    String[] podpowiedzi=new String[5];
                    // These clues read the fields CustomizePrisoners filled, so a killer must have
                    // been picked before this runs.
                    podpowiedzi[0]="Widziałem jak udziekał na "+zabojcaPietro+" piętro!";
                    podpowiedzi[1]="Słyszałem, że morderca kręci się gdzieś w skrzydle "+zabojcaSkrzydlo+".";
                    podpowiedzi[2]="Krążą pogłoski, że morderca podobno jest z oddziału "+zabojcaOddzial+".";
                    podpowiedzi[3]="Widziałem jak ucieka! Zapamietałem, wielkie "+mordercaPrisoner.getOczyKolor()+" oczy!";
                    // Bald and half-bald killers both carry the bald word, so both get this clue
                    // instead of a hair colour.
                    if (mordercaPrisoner.getWlosyKolor().Contains("łysy")){
                        podpowiedzi[4]="Widziałem jak ucieka! W tym świele widziałem tylko, że jest łysy!";
                    } else {
                        podpowiedzi[4]="Widziałem jak ucieka! W tym świele widziałem tylko jego "+mordercaPrisoner.getWlosyKolor()+" włosy!";
                    }

                    podpowiedz = podpowiedzi[Random.Range(0, 5)]; 
                } else {
                    podpowiedz="Niestety nic nie widziałem.";
                }
                prisoner.GetComponent<PrisonerController>().setPodpowiedz(podpowiedz);
            }           
        }
     }

     //panel wiezniow
     public void enablePrisonerPanel(String prisonerName){
        // Remembers the opened prisoner for the alibi and hint panels, then writes the full name
        // into child 0 and the profession into child 1. The name must be a key of the record map,
        // or the lookup throws.
        currentPrisonerName=prisonerName;
        prisonerPanel.transform.GetChild(0).GetComponent<Text>().text=prisonersMap_objectName_Prisoner[prisonerName].getImie()+" "+prisonersMap_objectName_Prisoner[prisonerName].getNazwisko();
        prisonerPanel.transform.GetChild(1).GetComponent<Text>().text=prisonersMap_objectName_Prisoner[prisonerName].getZawod();
        prisonerPanel.SetActive(true);
     }

     public void disablePrisonerPanel(){
        prisonerPanel.SetActive(false);
     }

     public void enableAlibiPanel(){
        // Clears the first child's text before the panel is shown.
        alibiPanel.transform.GetChild(0).GetComponent<Text>().text="";
        alibiPanel.SetActive(true);
     }

     public void disableAlibiPanel(){
        alibiPanel.SetActive(false);
     }

     public void searchForAlibi(){
        // The typed text is used as the lookup key and must equal the day-plus-month key written
        // by generateAlibi. PrisonerController decides what getAlibi returns for an unknown key.
        String date=alibiPanel.transform.Find("InputField").GetComponent<InputField>().text;
        // The prisoner is found again by object name, so it must still exist in the scene.
        String alibi=GameObject.Find(currentPrisonerName).GetComponent<PrisonerController>().getAlibi(date);

        alibiPanel.transform.Find("AlibiText").GetComponent<Text>().text=alibi;
     }

     public void enableKillerPanel(){
        // Shows the hint that generatePodpowiedz stored on this prisoner's controller.
        killerPanel.transform.GetChild(0).GetComponent<Text>().text=GameObject.Find(currentPrisonerName).GetComponent<PrisonerController>().getPodpowiedz();
        killerPanel.SetActive(true);
     }

     public void disableKillerPanel(){
        killerPanel.SetActive(false);
     }

     //SCROLLVIEW
     public Dictionary<String, Prisoner> getPrisonersMap_objectName_Prisoner(){
        // Returns the live dictionary. CustomizePrisoners replaces it each round, so a caller
        // holding an older reference keeps the previous round's records.
        return prisonersMap_objectName_Prisoner;
     }
     public String getPrisonerInfoToScrollView(GameObject prisoner){
        // Formats the full name followed by the cell code in parentheses; a clone named
        // prisoner_cell_X(Clone) gives the name then (X).
        String prisonerName=prisonersMap_objectName_Prisoner[prisoner.name].getImie()+" "+prisonersMap_objectName_Prisoner[prisoner.name].getNazwisko();
        String prisonerCell=prisoner.name.Split(new[] {'_'})[2].Split(new[] {'('})[0];
        return prisonerName+ " ("+prisonerCell+")";
     }
     public String getPrisonerInfoToPrisonerAvatar(GameObject prisoner){
        // Joins first name, last name, profession and cell code with underscores. No table entry
        // contains an underscore, so splitting the result on '_' gives exactly four parts as long
        // as the cell code has none either.
        return prisonersMap_objectName_Prisoner[prisoner.name].getImie()+"_"+prisonersMap_objectName_Prisoner[prisoner.name].getNazwisko()+"_"+prisonersMap_objectName_Prisoner[prisoner.name].getZawod()+"_"+prisoner.name.Split(new[] {'_'})[2].Split(new[] {'('})[0];
     }

     public String getPrisonerImie(GameObject prisoner){
        return prisonersMap_objectName_Prisoner[prisoner.name].getImie();
     }

     public String getPrisonerNazwisko(GameObject prisoner){
        return prisonersMap_objectName_Prisoner[prisoner.name].getNazwisko();
     }

     public String getPrisonerZawod(GameObject prisoner){
        return prisonersMap_objectName_Prisoner[prisoner.name].getZawod();
     }

     public String getPrisonerName(GameObject prisoner){
        return prisonersMap_objectName_Prisoner[prisoner.name].getImie()+" "+prisonersMap_objectName_Prisoner[prisoner.name].getNazwisko();
     }

     public String getPrisonerCela(GameObject prisoner){
        // Same cell-code extraction as killPrisoner and getPrisonerInfoToScrollView.
        return prisoner.name.Split(new[] {'_'})[2].Split(new[] {'('})[0];
     }

     public void showPrisonerAvatar(){
     }

     /********************************************************************
    MENU PANELS METHODS
     ********************************************************************/

        //Method for "Rozpocznij nową gre"
        public void onClickNewGameButton(){
            // Only shows the new-game info panel; the round itself starts from
            // onClickRozpocznijButton.
            newGameInfo.SetActive(true);
        }

        //method for "Zakoncz gre"
        public void onQuitGameButton() {
            // Application.Quit has no effect inside the Unity editor.
            Application.Quit();
        }

        //methods for "Zasady gry"
        public void onClickRulesPanelButton() {
            rulesPanel.SetActive(true);
        }

         //methods for "O grze"
        public void onClickCreditsPanelButton() {
            creditsPanel.SetActive(true);
        }

         //methods for "Tablica wyników"
        public void onClickScoreBoardPanelButton() {
            scoreBoardPanel.SetActive(true);
            // readString runs each time the panel opens, so the board is reloaded on every visit.
            scoreBoardPanel.GetComponent<ScoreBoardController>().readString();
        }
        
        //method fro "Wstecz"
        public void onClickWsteczButton() {
            // Closes every menu sub-panel at once, whichever one is open.
            newGameInfo.SetActive(false);
            rulesPanel.SetActive(false);
            creditsPanel.SetActive(false);
            scoreBoardPanel.SetActive(false);
        }

        //method for "rozpocznij"
        public void onClickRozpocznijButton() {
            RestartGame();
        }

        //method for "Zakoncz gre"
        public void onClickZakonczGreButton(){
            GameObject pseudonim = gameWinPanel.transform.Find("Pseudonim").gameObject;
            // An empty nickname blocks the save and leaves the win panel open. Otherwise the
            // nickname and the clock's game time are written to the score board and the menu
            // returns.
            if (pseudonim.GetComponent<InputField>().text!=null && pseudonim.GetComponent<InputField>().text!=""){
                scoreBoardPanel.GetComponent<ScoreBoardController>().writeString(pseudonim.GetComponent<InputField>().text, clock.GetComponent<ClockController>().getGameTimeToScoreBoard());
                gameWinPanel.SetActive(false);
                menu.SetActive(true);
            }
        }

        //method for "Zakoncz gre"
        public void onClickZakonczGreOnLoseButton(){
            // No score is written for a lost game.
            gameLosePanel.SetActive(false);
            menu.SetActive(true);
        }

    /********************************************************************
    MAMEU PANELS METHODS
     ********************************************************************/

        //Method for pause button
        public void onClickPauseButton(){
            // The check on the panel's state makes a second press while paused do nothing.
            if (!gamePausePanel.activeSelf){
                player.GetComponent<PlayerMovement>().stopPlayerMovement();
                clock.GetComponent<ClockController>().clockStop();
                gamePausePanel.SetActive(true);
            }      
        }

        //method for "Wyjdz do menu"
        public void onClickExitToMenuButton(){
            quitConfirmationPanel.SetActive(true);
        }

        //method for "Tak"
        public void onClickYesButton(){
            // Returns to the menu without restarting movement or the clock, so both stay stopped
            // until RestartGame runs again.
            quitConfirmationPanel.SetActive(false);
            gamePausePanel.SetActive(false);
            menu.SetActive(true);
        }

        //method for "Nie"
        public void onClickNoButton(){
            quitConfirmationPanel.SetActive(false);
        }

        //method for "Kotnynuj"
        public void onClickKontynuujButton(){
            // Undoes the three steps of onClickPauseButton.
            player.GetComponent<PlayerMovement>().startPlayerMovement();
            clock.GetComponent<ClockController>().clockStart();
            gamePausePanel.SetActive(false);
        }

    /********************************************************************
        LIFT METHODS
     ********************************************************************/
     private int currentLiftFloor;
     /// <summary>
     /// The floor and lift object for the current ride, set through setCurrentLiftFloor and
     /// setCurrentLift. zmianaPietra needs both set before it runs.
     /// </summary>
     private GameObject currentLift;

     public void setCurrentLiftFloor(int nrPietra){
        currentLiftFloor=nrPietra;
     }

     public void setCurrentLift(GameObject lift){
        currentLift=lift;
     }
        
    /// <summary>
    /// Signed x shift for the pending ride, 100 units per floor. It is kept in a field because
    /// Invoke cannot pass arguments to teleportPlayer.
    /// </summary>
    private float liftOffset;
    //metoda do Invoke()
    private int docelowePietro;
    /// <summary>
    /// Starts a ride. It stops the player, computes the shift, pushes the player and the lift to z
    /// 10, hides the lift panel, and three seconds later teleportPlayer finishes the move.
    /// </summary>
    public void zmianaPietra(int docelowe){
        docelowePietro=docelowe;
        player.GetComponent<PlayerMovement>().stopPlayerMovement();
        // After the sign is applied this equals (target minus current) times 100: floor 2 to 5
        // gives 300, floor 5 to 2 gives -300, and the same floor gives 0.
        liftOffset=Mathf.Abs(docelowe-currentLiftFloor)*100;
        if (docelowe<currentLiftFloor){
            liftOffset*=-1;
        }

        // During the wait, both the lift and the player sit at z 10 instead of the z 0 plane where
        // prisoners are spawned.
        currentLift.transform.position=new Vector3(currentLift.transform.position.x, currentLift.transform.position.y, 10);
        player.transform.position=new Vector3(player.transform.position.x, player.transform.position.y, 10);

        liftPanel.SetActive(false);
        // Invoke takes the method name as a string, so renaming teleportPlayer breaks this call
        // without a compile error.
        Invoke("teleportPlayer", 3f);
    }

    private void teleportPlayer(){
        // Shifts the player by the offset and brings it back to z 0. The lift returns to z 0 at
        // its old x and y.
        player.transform.position=new Vector3(player.transform.position.x+liftOffset, player.transform.position.y, 0);
        currentLift.transform.position=new Vector3(currentLift.transform.position.x, currentLift.transform.position.y, 0);
        // Updated only after the ride, so currentLiftFloor still holds the start floor during the
        // three-second wait.
        currentLiftFloor=docelowePietro;
        player.GetComponent<PlayerMovement>().startPlayerMovement();
    }

    /// <summary>
    /// Fixed-floor wrappers that call zmianaPietra with floors 0 to 9.
    /// </summary>
    public void onClick0WindaButton(){
        zmianaPietra(0);
    }
     public void onClick1WindaButton(){
        zmianaPietra(1);
    }
     public void onClick2WindaButton(){
        zmianaPietra(2);
    }
     public void onClick3WindaButton(){
        zmianaPietra(3);
    }
     public void onClick4WindaButton(){
        zmianaPietra(4);
    }
     public void onClick5WindaButton(){
        zmianaPietra(5);
    }
     public void onClick6WindaButton(){
        zmianaPietra(6);
    }
     public void onClick7WindaButton(){
        zmianaPietra(7);
    }
     public void onClick8WindaButton(){
        zmianaPietra(8);
    }
     public void onClick9WindaButton(){
        zmianaPietra(9);
    }

    /// <summary>
    /// Plain record of one prisoner's generated traits and flags. It holds no Unity references,
    /// only the clone's object name, and as a dictionary key it compares by reference.
    /// </summary>
    public class Prisoner
    {
        /// <summary>
        /// The clone's object name; it links the record back to the scene object and is the source
        /// of the cell code.
        /// </summary>
        private string gameObjectName;
        private string imie;
        private string nazwisko;
        private string zawod;
        /// <summary>
        /// wlosy and broda hold full sprite names. The colour fields below hold the words returned
        /// by getSpriteColor, which may be empty.
        /// </summary>
        private string wlosy;
        private string broda;

        private string wlosyKolor;
        private string brodaKolor;
        private string oczyKolor;
        private string skoraKolor;
        /// <summary>
        /// One of no, left, right or both, as set by CustomizePrisoners.
        /// </summary>
        private string podbiteOkoKtore;

        private bool zyje; 
        /// <summary>
        /// Mirrors setKiller on the PrisonerController, but killPrisoner, generateAlibi and
        /// generatePodpowiedz read the controller's flag, not this one.
        /// </summary>
        private bool zabojca;   

        /// <summary>
        /// A new prisoner starts alive and not the killer; only CustomizePrisoners sets the killer
        /// flag.
        /// </summary>
        public Prisoner(){
            zabojca=false;
            zyje=true;
        }

        public string getGameObjectName()
        {
            return gameObjectName;
        }

        public void setGameObjectName(string gameObjectName)
        {
            this.gameObjectName = gameObjectName;
        }

        public string getImie()
        {
            return imie;
        }

        public void setImie(string imie)
        {
            this.imie = imie;
        }

        public string getNazwisko()
        {
            return nazwisko;
        }

        public void setNazwisko(string nazwisko)
        {
            this.nazwisko = nazwisko;
        }

        public string getZawod()
        {
            return zawod;
        }

        public void setZawod(string zawod)
        {
            this.zawod = zawod;
        }

        public string getWlosy()
        {
            return wlosy;
        }

        public void setWlosy(string wlosy)
        {
            this.wlosy = wlosy;
        }

        public string getWlosyKolor()
        {
            return wlosyKolor;
        }

        public void setWlosyKolor(string wlosyKolor)
        {
            this.wlosyKolor = wlosyKolor;
        }

        public string getBroda()
        {
            return broda;
        }

        public void setBroda(string broda)
        {
            this.broda = broda;
        }

        public string getBrodaKolor()
        {
            return brodaKolor;
        }

        public void setBrodaKolor(string brodaKolor)
        {
            this.brodaKolor = brodaKolor;
        }

        public string getOczyKolor()
        {
            return oczyKolor;
        }

        public void setOczyKolor(string oczyKolor)
        {
            this.oczyKolor = oczyKolor;
        }

        public string getSkoraKolor()
        {
            return skoraKolor;
        }

        public void setSkoraKolor(string skoraKolor)
        {
            this.skoraKolor = skoraKolor;
        }

        public string getPodbiteOkoKtore()
        {
            return podbiteOkoKtore;
        }

        public void setPodbiteOkoKtore(string podbiteOkoKtore)
        {
            this.podbiteOkoKtore = podbiteOkoKtore;
        }

        public bool isZyje()
        {
            return zyje;
        }

        public void setZyje(bool zyje)
        {
            this.zyje = zyje;
        }

        public bool isZabojca()
        {
            return zabojca;
        }

        public void setZabojca(bool zabojca)
        {
            this.zabojca = zabojca;
        }
    }
}
