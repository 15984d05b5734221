/*
 * Runs the player's two-click axe throw. The first click starts a power bar bouncing between 0 and
 * 100, and the second throws the axe with strength 100 plus the bar value. A full bar gives a
 * slow-motion throw with extra force instead. Awake loads saved data once, Start loads every axe
 * prefab and spawns the current one, and Update accepts clicks only while a set of popups is
 * collapsed. Owned pets in playerData.pets add velocity or drag-delay bonuses, and editor-only
 * keys change levels and funds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class playerScript : MonoBehaviour
{
    private bool isUp = true;


    bool isAxeThrowed;
    private AdvancedAnimator animator;

    public GameObject powerBar;
    public GameObject powerBarIn;
    public GameObject axe;
    public GameObject slowmotionBackPanel;
    public GameObject effect1;
    public GameObject effect2;
    public GameObject chopCountText;
    public GameObject button1;
    public GameObject button2;
    public GameObject rankingButton;
    public GameObject bossButton;
    public GameObject[] axePrefabs;
    public GameObject sharePanel;
    /// <summary>
    /// Number of axe prefabs Start loads, so axeLevel and ChangeAxe ids must stay between 0 and
    /// 168.
    /// </summary>
    public static int axeCount = 169;
    public bool isDebug;
    public bool IsFacebookOn = true;

    /// <summary>
    /// Click stage: 0 before the first click, 1 while the bar runs, 2 or more after the throw, when
    /// clicks match no case.
    /// </summary>
    int throwSeq = 0;
    /// <summary>
    /// Moves in steps of 5, so it lands exactly on 0 and 100, which the equality checks rely on.
    /// </summary>
    float power = 0f;

    Coroutine powerBarCoroutine;

    private void Awake()
    {
        playerData.getTrunks = 0;

        // Saved data loads only while loadOnce is set, and the flag is then cleared, so later
        // loads of this scene keep the in-memory values.
        if (playerData.loadOnce)
        {
            SaveSystem.LoadTheGame();
            SaveSystem.LoadShopData();
            SaveSystem.LoadSettingData();
            SaveSystem.LoadVillageData();

            playerData.loadOnce = false;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }


        // Debug funds are granted only in the editor; elsewhere the flag is switched off, which
        // also disables the automatic release in AdjustPowerBarCoroutine.
        if (isDebug)
        {
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            {
                playerData.trunks = 10000000000000;
                playerData.cristal = 10000;
            }
            else
            {
                isDebug = false;
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        // currentTime counts throws (raised in AdjustTheThrowingAngle); every tenth one, such as
        // 10, 20 or 30, advances the skybox, and 0 is excluded.
        if ((int)playerData.currentTime % 10 == 0 && (int)playerData.currentTime != 0)
        {
            Camera.main.GetComponent<SkyBoxRandomGenerator>().SkyboxTimeFlow();
        }

        // With a network connection, the share panel pops up every tenth throw until the player
        // has shared, and every fiftieth throw after that, such as 50 or 100.
        if (Application.internetReachability != NetworkReachability.NotReachable && IsFacebookOn == true)
        {
            if ((int)playerData.currentTime % 10 == 0 && (int)playerData.currentTime != 0 && (bool)playerData.shared != true)
            {
                sharePanel.transform.DOScale(new Vector2(1f, 1f), 0.5f).SetEase(Ease.OutBack);
            }
            if ((int)playerData.currentTime % 50 == 0 && (int)playerData.currentTime != 0 && (bool)playerData.shared != false)
            {
                sharePanel.transform.DOScale(new Vector2(1f, 1f), 0.5f).SetEase(Ease.OutBack);
            }
        }

        slowmotionBackPanel.SetActive(false);
        // Prefabs load by index from prefab/axes/0 to prefab/axes/168, so an axe can be picked by
        // level or id.
        axePrefabs = new GameObject[axeCount];
        for (int count = 0; count < axeCount; count++)
        {
            axePrefabs[count] = Resources.Load<GameObject>("prefab/axes/" + count);
        }

        // UpdateAxe below destroys this unparented copy and respawns the axe under the player at z
        // -4.
        axe = Instantiate(axePrefabs[(int)playerData.axeLevel]);
        animator = GetComponent<AdvancedAnimator>();

        powerBar.transform.localScale = new Vector2(0f, 1f);
        powerBarIn.transform.localScale = new Vector2(0f, 1f);

        UpdateAxe();
    }

    // Update is called once per frame
    void Update()
    {
        // !axe is true once the axe has been destroyed, so the reference is refilled from the
        // object tagged axe.
        if (!axe)
        {
            axe = GameObject.FindGameObjectWithTag("axe");
        }

        // A ray with zero direction reports only the collider under the cursor, which is used
        // below to ignore clicks on button-tagged objects.
        RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

        // Clicks count only when the upgrade panel is absent and every listed popup is scaled
        // below half size, that is, collapsed.
        if (GameObject.Find("axeUpgradePanel") == null)
        {
            if (GameObject.Find("faceBookSharePanel").transform.localScale.x < 0.5f)
            {
                if (GameObject.Find("exitPanel").transform.localScale.x < 0.5f)
                {
                    if (GameObject.Find("cannotBoss").transform.localScale.x < 0.5f)
                    {
                        if(GameObject.Find("NoticePanel").transform.localScale.x < 0.5f)
                        {
                            if (GameObject.Find("BugNotice").transform.localScale.x < 0.5f)
                            {
                                if (GameObject.Find("savePanel").transform.localScale.x < 0.5f)
                                {
                                    if (GameObject.Find("savePanelNotExit").transform.localScale.x < 0.5f)
                                    {
                                        if (GameObject.Find("cristalCouponInput").transform.localScale.x < 0.5f)
                                        {
                                            if (GameObject.Find("couponDenied").transform.localScale.x < 0.5f)
                                            {
                                                if (GameObject.Find("couponSuccess").transform.localScale.x < 0.5f)
                                                {
                                                    {
                                                        if (GameObject.Find("bossCharge").transform.localScale.x < 0.5f)
                                                        {
                                                            if (Input.GetMouseButtonDown(0))
                                                            {
                                                                if (hitInfo.collider != null && hitInfo.collider.tag == "button")
                                                                {
                                                                    return;
                                                                }

                                                                // The first click starts charging and the second
                                                                // throws; the power coroutine can also advance
                                                                // throwSeq when it releases on its own.
                                                                switch (throwSeq)
                                                                {
                                                                    case 0:
                                                                        animator.imageSpeed = 0;
                                                                        ReadyToThrowTheAxe();
                                                                        break;
                                                                    case 1:
                                                                        AdjustTheThrowingAngle();
                                                                        break;
                                                                }
                                                                throwSeq++;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                playerData.axeLevel++;
                UpdateAxe();
            }

            if (Input.GetKeyDown(KeyCode.Q))
            {
                playerData.axeLevel += 30;
                UpdateAxe();
            }

            if (Input.GetKeyDown(KeyCode.W))
            {
                Camera.main.GetComponent<SkyBoxRandomGenerator>().SkyboxTimeFlow();
            }

            if (Input.GetKeyDown(KeyCode.S))
            {
                playerData.frictionLevel++;
                // Dividing by ten and then multiplying by nine scales drag to nine tenths, so 10
                // becomes 9.
                playerData.linearDrag = playerData.linearDrag / 10;
                playerData.linearDrag = playerData.linearDrag * 9;
            }

            if (Input.GetKeyDown(KeyCode.R))
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                playerData.trunks = 0;
            }

            if (Input.GetKeyDown(KeyCode.E))
            {
                playerData.trunks += 1000000000000000000;
            }
        }
    }

    /// <summary>
    /// Applies pet bonuses, switches to animator index 3, shows and starts the power bar, and hides
    /// every active button-tagged object during the throw.
    /// </summary>
    void ReadyToThrowTheAxe()
    {
        if ((int)playerData.pets[4] > 0)
        {
            PetDisplaySystem.instance.EnqueueBirdDisplay(4);
            // Pet 4 raises launch velocity by a tenth, so 20 becomes 22.
            axe.GetComponent<AxeScript>().firstVelocity += axe.GetComponent<AxeScript>().firstVelocity * 0.1f;
        }
        if ((int)playerData.pets[5] > 0)
        {
            PetDisplaySystem.instance.EnqueueBirdDisplay(5);
            axe.GetComponent<AxeScript>().DelayDragTime += 0.1f;
        }

        isAxeThrowed = true;
        animator.SetIndex(3);
        powerBar.transform.localScale = new Vector2(1, 1);
        powerBarIn.transform.localScale = new Vector2(1, 1);
        powerBarCoroutine = StartCoroutine(AdjustPowerBarCoroutine());

        foreach (GameObject button in GameObject.FindGameObjectsWithTag("button"))
        {
            button.SetActive(false);
        }
    }

    /// <summary>
    /// Stops the bar, shows the chop counter and counts the throw, then chooses between a normal
    /// throw and a full-power throw.
    /// </summary>
    void AdjustTheThrowingAngle()
    {
        if(powerBarCoroutine != null)
        {
            StopCoroutine(powerBarCoroutine);
        }

        chopCountText.transform.localScale = new Vector2(1, 1);
        playerData.currentTime++;

        // Only an exact 100 counts as full power, and the bar holds that value for two frames at
        // the top: 95, 100, 100, 95.
        if (power == 100)
        {
            if ((int)playerData.pets[7] > 0)
            {
                // Pet 7 adds half the velocity again, so 20 becomes 30.
                axe.GetComponent<AxeScript>().firstVelocity += axe.GetComponent<AxeScript>().firstVelocity * 0.5f;
                PetDisplaySystem.instance.EnqueueBirdDisplay(7);
            }
            if ((int)playerData.pets[8] > 0)
            {
                axe.GetComponent<AxeScript>().DelayDragTime += 0.3f;
                PetDisplaySystem.instance.EnqueueBirdDisplay(8);
            }

            StartCoroutine(SlowMotionCoroutine());
        }
        else
        {
            animator.SetIndex(4);
            // A normal throw halves the drag delay and launches with 100 plus power, which ranges
            // from 100 with an empty bar to 195.
            axe.GetComponent<AxeScript>().DelayDragTime = axe.GetComponent<AxeScript>().DelayDragTime / 2;
            axe.GetComponent<AxeScript>().ThrowTheAxe(100 + power);
        }
    }

    /// <summary>
    /// Waits use real seconds because timeScale drops to 0.1 here, which would stretch scaled waits
    /// tenfold.
    /// </summary>
    IEnumerator SlowMotionCoroutine()
    {
        slowmotionBackPanel.SetActive(true);
        GetComponent<AudioSource>().Play();

        GameObject effect1Obj = Instantiate(effect1, transform);
        GameObject effect2Obj = Instantiate(effect2, transform);

        // Costume 7 lifts the axe and drops it back across animator indices 5 and 6, replacing the
        // plain one-second pause.
        if ((int)playerData.myCostume == 7)
        {
            animator.SetIndex(5);
            axe.transform.DOLocalMoveY(1.5f, 0.5f).SetEase(Ease.OutQuart);
            yield return new WaitForSecondsRealtime(0.5f);
            animator.SetIndex(6);
            axe.transform.DOLocalMoveY(-0.216f, 0.5f).SetEase(Ease.InQuart);
            yield return new WaitForSecondsRealtime(0.5f);
        }
        else
        {
            yield return new WaitForSecondsRealtime(1f);
        }
        Destroy(effect1Obj);
        Destroy(effect2Obj);
        axe.GetComponent<TrailRenderer>().startColor = new Color(1, 0, 0);
        axe.GetComponent<TrailRenderer>().startWidth = 0.2f;

        if ((int)playerData.myCostume == 7)
        {
            animator.SetIndex(7);
        }
        else
        {
            animator.SetIndex(4);
        }

        // Costume 7 resets the axe to local (0, 0, 10) and then throws it and adds the bonus force
        // at once, with no slow motion; at power 100 this means ThrowTheAxe(200) followed by
        // AddForceAfterSlowMotion(400).
        if ((int)playerData.myCostume == 7)
        {
            yield return new WaitForSecondsRealtime(0.2f);
            axe.transform.localPosition = new Vector3(0, 0, 10);
            axe.GetComponent<AxeScript>().ThrowTheAxe(100 + power);
            axe.GetComponent<AxeScript>().AddForceAfterSlowMotion((100 + power) * 2);
        }
        else
        {
            axe.GetComponent<AxeScript>().ThrowTheAxe(100 + power);

            // Other costumes throw first, then run physics at a tenth of normal speed for half a
            // real second; fixedDeltaTime scales along with it (0.1 × 0.02 = 0.002) so physics
            // keeps stepping smoothly.
            Time.timeScale = 0.1f;
            Time.fixedDeltaTime = Time.timeScale * 0.02f;
            yield return new WaitForSecondsRealtime(0.5f);
            axe.GetComponent<AxeScript>().AddForceAfterSlowMotion((100 + power) * 2);
        }


        // Both branches end here, restoring normal speed and the 0.02 fixed step.
        Time.timeScale = 1f;
        Time.fixedDeltaTime = Time.timeScale * 0.02f;
        slowmotionBackPanel.SetActive(false);
    }

    /// <summary>
    /// Runs once per frame until stopped, bouncing power between 0 and 100 and drawing it as the
    /// inner bar's x scale (power 60 gives 0.6); a full sweep up takes 20 frames.
    /// </summary>
    IEnumerator AdjustPowerBarCoroutine()
    {
        while (true)
        {
            if (isUp == true)
            {
                // In debug, or with pet 0 owned, reaching 100 releases the throw as if the second
                // click came, and throwSeq advances to match.
                if (isDebug == true && power == 100)
                {
                    AdjustTheThrowingAngle();
                    throwSeq++;
                }

                if ((int)playerData.pets[0] > 0 && power == 100)
                {
                    PetDisplaySystem.instance.EnqueueBirdDisplay(0);
                    AdjustTheThrowingAngle();
                    throwSeq++;
                }

                if (power < 100)
                {
                    power += 5;
                }
                else
                {
                    isUp = false;
                }
            }

            else
            {
                if (power > 0)
                {
                    power -= 5;
                }
                else
                {
                    isUp = true;
                }
            }
            powerBarIn.transform.localScale = new Vector2(power / 100, 1);

            yield return null;
        }
    }

    /// <summary>
    /// Swaps in the axe with the given id without changing axeLevel, places it under the player at
    /// z -4, and makes the camera follow it.
    /// </summary>
    public void ChangeAxe(int id)
    {
        Destroy(axe);
        axe = Instantiate(axePrefabs[id], transform);
        Vector3 pos = axe.transform.position;
        pos.z = -4;
        axe.transform.position = pos;

        Camera.main.GetComponent<CameraScript>().SetTarget(axe);
    }

    /// <summary>
    /// Performs the same swap as ChangeAxe but takes the id from playerData.axeLevel, so it must
    /// run after the level changes.
    /// </summary>
    public void UpdateAxe()
    {
        Destroy(axe);
        axe = Instantiate(axePrefabs[(int)playerData.axeLevel], transform);
        Vector3 pos = axe.transform.position;
        pos.z = -4;
        axe.transform.position = pos;

        Camera.main.GetComponent<CameraScript>().SetTarget(axe);
    }
}
