/*
 * On a pointer click, restores the time scale to 1 and loads scene index 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HomeButton : MonoBehaviour, IPointerClickHandler {

	public void OnPointerClick(PointerEventData data){

		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
}
