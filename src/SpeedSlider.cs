/*
 * Moves a marker to where a click or touch hits the bar, and turns the marker's local height into
 * a fraction of the range from minY to maxY.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using UnitySampleAssets.Vehicles.Aeroplane;

public class SpeedSlider : MonoBehaviour {
    public Transform target;
    private Vector3 touchPoint;
    public AeroplaneController jetAeroplaneController;
    public GameObject jet;
    public float maxY;
    public  float minY;
    public float plusFloat;
    public float Multiplier;
    public float actualPercent;

    // Use this for initialization
    void Start () {
        plusFloat = minY * -1;
        // plusFloat shifts minY to 0, and Multiplier scales the range to 1: with minY -2 and maxY
        // 2, plusFloat is 2 and Multiplier is 0.25, so local y 0 gives (0+2) * 0.25 = 0.5.
        Multiplier = 1 / (maxY + plusFloat);
        setActualPercent();
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetButtonDown("Fire1"))
        {
            Ray pointsOnScreen = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit theHit;
            if (Physics.Raycast(pointsOnScreen, out theHit, 20))
            {
                if (theHit.collider.CompareTag("SliderBar"))
                {
                    touchPoint = theHit.point;

                    target.position = new Vector3(target.position.x, touchPoint.y, target.position.z);
                    setActualPercent();
                    
                }
            }
        }
    }

    void setActualPercent(){
        actualPercent =(target.localPosition.y+plusFloat)*Multiplier;
    }

}
