/*
 * Shows the panel while a Player-tagged collider is inside this object's 2D trigger, and hides it
 * at start and when that collider leaves.
 */
using UnityEngine;

public class BoardPanelController : MonoBehaviour
{
    public GameObject boardPanel;  

    void Start()
    {
        boardPanel.SetActive(false);  
    }

    private void OnTriggerEnter2D(Collider2D col)
    {   
        if (col.gameObject.tag == "Player")
        {
            boardPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Any Player-tagged collider leaving hides the panel, even if another Player-tagged collider
    /// is still inside.
    /// </summary>
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            boardPanel.SetActive(false);
        }
    }
}
