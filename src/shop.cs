/*
 * Lets the player page through jet materials, preview each on the mesh, buy one with the saved
 * Money, and start a race with the chosen one. actualMaterial is the shared index. Each change
 * runs normalActualMaterial, setMaterial and syncInformation in that order, so the index is
 * wrapped before it is used. Ownership is stored as Material<N>isbuy = 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class shop : MonoBehaviour {
    public GameObject jetMesh;
    public Material[] materials;

    public GameObject buyButton;
    public GameObject playButton;

    public GameObject money;

    public GameObject costsGo;
    public GameObject costsImageGo;

    public Color toexpensive;
    public Color uCanBy;
    public Color ubuyed;

    public int[] costs;

    private int actualMaterial;

    // Use this for initialization
    void Start()
    {
        // On the first run, material 0 becomes both selected and owned, so a new player has one to
        // play with.
        if (!PlayerPrefs.HasKey("selectedMaterial"))
        {
            PlayerPrefs.SetInt("selectedMaterial", 0);
            PlayerPrefs.SetInt("Material0isbuy", 1);
        }

        actualMaterial = PlayerPrefs.GetInt("selectedMaterial");
       
        setMaterial();
        syncInformation();
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void right()
    {
        actualMaterial += 1;
        normalActualMaterial();
        setMaterial();
        syncInformation();
        Debug.Log("as");
    }

    public void left()
    {
        actualMaterial -= 1;
        normalActualMaterial();
        setMaterial();
        syncInformation();
    }

    private void normalActualMaterial()
    {
        // Wraps around: with 4 materials, index 4 becomes 0 and -1 becomes 3.
        if (actualMaterial > materials.Length -1)
        {
            actualMaterial = 0;
        }
        else if (actualMaterial < 0)
        {
            actualMaterial = materials.Length-1;
        }
    }




    private void setMaterial()
    {
       
            jetMesh.GetComponent<Renderer>().material = materials[actualMaterial];
       
    }


    public void startGame()
    {
        PlayerPrefs.SetInt("selectedMaterial", actualMaterial);
        // Same scene choice as RaceManager.next: selectedMap above 9 loads scene 5, otherwise
        // scene 4.
        if (PlayerPrefs.GetInt("selectedMap") > 9)
        {
            Application.LoadLevel(5); // mega hard
        }
        else
        {
            Application.LoadLevel(4);
        }
    }

    public void buy()
    {
        // buy does not check the balance itself; syncInformation hides the buy button whenever the
        // cost exceeds Money.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")- costs[actualMaterial]);
        PlayerPrefs.SetInt("Material"+actualMaterial.ToString()+"isbuy", 1);
        syncInformation();
    }

    private void syncInformation()
    {
    //Text
        Text CostsText = costsGo.GetComponent<Text>();
        // costs needs an entry for every material index.
        CostsText.text = costs[actualMaterial].ToString();

        // color
        Image costsImage = costsImageGo.GetComponent<Image>();
        

        if (PlayerPrefs.GetInt("Material" + actualMaterial.ToString() + "isbuy") == 1)
        {
            buyButton.SetActive(false);
            playButton.SetActive(true);
            costsGo.SetActive(false);

        }
        else
        { 
            buyButton.SetActive(true);
            playButton.SetActive(false);

            costsGo.SetActive(true);

            // A cost equal to the balance counts as affordable.
            if (costs[actualMaterial] > PlayerPrefs.GetInt("Money"))
            {
                CostsText.color = toexpensive;
                costsImage.color = toexpensive;
                buyButton.SetActive(false);

            }
            else
            {
                CostsText.color = uCanBy;
                costsImage.color = uCanBy;
                buyButton.SetActive(true);
            }

           
        }



     
    //money
     Text moneyText = money.GetComponent<Text>();
     moneyText.text = PlayerPrefs.GetInt("Money").ToString();

    }
}
