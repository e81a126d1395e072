/*
 * The first trigger entry shows the tutorial canvas, then this object destroys itself.
 */
using UnityEngine;

public class TutorialColider : MonoBehaviour {
    public GameObject tutorialCanavs;

    void OnTriggerEnter()
    {
     
            tutorialCanavs.SetActive(true);
            Destroy(gameObject);

       
    }

}
