using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop button for one pet. pets[petId] counts owned pets, and Buy allows a purchase only at 0, so
/// this script never raises it past 1.
/// </summary>
public class buyPetScript : MonoBehaviour
{
    public int petId;       //pet Id
    public bool isCoin;         //is coin?
    public int petPrice;    //pet price
    // Update is called once per frame
    void Update()
    {
        if (playerData.pets[petId] > 0)    //havapet
        {
            transform.GetChild(1).GetComponent<Text>().text = "Owned";
        }
        if (isCoin == true)         //coin
        {
            if (playerData.pets[petId] > 0 || playerData.trunks < petPrice)  //if user not enough tunk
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
            if (playerData.pets[petId] > 0 || playerData.cristal < petPrice) //cristal
            {
                GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
            else
            {
                GetComponent<Image>().color = new Color(1, 1, 1);
            }
        }
    }
    public void Buy()
    {
        if (isCoin == true)         //coin
        {
            if (playerData.pets[petId] == 0 && playerData.trunks >= petPrice)  //if he dose not have the pet and enough trunk
            {
                playerData.trunks -= petPrice;              //--trunk
                playerData.pets[petId]++;          //have pet
                SaveSystem.SaveShopData();
                // A coin purchase saves both shop and game data; a crystal purchase saves shop
                // data only.
                SaveSystem.SaveTheGame();
            }
        }
        else
        {
            if (playerData.pets[petId] == 0 && petPrice <= playerData.cristal)  //if he dose not have the pet and enough cristal
            {
                playerData.cristal -= petPrice;             //--cristal
                playerData.pets[petId]++;              //have pet
                SaveSystem.SaveShopData();
            }
        }
        
    }
}
