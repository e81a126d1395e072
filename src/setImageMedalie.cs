/*
 * On Start, sets this Image's sprite from the medal value saved for level; a missing key selects
 * element 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class setImageMedalie : MonoBehaviour {

	
	public string level;
	public Sprite[] Medalien;

	void Start(){

		GetComponent<Image>().sprite = Medalien[PlayerPrefs.GetInt("Medalie1Bronze2Silber3Gold" + level)];

	}
}
