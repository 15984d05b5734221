/*
 * Shows 5x while pet 3 is owned, the rate AxeScript pays on bonus rounds with that pet.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class bossBonusTextByPet : MonoBehaviour {

	void Update () {
        if ((int)playerData.pets[3] > 0)
            GetComponent<Text>().text = "5x";
	}
}
