using UnityEngine;
using System.Collections;

public class CollisonDedector2 : MonoBehaviour {

	public GameObject explosionPrefab;
	public Transform explosionPosition;
	private bool crashed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision){
		
		// Only contacts with relative speed above 0.3 count as crashes; only the first such contact
		// starts the coroutine.
		if (!crashed && collision.relativeVelocity.magnitude > 0.3) {
			crashed = true;
			StartCoroutine (StartReloadMenu ());
			
		}
	}

	IEnumerator StartReloadMenu() {

		yield return new WaitForSeconds (0.05F);


		//explostion
		GameObject explosion = Instantiate (explosionPrefab,explosionPosition.position, Quaternion.identity)as GameObject;
		
		// Parenting keeps the explosion moving with this object.
		explosion.transform.parent = gameObject.transform;


		yield return new WaitForSeconds (0.15F);
		
		// A missing "MainManager" tag throws here; a manager without CrashMenu is ignored
		// silently.
		GameObject theManager = GameObject.FindGameObjectWithTag ("MainManager");
		theManager.SendMessage ("CrashMenu", SendMessageOptions.DontRequireReceiver);
	}

}
