/*
 * Button handlers that load scene 1 or scene 2 by build index.
 */
using UnityEngine;

public class mainMenuManager : MonoBehaviour {

	public void PlayWorld1(){
		
		Application.LoadLevel (1);
		Debug.Log ("aa§");
	
	}

	public void PlayWorld2(){
		
		Application.LoadLevel (2);

	}
}
