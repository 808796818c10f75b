/*
 * Each frame, writes the score and a minutes-and-seconds timer to UI text from GameMaster.score
 * and GameMaster.secondCount, rolling seconds over into the static minuteCount. ScoreTextReset
 * clears both timer values.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreKeeper : MonoBehaviour
{
    GameMaster gameMaster;
    Text myText;
    public Text secondText;
    public Text minuteText;
    public static int minuteCount; 

    // Start is called before the first frame update
    void Start()
    {
        myText = GetComponent<Text>();
        GameMaster.score = 0; 
    }



    // Update is called once per frame
    void Update()
    {
        // The score is padded to four digits: 7 becomes "0007", 42 becomes "0042", and 1234 stays
        // "1234".
        myText.text = "Points: " + ExtraZerosScore() + GameMaster.score.ToString();
        UpdateTimerUI();
    }

    public void UpdateTimerUI(){
        secondText.text = ExtraZero() + ((int)GameMaster.secondCount).ToString(); 
        minuteText.text = minuteCount.ToString();

        // When secondCount reaches 60, it is zeroed and minuteCount rises by one; any fraction
        // past 60 is dropped.
        if(GameMaster.secondCount >= 60){
            minuteCount++;
            GameMaster.secondCount = 0; 
        }
    }

    //this is for the timer
     string ExtraZero(){
        if(GameMaster.secondCount < 10){ 
            return "0"; 
        }

        // Concatenating null in C# adds an empty string, so seconds of 10 or more get no padding.
        return null; 
    }

    string ExtraZerosScore(){ 
        if(GameMaster.score < 10){ 
            return "000"; 
        }
        if(GameMaster.score >= 10 && GameMaster.score < 100){ 
            return "00"; 
        }
        if(GameMaster.score >= 100 && GameMaster.score < 1000){ 
            return "0"; 
        }
        return null;
    }

    public static void ScoreTextReset(){ 
        minuteCount = 0;
        GameMaster.secondCount = 0;
    }




}
