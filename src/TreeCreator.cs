/*
 * Spawns pooled trees one unit apart along x, placing them up to 10 units beyond the object tagged
 * "axe". Positions that the axe has already passed by more than 6 units are not spawned but added
 * to playerData.getTrunks. If no axe is found, isTargetOn turns false and Update does no further
 * work.
 */
using UnityEngine;

public class TreeCreator : MonoBehaviour {

	float createTreePositionX;
	// 타겟 등록변수(게임오브젝트)
	GameObject targ;


    public GameObject thermometer;
    private bool isTargetOn = true;
    // Use this for initialization
    void Start () {
		targ = GameObject.FindGameObjectWithTag("axe");
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (isTargetOn)
        {
            if (!targ)
            {
                targ = GameObject.FindGameObjectWithTag("axe");
                if (targ == null)
                {
                isTargetOn = false;
                }
            }
            else
            {
                // 마침 도끼가 존재한다면
                Vector3 targPos;
                // Example: axe at x 40, next position 30: positions 30 to 33 become trunks because
                // 34 > 33, then trees fill 34 to 49, and the loop ends when 50 is no longer
                // greater.
                while (targ.transform.position.x + 10 > createTreePositionX)
                {
                    targPos = targ.transform.position;

                    // 도끼보다 나무가 6 이상 뒤처진다면 그냥 통나무로 치환한다.
                    if (targPos.x - 6 > createTreePositionX)
                    {
                        playerData.getTrunks += 1;
                        createTreePositionX += 1f;
                    }
                    else
                    {
                        // 큰 나무 혹은 작은 나무를 객체 폴링으로 꺼낸다.
                        string whichTree="";


                        // Random.Range on ints excludes the maximum, giving keys bigTree1-2 to
                        // bigTree3-2 or tree1-2 to tree4-2, which must exist in the pool.
                        if (Random.Range(0, 2) == 0)
                        {
                            whichTree = "bigTree";
                            whichTree = whichTree + Random.Range(1, 4) + "-2";

                        }
                        else
                        {
                            whichTree = "tree";
                            whichTree = whichTree + Random.Range(1, 5) + "-2";
                        }

                        GameObject tmp_Tree = ObjectPooler.instance.Instantiate(whichTree);
                        tmp_Tree.transform.SetParent(GameObject.Find("trees").transform);
                        tmp_Tree.transform.localPosition = new Vector2(createTreePositionX, 0.2f);

                        createTreePositionX += 1;
                    }

                }
            }
        }
    }
}
