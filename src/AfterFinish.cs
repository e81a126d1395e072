/*
 * On any trigger entry, logs a message and calls finishAndAtTime on the object tagged Manager.
 */
using UnityEngine;

public class AfterFinish : MonoBehaviour {
    private GameObject GoManager;

    // Use this for initialization
    void Start()
    {
        GoManager = GameObject.FindWithTag("Manager");
    }

    void OnTriggerEnter()
    {
        Debug.Log("fail");
        GoManager.SendMessage("finishAndAtTime");
    }
}
