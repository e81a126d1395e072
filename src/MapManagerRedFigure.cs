/*
 * Counts objects tagged RedTrigger and shows how many remain in the UI Text tagged
 * currentRedTriggers. Once none remain, it activates the finish object. MinusRedTrigger recounts
 * by tag and subtracts one, so it expects to run while the reached trigger still carries its tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapManagerRedFigure : MonoBehaviour {

	public int HowManyRedTriggers;
	public GameObject finsih;
	private int i;
	private GameObject goCurrentTriggers;
	private Text txtCurrentTriggers;

	// Use this for initialization
	void Start () {

		goCurrentTriggers = GameObject.FindGameObjectWithTag ("currentRedTriggers");
		txtCurrentTriggers = goCurrentTriggers.GetComponent <Text> ();
	}
	
	// Update is called once per frame
	void Update () {

		// Counts on the second frame rather than in Start; i keeps growing afterwards, so this
		// block runs only once.
		i++;
		if (i == 2) {
			GameObject[] triggers;
			triggers = GameObject.FindGameObjectsWithTag ("RedTrigger");
			HowManyRedTriggers = triggers.Length;
			txtCurrentTriggers.text = HowManyRedTriggers.ToString ();
		}
	}

	public void MinusRedTrigger(){

		GameObject[] triggers;
		triggers = GameObject.FindGameObjectsWithTag ("RedTrigger");
		// For example, 3 tagged objects found gives 2 shown, and 1 found gives 0, which shows the
		// finish object.
		HowManyRedTriggers = triggers.Length - 1;
		txtCurrentTriggers.text = HowManyRedTriggers.ToString ();

		if (HowManyRedTriggers < 1) {
			finsih.SetActive (true);
		}

	}
}
