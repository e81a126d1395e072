/*
 * Runs one race. It counts the race time and freezes the game for the pause, crash and finish
 * screens. At the finish it turns the time into a score, a high score, a medal and a money reward,
 * all kept in PlayerPrefs. The finish path is theFinish or finishAndAtTime, then WaitAndEnd, then
 * Medalie. Every per-map key is built from selectedMap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnitySampleAssets.Cameras;

public class RaceManager : MonoBehaviour {
    public float time;
    public GameObject GoTimeText;
    private Text timeText;
    public GameObject pauseUI;
    public GameObject crashUI;
    public GameObject normalUI;
    private bool truePausefalseCrash;
    public GameObject finsihUI;
    public GameObject GoScore;
    public GameObject GoPlusMinusTime;
    public Color green;
    public Color red;
    public GameObject GoHighScore;
    public GameObject newHighScore;
    public GameObject GoPlusMoneyText;
    public GameObject AutoCamObject;

    //medalie
    public Sprite[] Medalien;
    public GameObject goMedalieActual;
    public GameObject goMedalieBest;
    public float score;
    private float timeBronze;
    private float timeSilber;
    private float timeGold;
    /// <summary>
    /// Medal level set by Medalie: 0 none, 1 bronze, 2 silver, 3 gold; also the index into
    /// Medalien.
    /// </summary>
    private int actualMedalie1Bronze2Silber3Gold;
    private int Money;
    /// <summary>
    /// selectedMap as text for the high-score key, e.g. map 3 gives "HighscoreMap3".
    /// </summary>
    private string actualMap;

    public CollisonDedector2 theCollisionDetector;
    public GameObject WeiterButton;


    /// <summary>
    /// finishIs stops the clock; wasEnd lets theFinish start the end sequence only once.
    /// </summary>
    private bool finishIs;
    private bool wasEnd;
    private float adTimeAfter = 5f;

    // Use this for initialization
    void Start () {
        timeText = GoTimeText.GetComponent<Text>();
        // Time.timeScale is global and carries over between scenes, and pause, crash and finish
        // leave it at 0, so each race restores it.
        Time.timeScale = 1f;
        actualMap = PlayerPrefs.GetInt("selectedMap").ToString();
    }
	
    
    
	// Update is called once per frame
	void Update () {
        if (!finishIs)
        {
            // The clock stops once WaitAndEnd sets finishIs, so the shown time stays fixed.
            time += Time.deltaTime;
            timeText.text = time.ToString("F2");
        }
	}

    public void theFinish()
    {
        // Repeated trigger hits after the first are ignored, so theFinish starts only one
        // WaitAndEnd.
        if (!wasEnd)
        {
            StartCoroutine("WaitAndEnd", 1f);
            wasEnd = true;

            // Destroy on a component removes only that component, not its GameObject.
            Destroy(theCollisionDetector); //so it can continue driving after finish
        }

    }

    public void finishAndAtTime()
    {
        StartCoroutine("WaitAndEnd", 1f);
     
    }
  

    private IEnumerator WaitAndEnd(float waitTime)
    {
        AutoCamObject.GetComponent<AutoCam>().enabled = false;

        // Rounds to hundredths: time 47.236 gives Round(4723.6) = 4724, then 47.24. Because the
        // score and finishIs are set before the wait, the wait adds nothing.
        score = Mathf.Round(time*100f)/100f;
        finishIs = true;

        // timeScale goes to 0 only after this wait, because WaitForSeconds runs on scaled time and
        // would never end once time is frozen.
        yield return new WaitForSeconds(waitTime);
        Time.timeScale = 0f;

        finsihUI.SetActive(true);
        normalUI.SetActive(false);

        // Above map 18 the button leading to the next map is hidden, since next() would raise
        // selectedMap further.
        if (PlayerPrefs.GetInt("selectedMap") >18)
        {
            WeiterButton.SetActive(false);
        }
        
             

        Text textScore = GoScore.GetComponent<Text>();
            textScore.text = "Score : " + score.ToString("F2");


        //highscore 
        Text textHighScore = GoHighScore.GetComponent<Text>();
        Text TextPlusMinusTime = GoPlusMinusTime.GetComponent<Text>();

        // A missing key reads as 0, so a first run fails this test and lands in the else-if.
        // Example: stored 50.00 and score 47.24 shows old 50.00 and -2.76 in green, then saves
        // 47.24.
        if (score < PlayerPrefs.GetFloat("HighscoreMap" + actualMap))
        {
            textHighScore.text = "old HighScore: " +  (PlayerPrefs.GetFloat("HighscoreMap" + actualMap)).ToString("F2");
            newHighScore.SetActive(true);
            TextPlusMinusTime.text =  (score - PlayerPrefs.GetFloat("HighscoreMap" + actualMap)).ToString("F2");
            TextPlusMinusTime.color = green;

            PlayerPrefs.SetFloat("HighscoreMap" + actualMap, score);

        }
        else if (PlayerPrefs.GetFloat("HighscoreMap" + actualMap)<=0f){
            textHighScore.text = "this is your first HighScore ";
            newHighScore.SetActive(true);
            GoPlusMinusTime.SetActive(false);
            PlayerPrefs.SetFloat("HighscoreMap" + actualMap, score);

        }
        else
        {
            // Equal or slower: stored 50.00 and score 52.00 shows +2.00 in red, and the stored
            // value is kept.
            textHighScore.text = "HighScore: " + PlayerPrefs.GetFloat("HighscoreMap" + actualMap).ToString("F2");
            newHighScore.SetActive(false);
            TextPlusMinusTime.text = "+" + (score - PlayerPrefs.GetFloat("HighscoreMap" + actualMap)).ToString("F2");
            TextPlusMinusTime.color = red;
        }


        //medalie

        Medalie();


    }

    void Medalie()
    {

        // Thresholds are seconds, and lower is better. A selectedMap outside 0 to 19 leaves the
        // three fields at their earlier values, which are 0 on the first call.
        switch (PlayerPrefs.GetInt("selectedMap"))
        {
            //map 0  
            case 0:
                timeBronze = 60f;
                timeSilber = 52.5f;
                timeGold = 45.5f;
                break;

            //map 1  
            case 1:
                timeBronze = 53f;
                timeSilber = 44.2f;
                timeGold = 38.5f;
                break;

            //map 2   
            case 2:
                timeBronze = 62.2f;
                timeSilber = 53.6f;
                timeGold = 46.5f;
                break;

            //map 3    
            case 3:
                timeBronze = 54.5f;
                timeSilber = 44.9f;
                timeGold = 36.3f;
                break;

            //map 4    
            case 4:
                timeBronze = 65f;
                timeSilber = 59.2f;
                timeGold = 52.2f;
                break;

            //map 5     
            case 5:
                timeBronze = 50f;
                timeSilber =    45.5f;
                timeGold = 38.1f;
                break;

            //map 6 
            case 6:
                timeBronze = 60f;
                timeSilber = 43.1f;
                timeGold = 34.1f;
                break;

            //map 7   
            case 7:
                timeBronze = 50f;
                timeSilber = 42.5f;
                timeGold = 31.9f;
                break;


            //map 8   
            case 8:
                timeBronze = 72f;
                timeSilber = 65.7f;
                timeGold = 54.5f;
                break;

            //map 9    
            case 9:
                timeBronze = 180f;
                timeSilber = 165.4f;
                timeGold = 156.3f;
                break;


            //map 10    
            case 10:
                timeBronze = 50f;
                timeSilber = 48f;
                timeGold = 33.4f;
                break;

            //map 11    
            case 11:
                timeBronze = 70f;
                timeSilber = 62.4f;
                timeGold = 48.6f;
                break;

            //map 12    
            case 12:
                timeBronze = 54f;
                timeSilber = 48.1f;
                timeGold = 41.1f;
                break;

            //map 13    
            case 13:
                timeBronze = 84f;
                timeSilber =    76.1f;
                timeGold = 71.9f;
                break;

            //map 14    
            case 14:
                timeBronze = 62f;
                timeSilber =    54f;
                timeGold =    45.4f;
                break;

            //map 15    
            case 15:
                timeBronze = 54f;
                timeSilber =    45.8f;
                timeGold = 39.7f;
                break;

            //map 16    
            case 16:
                timeBronze = 72f;
                timeSilber = 62.7f;
                timeGold = 55.8f;
                break;

            //map 17    
            case 17:
                timeBronze = 56f;
                timeSilber = 49f;
                timeGold = 37.5f;
                break;

            //map 18    
            case 18:
                timeBronze = 46f;
                timeSilber =    38.9f;
                timeGold = 31.2f;
                break;



            //map 19    
            case 19:
                timeBronze = 190f;
                timeSilber =    174.6f;
                timeGold = 166.1f;
                break;
        }


        // Slower than bronze gives medal 0 and skips the medal reward.
        if (score > timeBronze)
        {
            actualMedalie1Bronze2Silber3Gold= 0;
        }
        else if (score <= timeBronze)
        {
            // Map 0 example (60 / 52.5 / 45.5): score 50 is not above 52.5 but is above 45.5, so
            // the medal is 2.
            if (score > timeSilber)
            {
                actualMedalie1Bronze2Silber3Gold = 1;
            }
            else if (score<=timeSilber && score>timeGold)
            {
                actualMedalie1Bronze2Silber3Gold = 2;
            }
            else if (score < timeSilber && score <= timeGold)
            {
                actualMedalie1Bronze2Silber3Gold = 3;
            }

            Money = 0;

            // Pays 200 per level above the best medal saved for this map, only on improvement:
            // saved bronze (1) and new gold (3) give 400, then 3 is saved. A missing key reads as
            // 0.
            if(actualMedalie1Bronze2Silber3Gold - (PlayerPrefs.GetInt("Medalie1Bronze2Silber3Gold" + PlayerPrefs.GetInt("selectedMap").ToString()))>0)
            {
                 Money=(actualMedalie1Bronze2Silber3Gold - (PlayerPrefs.GetInt("Medalie1Bronze2Silber3Gold" + PlayerPrefs.GetInt("selectedMap").ToString()))) *200;

                Text textNewMedalie = newHighScore.GetComponent<Text>();
                textNewMedalie.text = "New Medal and Highscore";

                PlayerPrefs.SetInt("Medalie1Bronze2Silber3Gold" + PlayerPrefs.GetInt("selectedMap").ToString(), actualMedalie1Bronze2Silber3Gold);
            }

            
        }
       // Adds a time-based part on every finish: score 50 with medal 2 gives RoundToInt(50*3/6 +
       // 50/10) = RoundToInt(25 + 5) = 30.
       Money = Money + Mathf.RoundToInt( (score* (actualMedalie1Bronze2Silber3Gold + 1) /6) + score/10);
        
       

  

        Text textPlusMoney = GoPlusMoneyText.GetComponent<Text>();
        textPlusMoney.text = "+" + Money.ToString();


        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + Money);

        //Medalie
        Image medalieActual = goMedalieActual.GetComponent<Image>();
        // Medalien needs at least four sprites, indexed 0 to 3 by medal level.
        medalieActual.sprite = Medalien[actualMedalie1Bronze2Silber3Gold];
        Image medalieBest = goMedalieBest.GetComponent<Image>();
        // Reads the best medal after the update above, so it includes this run.
        medalieBest.sprite = Medalien[PlayerPrefs.GetInt("Medalie1Bronze2Silber3Gold" + PlayerPrefs.GetInt("selectedMap").ToString())];
    }



    public void CrashMenu()
    {
        Time.timeScale = 0f;
        normalUI.SetActive(false);
        crashUI.SetActive(true);
    }
    
    public void pause()
    {
        // pause and play form a pair: pause freezes time and shows pauseUI, and play restores
        // timeScale 1 and the race UI.
        Time.timeScale = 0f;
        normalUI.SetActive(false);
        pauseUI.SetActive(true);
        
    }
    public void next()
    {
        // Advances the saved map index before loading, so the loaded scene reads the new map;
        // indexes above 9 load scene 5, the others scene 4.
        PlayerPrefs.SetInt("selectedMap", PlayerPrefs.GetInt("selectedMap") + 1);
        if (PlayerPrefs.GetInt("selectedMap") > 9)
        {
            Application.LoadLevel(5); // mega hard
        }
        else
        {
            Application.LoadLevel(4);
        }

    }

    public void play()
    {
        Time.timeScale = 1f;
        normalUI.SetActive(true);
        pauseUI.SetActive(false);
    }

    public void home()
    {
        // timeScale is reset before leaving because it carries over into the loaded scene.
        Time.timeScale = 1f;
        Application.LoadLevel(0);
        
    }
}
