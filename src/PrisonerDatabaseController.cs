using UnityEngine;
using UnityEngine.UI;

// Całkowita kontrola nad zachowaniem popupu podczas interakcji z "PrisonerDatabase" (komputer). Po zamknięciu panelu przeszukiwane są wszystkie obecności obiektów tag'owanych jako "scrollViewButton" i usuwane, jest to aby na następnym otwarciu nie pojawiły się po skrajnej prawej.
// W tym skrypcie występuje również blokada ruchu gracza (PlayerMovement.cs).
public class PrisonerDatabaseController : MonoBehaviour
{
    public GameObject computerPanel;
    public GameObject content;
    public GameObject player;

    
    // Start is called before the first frame update
    void Start()
    {
        computerPanel.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // zablokowanie na poruszanie sie podczas uzywania komputera.
            computerPanel.SetActive(true);
            // Only entering locks movement, and leaving does not unlock it; closeComputerPanel is
            // the only place here that re-enables it.
            player.GetComponent<PlayerMovement>().stopPlayerMovement();
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            computerPanel.SetActive(false);
        }
    }

    public void closeComputerPanel(){
        // Leftover result buttons are destroyed and the filter fields cleared, so the next opening
        // starts with an empty list and blank filters.
        GameObject[] scrollViewList = GameObject.FindGameObjectsWithTag("scrollViewButton");
        GameObject[] inputFields = GameObject.FindGameObjectsWithTag("computerFilter");
        foreach (GameObject button in scrollViewList)
        {
            Destroy(button);
        }
        foreach (GameObject filter in inputFields)
        {
            filter.GetComponent<InputField>().text = "";
        }
        player.GetComponent<PlayerMovement>().startPlayerMovement();
        computerPanel.SetActive(false);
    }
}
