/*
 * At start, relabels its TextLocalization text to string 38 when pets[2] exceeds zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class showAdButtonTextByPet : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (playerData.pets[2] > 0)
        {
            GetComponent<TextLocalization>().UpdateText(38);
        }
       
    }

}
