/*
 * Sets up the player's look from playerData.myCostume. It loads frame sprites into the
 * AdvancedAnimator, spawns that costume's effect and toggles the sukso object.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class playerCostumeScript : MonoBehaviour {

    public GameObject[] costumeEffects;
    public GameObject sukso;

	void Start () {
        if ((int)playerData.myCostume == 7 /*v.3는 컨셉의 다른 캐릭터 삽입*/)
        {
            // Costume 7 gets a fresh 9-slot array and updated frame events before loading. Only
            // slots 0 to 7 are filled, so slot 8 stays null.
            GetComponent<AdvancedAnimator>().animationResources = new Sprite[9];
            GetComponent<AdvancedAnimator>().UpdateFrameEvent();

            for(int i = 0; i < 8; i++)
            {
                Sprite temp = Resources.Load<Sprite>("ImageResources/chopper/" + playerData.myCostume + "/" + i); /* 캐릭터 idle, chop 필수 리소스*/
                GetComponent<AdvancedAnimator>().animationResources[i] = temp;
            }
        }
        else 
        { 
            // Other costumes fill frames 0 to 4 of the existing array and leave later slots
            // untouched.
            for (int i = 0; i < 5; i++)
            {
                Sprite temp = Resources.Load<Sprite>("ImageResources/chopper/" + playerData.myCostume + "/" + i); /* 캐릭터 idle, chop 필수 리소스*/
                GetComponent<AdvancedAnimator>().animationResources[i] = temp;
            }
        }

        // costumeEffects is indexed by costume id, and a null entry means no effect. The effect is
        // placed at the player's position, pushed 200 along z.
        if(costumeEffects[(int)playerData.myCostume] != null)
            Instantiate(costumeEffects[(int)playerData.myCostume], GameObject.Find("player").transform.position + new Vector3(0, 0, 200), Quaternion.identity);

        // sukso is shown only for costume 8.
        if ((int)playerData.myCostume == 8 /*sukso*/)
            sukso.SetActive(true);
        else
            sukso.SetActive(false);
    }
}
