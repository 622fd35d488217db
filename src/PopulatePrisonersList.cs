/*
 * Fills a scroll view with one button per object tagged prisoner, labelled through GameController.
 * searchButtonClick turns each empty form field into null and passes the three filters to the
 * private populate overload. That overload clears the current buttons. It then rebuilds the full
 * list when all filters are null, or adds only the prisoners that match every given filter.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

// Tworzy liste całkowitej ilości więźniów na modelu scroll view. Po zatwierdzeniu przycisku "szukaj" pobierane są parametry do filtrowania z formularza oraz tworzona jest nowa lista więźniów spełniających warunki.
public class PopulatePrisonersList : MonoBehaviour
{
    public GameObject gameManager;
    public GameObject prefab;
    public GameObject nazwaSearch;
    public GameObject zawodSearch;
    public GameObject celaSearch;
    public int count = 0;

    /// <summary>
    /// Adds buttons without removing old ones, so calling this alone twice lists each prisoner
    /// twice; the filtered overload clears first.
    /// </summary>
    public void populate()
    {
        GameObject[] PrisonerList = GameObject.FindGameObjectsWithTag("prisoner");
        foreach (GameObject prisoner in PrisonerList)
        {
            GameObject newObj = Instantiate(prefab, transform);
            newObj.GetComponent<Button>().GetComponentInChildren<Text>().text = gameManager.GetComponent<GameController>().getPrisonerInfoToScrollView(prisoner);
            newObj.name = "B" + prisoner.name;
        }
    }

    public void searchButtonClick()
    {
        string nazwaFilter = null;
        string zawodFilter = null;
        string celaFilter = null;
        if (nazwaSearch.GetComponent<InputField>().text != "")
        {
            nazwaFilter = nazwaSearch.GetComponent<InputField>().text;
        }
        if (zawodSearch.GetComponent<InputField>().text != "")
        {
            zawodFilter = zawodSearch.GetComponent<InputField>().text;
        }
        if (celaSearch.GetComponent<InputField>().text != "")
        {
            celaFilter = celaSearch.GetComponent<InputField>().text;
        }
        populate(nazwaFilter, zawodFilter, celaFilter);
        return;
    }

    private void populate(string nazwaFilter, string zawodFilter, string celaFilter)
    {
        // Both lists are gathered before any button is created, so the loop destroys only the old
        // buttons and never the new ones made below.
        GameObject[] scrollViewList = GameObject.FindGameObjectsWithTag("scrollViewButton");
        GameObject[] PrisonerList = GameObject.FindGameObjectsWithTag("prisoner");
        foreach (GameObject button in scrollViewList)
        {
            Destroy(button);
        }
        if(nazwaFilter == null && zawodFilter == null && celaFilter == null){
            populate();
            return;
        }
        foreach (GameObject prisoner in PrisonerList)
        {
            // Each filter is a case-sensitive substring test on one field, and a null filter
            // passes everything. For example, nazwaFilter "ski" with the other two null keeps
            // every prisoner whose name contains "ski", whatever the cell or zawod.
            if ((nazwaFilter != null && gameManager.GetComponent<GameController>().getPrisonerName(prisoner).Contains(nazwaFilter)) || nazwaFilter == null)
            {
                if ((celaFilter != null && gameManager.GetComponent<GameController>().getPrisonerCela(prisoner).Contains(celaFilter)) || celaFilter == null)
                {
                    if ((zawodFilter != null && gameManager.GetComponent<GameController>().getPrisonerZawod(prisoner).Contains(zawodFilter))  || zawodFilter == null)
                    {
                        GameObject newObj = Instantiate(prefab, transform);
                        newObj.GetComponent<Button>().GetComponentInChildren<Text>().text = gameManager.GetComponent<GameController>().getPrisonerInfoToScrollView(prisoner);
                        newObj.name = "B" + prisoner.name;
                    }
                }
            }
        }
    }


}
