/*
 * Shows the saved tiltMultiplier on a slider at start and writes the slider value back whenever
 * changeValue is called; a missing key shows as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsManager : MonoBehaviour {
    public GameObject GoSlider;
    private Slider SlSlider;

        // Use this for initialization
        void Start () {
        SlSlider = GoSlider.GetComponent<Slider>();

       SlSlider.value = PlayerPrefs.GetFloat("tiltMultiplier");
      

    }

   public void changeValue()
    {
        PlayerPrefs.SetFloat("tiltMultiplier", SlSlider.value);

       

    }

	
}
