/*
 * Shows a chosen prisoner in the avatar panel and info card when a button is clicked. Start
 * registers the click handler and finds the avatar, card and game manager by name, so it must run
 * before any click. The click finds the prisoner whose name is the part of the button's name after
 * its first 'B', copies seven sprite layers into the panel's images, and fills the card from a
 * '_'-separated string returned by GameController.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class showPrisonerAvatarButtonController : MonoBehaviour
{
    private GameObject prisonerAvatar;
    private GameObject prisonerCard;
    private GameObject gameManager;
    
    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(onClick);
        this.prisonerAvatar = GameObject.Find("prisonerAvatar");
        this.prisonerCard = GameObject.Find("PrisonerCard");
        this.gameManager = GameObject.Find("GameManager");
    }

    void onClick()
    {
        // Split('B')[1] is only the text between the first and second 'B', so a prisoner name
        // containing 'B' would be cut short.
        GameObject currentPrisoner = GameObject.Find(this.name.Split('B')[1]);
        
        // Each layer copies a world SpriteRenderer's sprite onto the matching UI Image of the same
        // child name.
        this.prisonerAvatar.transform.Find("body").GetComponent<Image>().sprite = currentPrisoner.transform.Find("body").GetComponent<SpriteRenderer>().sprite;
        this.prisonerAvatar.transform.Find("skin").GetComponent<Image>().sprite = currentPrisoner.transform.Find("skin").GetComponent<SpriteRenderer>().sprite;
        this.prisonerAvatar.transform.Find("beard").GetComponent<Image>().sprite = currentPrisoner.transform.Find("beard").GetComponent<SpriteRenderer>().sprite;
        this.prisonerAvatar.transform.Find("eyes").GetComponent<Image>().sprite = currentPrisoner.transform.Find("eyes").GetComponent<SpriteRenderer>().sprite;
        this.prisonerAvatar.transform.Find("mouth").GetComponent<Image>().sprite = currentPrisoner.transform.Find("mouth").GetComponent<SpriteRenderer>().sprite;
        this.prisonerAvatar.transform.Find("blackEye").GetComponent<Image>().sprite = currentPrisoner.transform.Find("blackEye").GetComponent<SpriteRenderer>().sprite;
        this.prisonerAvatar.transform.Find("hair").GetComponent<Image>().sprite = currentPrisoner.transform.Find("hair").GetComponent<SpriteRenderer>().sprite;
        
        // Colours are reset to white so the copied sprites show untinted.
        this.prisonerAvatar.transform.Find("body").GetComponent<Image>().color = Color.white;
        this.prisonerAvatar.transform.Find("skin").GetComponent<Image>().color = Color.white;
        this.prisonerAvatar.transform.Find("beard").GetComponent<Image>().color = Color.white;
        this.prisonerAvatar.transform.Find("eyes").GetComponent<Image>().color = Color.white;
        this.prisonerAvatar.transform.Find("mouth").GetComponent<Image>().color = Color.white;
        this.prisonerAvatar.transform.Find("blackEye").GetComponent<Image>().color = Color.white;
        this.prisonerAvatar.transform.Find("hair").GetComponent<Image>().color = Color.white;

        // The info string needs at least four '_'-separated fields, filling the four card texts in
        // order.
        string prisonerInfo = this.gameManager.GetComponent<GameController>().getPrisonerInfoToPrisonerAvatar(currentPrisoner);
        this.prisonerCard.transform.Find("imieText").GetComponent<Text>().text = prisonerInfo.Split('_')[0];
        this.prisonerCard.transform.Find("nazwiskoText").GetComponent<Text>().text = prisonerInfo.Split('_')[1];
        this.prisonerCard.transform.Find("zawodText").GetComponent<Text>().text = prisonerInfo.Split('_')[2];
        this.prisonerCard.transform.Find("celaText").GetComponent<Text>().text = prisonerInfo.Split('_')[3];
    }
}
