using UnityEngine;

public class RingTrigger : MonoBehaviour {
	public GameObject parent;
    private GameObject GoManager;
    private int i;


	void FixedUpdate () {
        i++;
        // The manager is looked up on the second physics step; a trigger hit before then looks it
        // up itself.
        if (i==2) { // hack to fix the problem with findwithtag...in starttrigger...its not fast enough
            GoManager = GameObject.FindWithTag("ManagerMap");

        }

    }

    void OnTriggerEnter()
    {
        if (GoManager == null) GoManager = GameObject.FindWithTag("ManagerMap");
       GoManager.SendMessage("MinusRedTrigger");
        Destroy(parent);
    }

}
