/*
 * Turns the first hard collision into a crash. It spawns an explosion on this object, then asks
 * the object tagged MainManager to show its crash menu. The crashed flag makes the sequence run
 * only once, even when more collisions follow.
 */
using UnityEngine;
using System.Collections;

public class CollsionDetector : MonoBehaviour
{

    //A particle-system GameObject(fire effect) to instantiate
    public GameObject explosionPrefab;

    //The position where the explosion should occur
    public Transform explosionPosition;
    private bool crashed;




    void OnCollisionEnter(Collision collision)
    {
        if (!crashed && collision.relativeVelocity.magnitude > 0.30f)
        {
            crashed = true;
            StartCoroutine(StartReloadMenu());
        }



    }

    IEnumerator StartReloadMenu()
    {

        yield return new WaitForSeconds(0.05f);

        GameObject explosion = (GameObject)Instantiate(explosionPrefab, explosionPosition.position, Quaternion.identity);
        // Parenting makes the effect move with this object.
        explosion.transform.parent = gameObject.transform;

        yield return new WaitForSeconds(0.15f);




        GameObject theManager = GameObject.FindGameObjectWithTag("MainManager");
        theManager.SendMessage("CrashMenu", SendMessageOptions.DontRequireReceiver);




    }


}
