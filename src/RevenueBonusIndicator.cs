/*
 * Each frame, shows translation 105 followed by buff slot 6 plus 50 percent.
 */
using UnityEngine;
using UnityEngine.UI;

public class RevenueBonusIndicator : MonoBehaviour
{
    void Update()
    {
        GetComponent<Text>().text= playerData.GetTranslation(105) + " +"+(VillageBuffSystem.buffValues[6]+50).ToString()+"%";
    }
}
