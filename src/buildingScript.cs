/*
 * Drives one upgradable village building. A short tap opens the shared purchase panel, fills its
 * name, revenue, side-effect and price texts, and registers this building's start and cancel
 * handlers with buildingManager. Coin buildings buy repeatedly on a coroutine with a shrinking
 * interval until the cancel handler runs, while crystal buildings buy once. Each purchase raises
 * the level in playerData.villageLevels and recomputes cost and revenue, writing revenue back to
 * playerData.villageRevenues for RevenuePerSecond to sum. Cancelling saves through SaveSystem and
 * refreshes the total revenue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class buildingScript : MonoBehaviour
{
    public int buildingId;//건물 고유 아이디
    public GameObject levelTextPrefab;//레벨 텍스트 객체 프리팹
    public GameObject levelText;//레벨 텍스트 객체
    public GameObject purchasePanel;//구매 패널 객체
    /// <summary>
    /// Recomputed by UpdateCost from the current level and checked against crystals or trunks in
    /// PurchaseUpgrade.
    /// </summary>
    private ulong cost;//구매 비용
    private ulong revenue;//구매 수익
    public ulong costMultiplier;//비용 계산기
    public ulong revenueMultiplier;//수익 계산기 =>raw수익으로
    /// <summary>
    /// Kept so PurchaseClear can stop the repeating purchase; it is null when none is running.
    /// </summary>
    private Coroutine purchaseCoroutineValue = null;//코루틴 객체
    public int nameNumber;//건물 이름 번호
    public int additiveEffectNumber;//부가효과 번호
    private Vector2 touchLocation;//터치 위치
    private Vector2 endLocation;//터치 해제 위치
    /// <summary>
    /// Crystal buildings pay from playerData.cristal, show no level text, and buy once per start
    /// instead of repeating.
    /// </summary>
    public bool isCristal = false;//크리스탈 여부
    /// <summary>
    /// Delay between repeated purchases: it starts at 0.5 s, shrinks in PurchaseCoroutine and is
    /// reset to 0.5 s by PurchaseClear.
    /// </summary>
    private float reBuyTime = 0.5f;

    //life cycle Method
    void OnMouseDown()
    {
        Vector3 local = purchasePanel.transform.localScale;
        // Taps are ignored while the purchase panel or the advertisement panel is open, judged by
        // an x scale below 0.5.
        if (local.x < 0.5)
        {
            if(GameObject.Find("advertisementPanel").transform.localScale.x < 0.5f)
            {
                touchLocation = Input.mousePosition;
            }
            
        }
    }
    void OnMouseUp()
    {
        Vector3 local = purchasePanel.transform.localScale;
        if (local.x < 0.5)
        {
            if (GameObject.Find("advertisementPanel").transform.localScale.x < 0.5f)
            {
                endLocation = Input.mousePosition;
                float distance = Mathf.Sqrt(Mathf.Pow(touchLocation.x - endLocation.x, 2f) + Mathf.Pow(touchLocation.y - endLocation.y, 2f));
                // Only a release within 10 pixels of the press counts as a tap, so a drag does not
                // open the panel; a press at (100,100) released at (106,108) gives distance 10 and
                // still counts.
                if(distance <= 10f)
                {
                    CallPurchase();
                }
            }
            
        }
    }

    void Update()
    {
        //텍스트 레벨에 대한 것
        levelText.transform.position = new Vector3(this.transform.position.x, -2f, 0);

    }
    public void Start()
    {
       
        // The label is parented to the object found by the name Canvas, so the scene must contain
        // one.
        levelText = Instantiate(levelTextPrefab, GameObject.Find("Canvas").transform);//캔버스 객체에 등록
        // Cost and revenue are computed at start so villageRevenues holds this building's revenue
        // before any tap.
        UpdateCost();
        UpdateStatus();
        
    }

    //-----public Method-----//using in this class or outside
    public void UpdateStatus()//레벨에 대한 상태 업뎃
    {
        // Level 0 renders grey, and any higher level renders untinted.
        if ((int)playerData.villageLevels[buildingId] > 0)//rgb 1~255 기준으로 조정
        {
            GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);//하얀색으로 출력
        }
        else//필드 지형이 없다면 레벨 0
        {
            GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);//회색으로 출력
        }

        if (isCristal == false)
        {
            levelText.GetComponent<Text>().text = "Lv " + playerData.villageLevels[buildingId].ToString();
        }
        else
        {
            levelText.GetComponent<Text>().text = string.Empty;
        }
    }
    public void UpdateCost() {//비용에 대한 업뎃
        //비용, 수익 업데이트
        cost = ((ulong)playerData.villageLevels[buildingId] + 1) * ((ulong)playerData.villageLevels[buildingId] + 1) * costMultiplier;
        //5%보너스 관련==> 버프와 건물 제외
        if (VillageBuffSystem.GetBuffAltarStatus() || isCristal == false)
        {
            // Applies to every coin building, and to crystal buildings only while the buff altar
            // is active. Buff slot 4 acts as a percentage: with cost 90 and value 95 the result is
            // 90*95/100 = 85 after integer division.
            cost *= (ulong)VillageBuffSystem.buffValues[4];
            cost /= 100;
        }
        
        //5%보너스 관련
        revenue = (ulong)playerData.villageLevels[buildingId] * (ulong)(playerData.villageLevels[buildingId] + 1) * revenueMultiplier;
        // Revenue is level*(level+1)*multiplier, so level 0 earns nothing; level 2 with multiplier
        // 5 gives 2*3*5 = 30.
        playerData.villageRevenues[buildingId] = revenue;
    }
    public void CallPurchase()
    {

         //이름과 정보
         GameObject.Find("buildingName").GetComponent<Text>().text = playerData.GetTranslation(nameNumber);
         GameObject.Find("buildingInformation").GetComponent<Text>().text = revenue + " coin" + "\n" + "per minute";
         // Recomputes cost before the price text below is filled.
         UpdateCost();//먼저 레벨 값을 추가함으로써 방식 다시 계산
         //8번 건물에 대한 부가 효과
         if (playerData.villageLevels[7] >= 1)
         {
            // Side effects show once villageLevels[7] is at least 1, in orange with GetBuffValue;
            // otherwise they show in grey with translations 103 and 104.
            GameObject.Find("additiveEffect").GetComponent<Text>().color = new Color(255f / 255, 102f / 255f, 0f / 255);
            GameObject.Find("additiveEffect").GetComponent<Text>().text = playerData.GetTranslation(additiveEffectNumber) + "\n" + GetBuffValue();
         }
         else
         {
            GameObject.Find("additiveEffect").GetComponent<Text>().color = new Color(0.7f, 0.7f, 0.7f);
            GameObject.Find("additiveEffect").GetComponent<Text>().text = playerData.GetTranslation(additiveEffectNumber) + " " + playerData.GetTranslation(103) + "\n" + playerData.GetTranslation(104);
         }

         if (isCristal)
         {
             GameObject.Find("price").GetComponent<Text>().text = "<price>" + "\n" + cost + " crystal";
         }
         else
         {
             GameObject.Find("price").GetComponent<Text>().text = "<price>" + "\n" + cost + " coin";
         }

         //구매창 키기//이벤트 시스트 관련
         purchasePanel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutQuart);
        buildingManager.instance.delegateMethod = null;//중복 호출 방지
        // Overwriting both handlers means the shared buttons act only on this, the most recently
        // tapped building.
        buildingManager.instance.delegateMethod = PurchaseStart;
        buildingManager.instance.delegateCancel = PurchaseClear;
        
        //5번 건물 관련
        if (VillageBuffSystem.GetBuffAltarStatus())
        {
            // Buff values are refreshed here only while the altar is active.
            VillageBuffSystem.UpdateBuffValues();
        }
	}
    //구매버튼 이벤트 시스템에 대한 것
    public void PurchaseStart()
    {
        if (isCristal==true)
        {
            // Crystal buildings buy exactly once per start, while coin buildings enter the
            // repeating coroutine.
            PurchaseUpgrade();
        }
        else
        {
            purchaseCoroutineValue=StartCoroutine(this.PurchaseCoroutine());
        }
    }
    public void PurchaseClear()
    {
        if (isCristal==false)
        {
            if(purchaseCoroutineValue != null)
            {
                StopCoroutine(purchaseCoroutineValue);
            }
            
        }
        //저장하고 카운트 제거
        SaveSystem.SaveVillageData();
        SaveSystem.SaveTheGame();
        SaveSystem.SaveShopData();
        reBuyTime = 0.5f;
        //업데이트
        RevenuePerSecond.UpdateRevenue();
        purchaseCoroutineValue = null;
    }

    //------private method------//
    public void PurchaseUpgrade()
    {
        // When funds are short the level stays unchanged and only the texts below are refreshed.
        if (isCristal)
        {
            if ((int)cost <= playerData.cristal)
            {
                playerData.cristal -= (int)cost;
                playerData.villageLevels[buildingId]++;

            }
        }
        else
        {
            if (playerData.trunks >= cost)
            {
                playerData.trunks -= cost;

                playerData.villageLevels[buildingId]++;

            }
        }
        //구매 결정甲, 주요 프로세스는 이곳에서 진행된다
        UpdateStatus();//레벨에 대한 상태 업뎃
        // Recomputes cost and revenue for the new level so the price shown is for the next
        // upgrade.
        UpdateCost();//비용에 대한 업뎃
        
        GameObject.Find("buildingName").GetComponent<Text>().text = playerData.GetTranslation(nameNumber);
        GameObject.Find("buildingInformation").GetComponent<Text>().text = revenue + " coin" + "\n" + "per minute";
        
        //8번 건물에 대한 부가 효과
        if (playerData.villageLevels[7] >= 1)
        {
            GameObject.Find("additiveEffect").GetComponent<Text>().color = new Color(255f / 255, 102f / 255f, 0f / 255);
            GameObject.Find("additiveEffect").GetComponent<Text>().text = playerData.GetTranslation(additiveEffectNumber) + "\n" + GetBuffValue();
        }
        else
        {
            GameObject.Find("additiveEffect").GetComponent<Text>().color = new Color(0.5f, 0.5f, 0.5f);
            GameObject.Find("additiveEffect").GetComponent<Text>().text = playerData.GetTranslation(additiveEffectNumber) + " " + playerData.GetTranslation(103) + "\n" + playerData.GetTranslation(104);
        }
        if (isCristal)
        {
            GameObject.Find("price").GetComponent<Text>().text = "<price>" + "\n" + cost + " crystal";
        }
        else
        {
            GameObject.Find("price").GetComponent<Text>().text = "<price>" + "\n" + cost + " coin";
        }
    }
    //코루틴
    IEnumerator PurchaseCoroutine()
    {
        while (true)
        {
            PurchaseUpgrade();
            // The first purchase happens with no delay. Waits then run 0.5, 0.4, 0.32, 0.256 s and
            // so on, dropping 20% while above 0.1 s.
            yield return new WaitForSeconds(reBuyTime);
            if (reBuyTime > 0.1f)
            {
                reBuyTime *= 0.8f;
            }
            else
            {
                // The first delay at or below 0.1 s (about 0.084 s) is used once and then fixed at
                // 0.1 s.
                reBuyTime = 0.1f;
            }
        }
    }
    public string GetBuffValue()
    {
        string stringValue = string.Empty;
        // Builds side-effect text for building ids 3 to 8 from villageLevels[7]; other ids get an
        // empty string. For example, with level 2, case 4 gives 100-100*0.97^2 = 5.91, shown as "-
        // 5%".
        switch (buildingId)
        {
            case 3:stringValue = "+ " + Mathf.Floor(Mathf.Log(playerData.villageLevels[7] + 1,1.5f)).ToString();break;
            case 4: stringValue =  "- " + Mathf.Floor(100 - 100 * Mathf.Pow(0.97f, playerData.villageLevels[7])).ToString()+"%"; break;
            case 5: stringValue = "+ " + Mathf.Floor(10 * Mathf.Log(playerData.villageLevels[7]+1,1.3f)).ToString() + "%"; break;
            case 6: stringValue = "+ " + Mathf.Floor(10 * Mathf.Pow(playerData.villageLevels[7],1.2f)).ToString() + "%"; break;
            case 7: stringValue = "+ 1"; break;
            case 8: stringValue = "+ " + Mathf.Floor(20 * Mathf.Log(playerData.villageLevels[7]+1,1.3f)).ToString() + "%"; break;
        }
        return stringValue;
    }


}
