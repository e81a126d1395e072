/*
 * Switches the in-game UI between the normal, pause, crash and settings panels, and freezes or
 * resumes the game through the global Time.timeScale. CrashMenu has no caller in this class and
 * can be invoked by name, for example through SendMessage. Settings can open from either the pause
 * or the crash panel, and truePausefalseCrash records which one so the back action returns there.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FreeFlightManager : MonoBehaviour {

	public GameObject pauseUI;
	public GameObject crashUI;
	public GameObject normalUI;
	public GameObject settingsUI;
	private bool truePausefalseCrash;

	public void Start () {
	
		// Time.timeScale is global and survives scene loads, so it is reset to normal speed
		// whenever this scene starts.
		Time.timeScale = 1;
	}
	
	public void CrashMenu () {
	
		// A timeScale of 0 stops physics and any WaitForSeconds coroutines, while UI buttons keep
		// responding.
		Time.timeScale = 0;
		normalUI.SetActive (false);
		crashUI.SetActive(true);

	}

	IEnumerator WaitAndEnd(float waitTime){
		
		yield return new WaitForSeconds (waitTime);
	}

	public void pause(){
		
		Time.timeScale = 0;
		normalUI.SetActive (false);
		pauseUI.SetActive (true);
		settingsUI.SetActive (false);
	
	}

	public void play(){
		
		Time.timeScale = 1;
		normalUI.SetActive (true);
		pauseUI.SetActive (false);
		settingsUI.SetActive (false);
		
	}
	
	public void home(){
		
		Time.timeScale = 1;

		Application.LoadLevel(0);
		
	}

	public void showSettingsFromPause(){
		
		normalUI.SetActive (false);
		pauseUI.SetActive (false);
		settingsUI.SetActive (true);
		// Marks pause as the origin, so backShowSettings reopens the pause panel.
		truePausefalseCrash = true;

	}

	public void showSettingsFromCrash(){
		
		normalUI.SetActive (false);
		crashUI.SetActive (false);
		settingsUI.SetActive (true);
		truePausefalseCrash = false;
		
	}

	public void backShowSettings(){
		
		// Returns to whichever panel opened settings; timeScale is not touched here, so it stays
		// at 0.
		if (truePausefalseCrash == true) {
			
			settingsUI.SetActive (false);
			pauseUI.SetActive (true);
			
		} else if (truePausefalseCrash == false) {
			
			settingsUI.SetActive (false);
			crashUI.SetActive (true);
			
		}
	}
}
