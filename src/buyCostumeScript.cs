using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop button for one costume. costumeId indexes playerData.costumes; isCoin picks trunks or
/// cristal as the currency.
/// </summary>
public class buyCostumeScript : MonoBehaviour
{
    public int costumeId;       //costume Id
    public bool isCoin;         //is coin?
    public int costumePrice;    //costume price
    // Start is called before the first frame update
    public void Start()
    {
        // Outline distance 5 marks the equipped costume; 0 marks the others.
        if (playerData.myCostume == costumeId)    //if my costume is me
        {
            GetComponent<Outline>().effectDistance = new Vector2(5, 5);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (playerData.costumes[costumeId] == true)    //if havacostume
        {
            transform.GetChild(1).GetComponent<Text>().text = "Owned";
        }
        // Runs after the owned check, so an equipped costume shows Equip rather than Owned.
        if (playerData.myCostume == costumeId)    //if equipped
        {
            transform.GetChild(1).GetComponent<Text>().text = "Equip";
        }
        if (isCoin == true)         //coin
        {
            if (playerData.costumes[costumeId] == true || playerData.trunks < costumePrice)  //if user not enough tunk
            {
                GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
            else
            {
                GetComponent<Image>().color = new Color(1, 1, 1);
            }
        }
        else
        {
            if (playerData.costumes[costumeId] == true || playerData.cristal < costumePrice) //cristal
            {
                GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
            else
            {
                GetComponent<Image>().color = new Color(1, 1, 1);
            }
        }
    }
    /// <summary>
    /// Buys if unowned and affordable, then equips whenever owned, so pressing an owned costume
    /// only equips it.
    /// </summary>
    public void Buy()
    {
        if (isCoin == true)         //coin
        {
            if (playerData.costumes[costumeId] == false && playerData.trunks >= costumePrice)  //if he dose not have the costume and enough trunk
            {
                playerData.trunks -= costumePrice;              //--trunk
                playerData.costumes[costumeId] = true;          //have costume
                SaveSystem.SaveTheGame();
            }
        }
        else
        {
            Debug.Log(playerData.costumes[costumeId] + "\n" + (costumePrice <= playerData.cristal));
            if (playerData.costumes[costumeId] == false && costumePrice <= playerData.cristal)  //if he dose not have the costume and enough cristal
            {
                playerData.cristal -= costumePrice;             //--cristal
                playerData.costumes[costumeId] = true;          //have costume
                Debug.Log("?");
            }
        }
        if (playerData.costumes[costumeId] == true && playerData.myCostume != costumeId)    //I have the costume
        {
            // Clears the outline on every tagged costume button before marking this one.
            foreach (var i in GameObject.FindGameObjectsWithTag("costumeButtons"))     //active effectDistanc is affected and change to not select effect
            {
                i.GetComponent<Outline>().effectDistance = new Vector2(0, 0);
            }
            //mycostume is selected appearance
            GetComponent<Outline>().effectDistance = new Vector2(5, 5);
            transform.GetChild(1).GetComponent<Text>().text = "Equip";  //equip text
            playerData.myCostume = costumeId;   //change costume to this
        }
        // Saves on every press, including the equip-only path.
        SaveSystem.SaveShopData();
    }
}
