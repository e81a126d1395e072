/*
 * In Awake, keeps only the level object that matches the saved selectedMap and destroys all others
 * in the array.
 */
using UnityEngine;

public class setMap : MonoBehaviour {

	//Array
	public GameObject[] levels;
	
	// Use this for initialization
	void Awake () {

		// Indices above 9 use an offset of 10, so 12 keeps levels[2].
		if(PlayerPrefs.GetInt("selectedMap") > 9){
			
			// Every level is activated first, so the kept one ends up active whatever its state in
			// the scene.
			foreach(GameObject level in levels){
				
				level.SetActive(true);
				
			}
			
			for(int i = 0; i < levels.Length; i++){
				
				if (i != PlayerPrefs.GetInt("selectedMap") - 10) {
					Destroy (levels [i]);
				}
				
			}
			
			levels [PlayerPrefs.GetInt("selectedMap") - 10].SetActive (true);
		
		}else{

			foreach(GameObject level in levels){
				
				level.SetActive(true);
				
			}
			
			for(int i = 0; i < levels.Length; i++){
				
				if (i != PlayerPrefs.GetInt("selectedMap")) {
					Destroy (levels [i]);
				}
				
			}
			
			levels [PlayerPrefs.GetInt("selectedMap")].SetActive (true);


		}
	}
}
