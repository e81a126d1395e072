/*
 * Runs a race clock and adds time penalties. Each adTime call adds five seconds. The finish
 * methods add five seconds per ring still counted in currentRings, which starts at the number of
 * rings and drops by one per ringCheck. Every penalty is also shown as a "+N" label for 1.2
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Vehicles.Aeroplane;

public class Manager : MonoBehaviour {
    public float time;
    public GameObject[] allRings;
    public int currentRings;

	public GameObject GoTimeText;
    private Text timeText;
    public GameObject goJet;
    public GameObject goPlusTime;
	private bool boolStartCoroutine;
    private bool startReset;
    public AeroplaneController jetAeroplaneController;
    // ad value
    private float adTimeAfter=5f;



    // Use this for initialization
    void Start () {
		
		timeText = GoTimeText.GetComponent<Text> ();


        currentRings= allRings.Length;
        goPlusTime.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
		time += Time.deltaTime;
		timeText.text = time.ToString ("F2");
	}

	public void adTime(){
		time = time + adTimeAfter;
        StartCoroutine("showPlusTime", adTimeAfter);
	}

	public void ringCheck(){
        currentRings -= 1;
    }

	public void finish(){
        // Example: 3 rings left adds 3 * 5 = 15 seconds; with none left, nothing is added or
        // shown.
        time += (currentRings * adTimeAfter);
        if (currentRings*adTimeAfter>0){
            StartCoroutine("showPlusTime", currentRings*adTimeAfter);
        }
      

       
            StartCoroutine("WaitAndEnd", 2f);

        
    }

	public void finishAndAtTime(){
		// Counts one extra ring: with 2 rings left, (2+1) * 5 = 15 seconds are added.
		time = time + (currentRings+1) * adTimeAfter;
        StartCoroutine("showPlusTime", (currentRings + 1) * adTimeAfter);

        StartCoroutine("WaitAndEnd", 2f);

    }
    public void CrashMenu(){
        Debug.Log("crashMenu");
    }

    IEnumerator WaitAndEnd(float waitTime){
		
		yield return new WaitForSeconds (waitTime);

       
	}

    IEnumerator showPlusTime(float plusTime)
    {
        // Each call starts its own coroutine, but they share one label, so the first one to end
        // hides it.
        Text textPlusTime = goPlusTime.GetComponent<Text>();
        textPlusTime.text = "+" + plusTime.ToString();

        goPlusTime.SetActive(true);

        yield return new WaitForSeconds(1.2f);
        goPlusTime.SetActive(false);

    }


}
