/*
 * On trigger entry, calls adTime on the object tagged Manager, then destroys the assigned parent
 * object.
 */
using UnityEngine;

public class Afterringtrigger : MonoBehaviour {
    public GameObject parent;
    private GameObject GoManager;

   
    // Use this for initialization
    void Start() {
        GoManager = GameObject.FindWithTag("Manager");
    }
	
    void OnTriggerEnter()
    {
        GoManager.SendMessage("adTime");

        Destroy(parent);

    }
}
