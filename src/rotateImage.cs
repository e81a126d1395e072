using UnityEngine;

public class rotateImage : MonoBehaviour {

	public float speed;
	private RectTransform rt;
	// Use this for initialization
	void Start () {
		rt = GetComponent<RectTransform>();
	}
	
	// Update is called once per frame
	void Update () {

		// Only the Y angle advances, by speed per second; X and Z are reset to 0 every frame.
		Quaternion target = Quaternion.Euler(new Vector3(0f,rt.eulerAngles.y+speed * Time.deltaTime,0f));
		
		rt.rotation = target;

	}
}
