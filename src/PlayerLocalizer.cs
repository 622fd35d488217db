/*
 * Shows a location label when the player enters a trigger whose name matches a cell or one of
 * three rooms, and hides it later. showPanel resets the frame counter time. Update hides the panel
 * once more than 100 frames have passed and the last entered trigger, kept in collName, is not a
 * recognised location.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerLocalizer : MonoBehaviour
{
    public GameObject lPanel;
    private string textPrev;
    public int time;
    private string collName = "";

    void Awake()
    {
        lPanel.SetActive(false);
        textPrev = "";
    }

    // Update is called once per frame
    void Update()
    {
        // Counted in frames, not seconds, so the 100-frame delay lasts longer at low frame rates.
        time++;
        // Before any trigger, collName is empty, which is no recognised location.
        if(time>100 && !collWithOk()){
            if(lPanel.activeSelf){
                lPanel.SetActive(false);
            }
        }
        
        // Wrapping to 101 keeps time above the 100-frame threshold, so hiding stays armed, and
        // stops the counter from growing without bound.
        if(time>1000){
            time = 101;
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        string name = col.gameObject.name;
        collName = col.gameObject.name;
        // && binds tighter than || in collWithOk too, so both places accept the same names; for
        // example P12345 (six characters) shows "Cela: P12345".
        if (name.StartsWith("P") && name.Length == 6)
        {
            showPanel("Cela: " + name);
        }
        else if (name.Contains("DetectiveRoom"))
        {
            showPanel("Pokój detektywa");
        }
        else if (name.Contains("PokójDyrektora"))
        {
            showPanel("Biuro dyrektora");
        }
        else if (name.Contains("BiuroProkuratora"))
        {
            showPanel("Biuro prokuratora");
        }
    }
    private void showPanel(string text){
            time = 0;
            textPrev = text;
            lPanel.transform.GetChild(0).GetComponent<Text>().text = text;
            lPanel.SetActive(true);
    }
    private bool collWithOk(){
        if (collName.StartsWith("P") && collName.Length == 6 || collName.Contains("DetectiveRoom") || collName.Contains("PokójDyrektora") || collName.Contains("BiuroProkuratora"))
        {
            return true;
        }

        return false;
    }
}
