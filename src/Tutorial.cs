/*
 * Freezes game time while shown; okPressed resumes time and removes the object.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

    void Start() {
        Time.timeScale = 0f;

    }

    public void okPressed()
    {
        Time.timeScale = 1f;
        Destroy(gameObject);
    }
}
