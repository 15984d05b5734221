/*
 * Controls the thrower in the boss scene: each press or touch fires the current pooled axe and
 * immediately fetches the next one, until Dead or Win clears canThrow. Start loads the prefab for
 * playerData.axeLevel and registers it with the camera's ObjectPooler; CreateAxe relies on that to
 * fetch copies by name. Each fetched axe that still has an AxeScript is converted into a
 * bossSceneAxe. Every held axe is given zero gravity, a disabled collider and its own layer. Dead
 * and Win run timed coroutines that animate result text with DOTween, play sounds and reveal the
 * lose or win panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class bossScenePlayer : MonoBehaviour {
    public GameObject axe;
    public GameObject slowmotionBackPanel;
    public GameObject effect1;
    public GameObject effect2;

    int axeCount;
    public GameObject axePrefab;

    public GameObject sharePanel;

    Coroutine powerBarCoroutine;

    public bool isDebug;

    public GameObject slowPanel;

    public GameObject bossWinText1;
    public GameObject bossWinText2;

    public GameObject winPanel;
    public GameObject losePanel;

    public GameObject bonusEarnText;

    public Text boostDurationText;

    bool canThrow = true;

    public AudioClip deadAudio;
    public AudioClip winAudio;

    string objectName = string.Empty;

    private void Awake()
    {
        axeCount = playerScript.axeCount;

        // The save loads only while loadOnce is set, and the flag is then cleared so later Awakes
        // skip it.
        if(playerData.loadOnce)
        {
            SaveSystem.LoadTheGame();
            playerData.loadOnce = false;
        }
    }

    void Start () {
        slowmotionBackPanel.SetActive(false);
        // The prefab path follows axeLevel, so the boss fight uses the player's current axe.
        axePrefab = Resources.Load<GameObject>("prefab/axes/" + playerData.axeLevel);

        Camera.main.GetComponent<ObjectPooler>().AddObject(axePrefab);

        // CreateAxe asks the pooler for copies by this name.
        objectName = axePrefab.name;

        deadAudio = Resources.Load<AudioClip>("sounds/snare(boss)");
        winAudio = Resources.Load<AudioClip>("sounds/SOUND EFFECT TADA");

        CreateAxe();	
	}
	
	void Update () {
        if (canThrow)
        {
            // Mouse input is honoured only in the Windows editor; devices go through the touch
            // loop below.
            if(Application.platform == RuntimePlatform.WindowsEditor && Input.GetMouseButtonDown(0))
            {
                // frictionLevel acts as a percent chance of a critical throw: with frictionLevel
                // 30, Range(0,100) yields 0 to 99 and the values 0 to 29 hit, which is 30%.
                if (Random.Range(0, 100) < (int)playerData.frictionLevel)
                {
                    axe.GetComponent<bossSceneAxe>().ThrowTheAxeCritical();
                }
                else
                {
                    axe.GetComponent<bossSceneAxe>().ThrowTheAxe(20f);
                }

                CreateAxe();
            }

            // Every touch that began this frame throws, so one multi-touch frame can throw several
            // axes, each followed by a fresh CreateAxe.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    if (Random.Range(0, 100) < (int)playerData.frictionLevel)
                    {
                        axe.GetComponent<bossSceneAxe>().ThrowTheAxeCritical();
                        // Only critical throws from touch input get the red, wider trail.
                        axe.GetComponent<TrailRenderer>().startColor = new Color(1.0f, 0, 0);
                        axe.GetComponent<TrailRenderer>().startWidth = 0.2f;
                    }
                    else
                    {
                        axe.GetComponent<bossSceneAxe>().ThrowTheAxe(20f);
                    }

                    CreateAxe();
                }
            }

        }


    }

    public void CreateAxe()
    {
        // The new axe becomes the one that the next input throws.
        axe = ObjectPooler.instance.Instantiate(objectName, transform.position + new Vector3(0.1f, 0, -4));

        // The swap runs only when an AxeScript is present; its firstVelocity, truncated to an int,
        // becomes the boss damage.
        if (axe.GetComponent<AxeScript>())
        {
            int tempdamage = (int)axe.GetComponent<AxeScript>().firstVelocity;

            Destroy(axe.GetComponent<AxeScript>());
            axe.AddComponent<bossSceneAxe>().damage = tempdamage;
        }

        // Keeps the held axe from falling or hitting anything while it waits to be thrown.
        axe.GetComponent<Rigidbody2D>().gravityScale = 0f;
        axe.GetComponent<CircleCollider2D>().enabled = false;
        axe.layer = LayerMask.NameToLayer("bossSceneAxe");
    }

    public void Dead()
    {
        // Clearing canThrow first stops Update from throwing or spawning more axes.
        canThrow = false;

        GetComponent<bossScenePlayerMove>().Dead();


        // The added Rigidbody2D with upward velocity and gravity makes the player hop up and then
        // fall.
        gameObject.AddComponent<Rigidbody2D>();

        GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5);
        GetComponent<Rigidbody2D>().gravityScale = 1;

        StartCoroutine(DeadCoroutine());
    }

    public void Win()
    {
        canThrow = false;

        GetComponent<AudioSource>().clip = winAudio;
        GetComponent<AudioSource>().time = 0.08f;
        GetComponent<AudioSource>().Play();

        StartCoroutine(WinCoroutine());
    }

    IEnumerator DeadCoroutine()
    {
        yield return new WaitForSeconds(1f);

        slowmotionBackPanel.SetActive(true);

        bossWinText1.GetComponent<TextLocalization>().UpdateText(21);
        bossWinText2.GetComponent<TextLocalization>().UpdateText(22);

        bossWinText1.transform.localScale = new Vector2(10, 10);

        GetComponent<AudioSource>().clip = deadAudio;
        GetComponent<AudioSource>().time = 0.13f;
        GetComponent<AudioSource>().Play();

        bossWinText1.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);

        yield return new WaitForSeconds(0.5f);

        GetComponent<AudioSource>().clip = deadAudio;
        GetComponent<AudioSource>().time = 0.13f;
        GetComponent<AudioSource>().Play();

        bossWinText2.transform.localScale = new Vector2(10, 10);
        bossWinText2.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack);

        yield return new WaitForSeconds(1f);

        losePanel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutQuart);

    }

    IEnumerator WinCoroutine()
    {
        bonusEarnText.transform.localScale = new Vector2(10, 10);
        bonusEarnText.transform.DOScale(new Vector2(1, 1), 1f).SetEase(Ease.InOutBack);

        // The bonus is the integer high score times the boss's bonusMultiple; a highScore of 120
        // with a multiple of 5 shows and adds 600 trunks.
        bonusEarnText.GetComponent<Text>().text = "Bonus\n" + ((int)playerData.highScore * GameObject.FindGameObjectWithTag("boss").GetComponent<BossHp>().bonusMultiple).ToString() + " coins!";

        playerData.trunks += (ulong)((int)playerData.highScore * GameObject.FindGameObjectWithTag("boss").GetComponent<BossHp>().bonusMultiple);

        // bonusDuration is divided by 60 to show minutes; 300 shows as 5 min.
        boostDurationText.text = (GameObject.FindGameObjectWithTag("boss").GetComponent<BossHp>().bonusDuration / 60).ToString() + " min";

        // Saving right after crediting the bonus makes the added trunks persist.
        SaveSystem.SaveTheGame();

        yield return new WaitForSeconds(1);

        winPanel.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutQuart);
    }
}
