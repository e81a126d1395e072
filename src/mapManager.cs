/*
 * Map-selection screen that shows the chosen map's name, stored highscore, earned medal and
 * bronze, silver and gold time limits. The selected index is kept in PlayerPrefs under
 * selectedMap: Start reads it, and startGame writes it before loading scene 3. The selection
 * reaches the next scene only through that key, which setMap reads. Indices 10 to 19 share mapName
 * with 0 to 9 through an offset of 10, while the highscore and medal keys use the full index.
 */
using UnityEngine;
using UnityEngine.UI;

public class mapManager : MonoBehaviour {

	public string[] mapName;
	public GameObject goTextName;
	public GameObject goTextHighScore;
	public GameObject goTimeBronze;
	public GameObject goTimeSilber;
	public GameObject goTimeGold;
	public GameObject Image;
	/// <summary>
	/// Indexed by the saved medal int, and GetInt returns 0 for a missing key, so element 0 is what
	/// a map with no saved medal shows.
	/// </summary>
	public Sprite[] Medalien;
	public GameObject goMedalie;
	public GameObject allInfos;
	private float timeBronze;
	private float timeSilber;
	private float timeGold;
	public int actualMap;


	// Use this for initialization
	void Start () {

		// Creates the key with 0 on first launch; GetInt would return 0 for a missing key anyway.
		if (!PlayerPrefs.HasKey ("selectedMap")) {

			PlayerPrefs.SetInt ("selectedMap", 0);
		}

		actualMap = PlayerPrefs.GetInt ("selectedMap");
		syncInformation ();
		// The panel is filled for the saved map but stays hidden until setActualMap is called.
		allInfos.SetActive (false);

	}

	public void setActualMap(int Map){

		allInfos.SetActive (true);
		actualMap = Map;
		syncInformation ();
		Debug.Log ("as");
	}
	
	public void startGame(){

		// Must be saved before the load, because the next scene learns the choice only from this
		// key.
		PlayerPrefs.SetInt ("selectedMap", actualMap);
		Application.LoadLevel (3);
		
	}

	void syncInformation(){

		Text textName = goTextName.GetComponent<Text> ();
		// Offset of 10 for the second set of maps: map 13 shows mapName[3].
		if (actualMap > 9) {
			textName.text = mapName [actualMap - 10].ToString ();
		} else {
			textName.text = mapName [actualMap].ToString ();
		}

		Text textHighscore = goTextHighScore.GetComponent<Text> ();
		// A missing highscore key reads as 0, so an unplayed map shows Highscore:0; the key uses
		// the full index, for example HighscoreMap13.
		textHighscore.text = "Highscore:" + PlayerPrefs.GetFloat ("HighscoreMap" + actualMap.ToString ());

		Image imageMedalie = goMedalie.GetComponent<Image> ();
		imageMedalie.sprite = Medalien[PlayerPrefs.GetInt("Medalie1Bronze2Silber3Gold" + actualMap.ToString ())];

		// Per-map time limits, each shown as "<" plus the number; map 0 gives <60, <52.5 and
		// <45.5. An index outside 0 to 19 matches no case and keeps the previous values.
		switch (actualMap) {

		case 0: 

			timeBronze = 60;
			timeSilber = 52.5F;
			timeGold = 45.5F;

			break;
		case 1: 
			
			timeBronze = 53;
			timeSilber = 44.2F;
			timeGold = 38.5F;
			
			break;
		case 2: 
			
			timeBronze = 62.2F;
			timeSilber = 53.6F;
			timeGold = 46.5F;
			
			break;
		case 3: 
			
			timeBronze = 54.5F;
			timeSilber = 44.9F;
			timeGold = 36.3F;
			
			break;
		case 4: 
			
			timeBronze = 65;
			timeSilber = 59.2F;
			timeGold = 52.2F;
			
			break;
		case 5: 
			
			timeBronze = 50;
			timeSilber = 45.5F;
			timeGold = 38.1F;
			
			break;
		case 6: 
			
			timeBronze = 60;
			timeSilber = 43.1F;
			timeGold = 34.1F;
			
			break;
		case 7: 
			
			timeBronze = 50;
			timeSilber = 42.5F;
			timeGold = 31.9F;
			
			break;
		case 8: 
			
			timeBronze = 72;
			timeSilber = 65.7F;
			timeGold = 54.5F;
			
			break;
		case 9: 
			
			timeBronze = 180;
			timeSilber = 165.4F;
			timeGold = 156.3F;
			
			break;
		case 10: 

			timeBronze = 50F;
			timeSilber = 48F;
			timeGold = 33.4F;
			
			break;
		case 11: 
			
			timeBronze = 70F;
			timeSilber = 62.4F;
			timeGold = 48.6F;
			
			break;
		case 12: 
			
			timeBronze = 54F;
			timeSilber = 48.1F;
			timeGold = 41.1F;
			
			break;
		case 13: 
			
			timeBronze = 84;
			timeSilber = 76.1F;
			timeGold = 71.9F;
			
			break;
		case 14: 
			
			timeBronze = 62;
			timeSilber = 54F;
			timeGold = 45.4F;
			
			break;
		case 15: 
			
			timeBronze = 54;
			timeSilber = 45.8F;
			timeGold = 39.7F;
			
			break;
		case 16: 
			
			timeBronze = 72;
			timeSilber = 62.7F;
			timeGold = 55.8F;
			
			break;
		case 17: 
			
			timeBronze = 56;
			timeSilber = 49F;
			timeGold = 37.5F;
			
			break;
		case 18: 
			
			timeBronze = 46;
			timeSilber = 38.9F;
			timeGold = 31.2F;
			
			break;
		case 19: 
			
			timeBronze = 190;
			timeSilber = 174.6F;
			timeGold = 166.1F;
			
			break;
		}
		Text textTimeBronze = goTimeBronze.GetComponent<Text> ();
		textTimeBronze.text = "<" + timeBronze.ToString ();

		Text textTimeSilber = goTimeSilber.GetComponent<Text> ();
		textTimeSilber.text = "<" + timeSilber.ToString ();

		Text textTimeGold = goTimeGold.GetComponent<Text> ();
		textTimeGold.text = "<" + timeGold.ToString ();
	}
}
