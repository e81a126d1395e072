/*
 * On trigger entry, calls theFinish on the object tagged MainManager, then destroys itself so it
 * only fires once.
 */
using UnityEngine;

public class Finish : MonoBehaviour {
    private GameObject GoManager;


	// Use this for initialization
	void Start () {
        GoManager = GameObject.FindWithTag("MainManager");
    }
	
	void OnTriggerEnter () {
        GoManager.SendMessage("theFinish");
        Destroy(this.gameObject);
    }
}
