/*
 * Applies the jet material saved as selectedMaterial; a missing key reads as 0, so the first
 * material is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class setMaterialBegin : MonoBehaviour {
    public GameObject jetMesh;
    public Material[] materials;

    // Use this for initialization
    void Start()
    {
        jetMesh.GetComponent<Renderer>().material = materials[PlayerPrefs.GetInt("selectedMaterial")];
    }

}
