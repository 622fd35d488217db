/*
 * Holds per-prisoner data set from outside: a one-way killer flag, an alibi text per date string
 * and a podpowiedz string. When an object tagged Player enters its trigger, it asks the
 * GameController on the object named GameManager to show this prisoner's panel; on exit it closes
 * the prisoner, alibi and killer panels.
 */
using System.Collections.Generic;
using UnityEngine;

// Nadaje jeden atrybut na swojej lokalizacji dla więźnia - flaga czy to morderca czy też nie. Wyświetla również informację na swój temat na planszy view prisoners.
public class PrisonerController : MonoBehaviour
{
    GameObject gameManager;
    bool killer;
    Dictionary<string, string> alibiMap;
    string podpowiedz;

    void Awake()
    {
        alibiMap = new Dictionary<string, string>();
        // Looked up by name once here, so an object called GameManager must exist when this
        // prisoner wakes.
        gameManager = GameObject.Find("GameManager");
        killer = false;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            gameManager.GetComponent<GameController>().enablePrisonerPanel(this.name);
        }
    }
    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            gameManager.GetComponent<GameController>().disablePrisonerPanel();
            gameManager.GetComponent<GameController>().disableAlibiPanel();
            gameManager.GetComponent<GameController>().disableKillerPanel();
        }
    }

    // getters and setters

    public bool isKiller(){
        return killer;
    }
    public void setKiller(){
        killer = true;
    }
    public void addAlibi(string date, string text){
        // Dictionary.Add throws if the same date is added twice.
        alibiMap.Add(date, text);
    }
    public string getAlibi(string date){
        if(!alibiMap.ContainsKey(date)){
            return "";
        }
        return alibiMap[date];
    }
    public void setPodpowiedz(string text){
        podpowiedz = text;
    }
    public string getPodpowiedz(){
        return podpowiedz;
    }


}
