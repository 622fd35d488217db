/*
 * Keeps a best-ten scoreboard in a text file and shows it in two text panels. writeString parses
 * the stored records, inserts the new score in ascending order of total minutes, keeps at most ten
 * and rewrites the file; readString parses the same file and lists names and times line by line.
 * Both go through getScoresList, so the '?' and '_' format written by getScoreBoardRecord is the
 * contract between them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;

public class ScoreBoardController : MonoBehaviour
{
    private static string path = "Assets/Resources/scoreBoard.txt";
    public GameObject scoresNames;
    public GameObject scoresTime;

    public void writeString(String pseudonim, String gameTimeString)
    {
        // '_' and '?' separate the stored fields and records, so they become spaces in the name.
        Score currentScore = new Score(pseudonim.Replace('_', ' ').Replace('?', ' '), gameTimeString, this.countSumaMinut(gameTimeString));
        // On the first run the folder and the file are created empty.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        StreamReader reader = new StreamReader(new FileStream(path, FileMode.OpenOrCreate));
        string txt = reader.ReadToEnd();
        reader.Close();
        List<Score> scoresList = this.getScoresList(txt);
        List<Score> returnScoreList = new List<Score>();
        // With no stored records the new score is the whole board.
        if (scoresList.Count != 0)
        {
            foreach (var score in scoresList)
            {
                // The new score goes in before the first stored score with strictly more minutes,
                // so on a tie it lands after existing entries; e.g. stored 30 and 90 with new 60
                // gives 30, 60, 90.
                if (currentScore.getSumaMinut().CompareTo(score.getSumaMinut()) < 0 && !returnScoreList.Contains(currentScore) && returnScoreList.Count < 10)
                {
                    returnScoreList.Add(currentScore);
                }
                if (returnScoreList.Count < 10)
                {
                    returnScoreList.Add(score);
                }
            }
            // If no stored score was longer, the new score goes last, but only when fewer than ten
            // entries were kept.
            if (returnScoreList.Count < 10 && !returnScoreList.Contains(currentScore))
            {
                returnScoreList.Add(currentScore);
            }
        }
        else
        {
            returnScoreList.Add(currentScore);
        }
        string txtToSave = "";
        foreach (var score in returnScoreList)
        {
            // Records are joined with '?' and fields with '_'.
            if (txtToSave != "")
            {
                txtToSave += "?";
            }
            txtToSave += score.getScoreBoardRecord();
        }
        // The file is overwritten with the trimmed list, so anything past the tenth entry is
        // dropped.
        File.WriteAllText(path, txtToSave);
    }

    public void readString()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        StreamReader reader = new StreamReader(new FileStream(path, FileMode.OpenOrCreate));
        string txt = reader.ReadToEnd();
        reader.Close();
        List<Score> scoresList = this.getScoresList(txt);
        string names = "";
        string times = "";
        // Lines follow file order, which writeString keeps sorted from fewest minutes up.
        foreach (var current in scoresList)
        {
            if (names != "")
            {
                names += Environment.NewLine;
                times += Environment.NewLine;
            }

            names += current.getNazwaGracza();
            times += current.getCzasGryString();
        }

        this.scoresNames.GetComponent<TextMeshProUGUI>().text = names;
        this.scoresTime.GetComponent<TextMeshProUGUI>().text = times;
    }

    private List<Score> getScoresList(string txt)
    {
        List<Score> scoresReturn = new List<Score>();
        // An empty file yields an empty list; each record must have name, time text and minutes,
        // or indexing or Int32.Parse throws.
        foreach (var scoreStr in txt.Split('?'))
        {
            if (scoreStr != "")
            {
                string[] temp = scoreStr.Split('_');
                scoresReturn.Add(new Score(temp[0], temp[1], Int32.Parse(temp[2])));
            }
        }
        return scoresReturn;
    }

    private Int32 countSumaMinut(String gameTimeString)
    {
        // Expects "<days>D<hours>H<minutes>"; e.g. "1D2H3" gives 1440 + 120 + 3 = 1563 minutes.
        Int32 days = Int32.Parse(gameTimeString.Split('D')[0])*24*60;
        Int32 hours = Int32.Parse(gameTimeString.Split('D')[1].Split('H')[0])*60;
        Int32 minutes = Int32.Parse(gameTimeString.Split('D')[1].Split('H')[1]);

        return days + hours + minutes;
    }
    
    private class Score
    {
        private string nazwaGracza;
        private string czasGry;
        private Int32 sumaMinut;

        public Score(string nazwaGracza, string czasGry, int sumaMinut)
        {
            this.nazwaGracza = nazwaGracza;
            this.czasGry = czasGry;
            this.sumaMinut = sumaMinut;
        }
    
        public String getNazwaGracza()
        {
            return nazwaGracza;
        }
        public String getCzasGry()
        {
            return czasGry;
        }

        public Int32 getSumaMinut()
        {
            return sumaMinut;
        }

        public String getCzasGryString()
        {
            // Turns "1D2H3" into "1d 2h 3m" for display.
            return czasGry.Split('D')[0] + "d " +
                   czasGry.Split('D')[1].Split('H')[0] + "h " +
                   czasGry.Split('D')[1].Split('H')[1] + "m";
        }

        public String getScoreBoardRecord()
        {
            return nazwaGracza + '_' + czasGry + '_' + sumaMinut.ToString();
        }
    }
}
