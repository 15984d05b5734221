/*
 * Moves a thrown axe through gliding, falling and scoring. Before the throw, frame-event callbacks
 * keep it posed to the parent character's animation. ThrowTheAxe, and optionally
 * AddForceAfterSlowMotion, launch it horizontally with spin. Update then runs three phases keyed
 * on horizontal speed: gravity-free gliding with per-frame decay, falling once below 15, and
 * settlement once below 0.5. Settlement may relaunch once through pet 6; otherwise it adds pet and
 * bonus trunks to playerData and opens messageScript.ShowResult, either directly or through
 * HighScoreDelay when a new high score is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;

public class AxeScript : MonoBehaviour
{  
    /// <summary>
    /// Set only at the end of ThrowTheAxe; until then Update leaves the rigidbody alone.
    /// </summary>
    public  bool isThrowedOnce;
    public  float firstVelocity;
    /// <summary>
    /// Seconds of zero drag after a launch, after which the drag coroutines set drag to 1; the pet
    /// 6 relaunch waits half of it.
    /// </summary>
    public  float DelayDragTime;
    /// <summary>
    /// Launch force is kept so the pet 6 relaunch can repeat the original speed and spin, and so
    /// the pet 9 bonus can test for a force of exactly 200.
    /// </summary>
    float savedForce;
    /// <summary>
    /// Guards settlement, so trunks are paid and the result panel is opened a single time per
    /// throw.
    /// </summary>
    bool resultOnce = true;
    /// <summary>
    /// True during gliding, while vertical speed is held at zero; the pet 6 relaunch sets it again.
    /// </summary>
    bool onceGround = true;
    /// <summary>
    /// Allows the pet 6 relaunch at most once per throw.
    /// </summary>
    bool petBoostOnce = true;
    bool reachHighScoreOnce = true;
    /// <summary>
    /// Seconds skipped at the start of the throw sound.
    /// </summary>
    float throwSoundTerm = 0.1f;
    GameObject particlePrefab;
    GameObject particleInstance;
    Coroutine axeSoundCoroutine;
    float prevY;

    /// <summary>
    /// Lets OnDestroy unsubscribe only when Start actually subscribed.
    /// </summary>
    bool frameEventsAdded;

    

	// Use this for initialization
	void Start ()
    {
        particlePrefab = Resources.Load<GameObject>("prefab/effect/par1");

        // Each handler snaps the axe's local pose to match one frame of the parent's animation
        // while it is still held.
        transform.parent.GetComponent<AdvancedAnimator>().frameEvents[0] += AdjustLocateWhenFrameIdle0;
        transform.parent.GetComponent<AdvancedAnimator>().frameEvents[1] += AdjustLocateWhenFrameIdle1;
        transform.parent.GetComponent<AdvancedAnimator>().frameEvents[3] += AdjustLocateWhenReadyToThrow;

        frameEventsAdded = true;

        // A skin id of -1 keeps the sprite already on the child renderer.
        if(playerData.skinId != -1)
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ImageResources/axes/" + playerData.skinId);
        }

        // With a delay configured, the axe starts with no drag, and DelayDragCoroutine switches
        // drag to 1 later.
        if(DelayDragTime > 0f)
            GetComponent<Rigidbody2D>().drag = 0f;
        
	}

    void Update()
    {
        // Gliding: horizontal speed shrinks by the linearDrag fraction every frame and vertical
        // speed is forced to 0; for example, 100 with a linearDrag of 0.02 becomes 98.
        if(isThrowedOnce && onceGround)
        {
            float vX = GetComponent<Rigidbody2D>().velocity.x;
            GetComponent<Rigidbody2D>().velocity = new Vector2(vX - (vX * (float)playerData.linearDrag), 0);
        }

        prevY = transform.position.y;
        
        // Below 15 the axe stops gliding: gravity is switched on and the trail particle is
        // dismissed. This branch runs again only if the pet relaunch resets onceGround.
        if(GetComponent<Rigidbody2D>().velocity.x < 15 && onceGround && isThrowedOnce)
        {
            GetComponent<Rigidbody2D>().gravityScale = 1;
            particleInstance.GetComponent<AxeParticleScript>().DestroyParticle();
            onceGround = false;
        }

        if((GetComponent<Rigidbody2D>().velocity.x < .5f) && isThrowedOnce && resultOnce)
        {
            // Pet 6 relaunches the axe at the original launch speed and spin and puts it back into
            // gliding. Drag returns after half the usual delay.
            if(petBoostOnce && (int)playerData.pets[6] > 0)
            { 
                PetDisplaySystem.instance.EnqueueBirdDisplay(6);
                GetComponent<Rigidbody2D>().velocity = new Vector2((savedForce * firstVelocity / 10), 0);
                StartCoroutine(DelayDragCoroutineByZombie());
                GetComponent<Rigidbody2D>().drag = 0f;
                transform.position += new Vector3(0, .1f, 0);
                GetComponent<Rigidbody2D>().AddTorque(-savedForce / 2);
                GetComponent<Rigidbody2D>().gravityScale = 0;
                petBoostOnce = false;
                onceGround = true;
            }
            else
            {
                // Hides the chop count group by flattening its y scale, as chopCountText does at
                // start.
                GameObject.Find("chopCountGroup").transform.localScale = new Vector2(1, 0);
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                GetComponent<Rigidbody2D>().angularVelocity = 0f;

                // Pet bonuses add multiples of the round's getTrunks directly to the stored total.
                // The base getTrunks is added later by messageScript.GetTrunks, so 20 trunks with
                // pet 1 pay 100 here plus 20 on confirm.
                if (savedForce == 200f && (int)playerData.pets[9] > 0)
                {
                    playerData.trunks += (int)playerData.getTrunks * 2;
                    PetDisplaySystem.instance.EnqueueBirdDisplay(9);
                }
                if((int)playerData.pets[1] > 0)
                {
                    playerData.trunks += (int)playerData.getTrunks * 5;
                    PetDisplaySystem.instance.EnqueueBirdDisplay(1);
                }
                if ((int)playerData.pets[10] > 0)
                { 
                    // Random.Range with ints excludes the upper bound, so the multiplier is 5 to
                    // 10; a roll of 7 shows "Gold + 700%".
                    int temp = Random.Range(5, 11);
                    playerData.trunks += (int)playerData.getTrunks * temp;
                    PetDisplaySystem.instance.EnqueueBirdDisplay(10);
                    GameObject.Find("treasurePetText").GetComponent<Text>().text = "Gold + " + (temp * 100).ToString() + "%";
                }
			    
                // A new high score is stored and marked with the thermometer at the axe's x. The
                // result panel then waits 1.5 s in HighScoreDelay; otherwise it opens immediately.
                if ((int)playerData.getTrunks > (int)playerData.highScore)
                {
                    playerData.highScore = playerData.getTrunks;
                    Camera.main.GetComponent<TreeCreator>().thermometer.SetActive(true);

                    Vector3 temp = Camera.main.GetComponent<TreeCreator>().thermometer.transform.position;
                    temp.x = transform.GetChild(0).position.x;
                    Camera.main.GetComponent<TreeCreator>().thermometer.transform.position = temp;

                    StartCoroutine(HighScoreDelay());
                    Camera.main.GetComponent<AudioSource>().Play();
                }
                else
                {
                    Camera.main.GetComponent<messageScript>().ShowResult();

                    // On bonus rounds pet 3 pays four times getTrunks. With the base amount added
                    // on confirm, that makes 5x, the figure bossBonusTextByPet shows.
                    if (BonusTimerSystem.timerInstance.GetBonusStatus())
                    {
                        BonusTimerSystem.timerInstance.BonusEarnAnimation();

                        if ((int)playerData.pets[3] > 0)
                            playerData.trunks += (int)playerData.getTrunks * 4;
                        else
                            playerData.trunks += (int)playerData.getTrunks;
                    }
                }
                resultOnce = false;
            }
        }
	}

    void AdjustLocateWhenFrameIdle0()
    {
        transform.localPosition = new Vector3(0.1f, 0f, -4);
        transform.localEulerAngles = new Vector3(0f, 0f, 0f);
    }
    void AdjustLocateWhenFrameIdle1()
    {
        transform.localPosition = new Vector3(0.1f, -0.04f, -4);
        transform.localEulerAngles = new Vector3(0f, 0f, 0f);
    }
    void AdjustLocateWhenReadyToThrow()
    {
        transform.localPosition = new Vector3(-0.383f, 0.206f, -4);
        transform.localEulerAngles = new Vector3(0f, 0f, 108.481f);
    }

    //　외부에서 도끼를 스윙하게 만드는 함수
    public void ThrowTheAxe(float force)
    {
        savedForce = force;
        
        transform.localPosition = new Vector3(0, 0, -4);
        transform.localEulerAngles = new Vector3(0, 0, 0);
        
        // Launch speed is force * firstVelocity / 10, so a force of 200 with firstVelocity 5 gives
        // 100. The negative torque spins the axe clockwise.
        GetComponent<Rigidbody2D>().velocity = new Vector2((force * firstVelocity/10), 0);
        GetComponent<Rigidbody2D>().AddTorque(-force / 2);
        // This trail particle is dismissed through AxeParticleScript when gliding ends in Update.
        particleInstance = Instantiate(particlePrefab); 
        GetComponent<AudioSource>().Play();
        // Starts playback past the first throwSoundTerm seconds of the clip.
        GetComponent<AudioSource>().time = throwSoundTerm; 
        StartCoroutine(DelayDragCoroutine());

        // Set last, so Update's flight logic starts only once velocity and particle are in place.
        isThrowedOnce = true;
    }

    // 슬로우 손동작이 추가되었으므로 한번더 속도 가산
    public void AddForceAfterSlowMotion(float force)
    {
        // Replaces the current velocity with 1.5 times the launch formula. The DelayDragCoroutine
        // started by ThrowTheAxe keeps running alongside the new one.
        GetComponent<Rigidbody2D>().velocity = new Vector2((force * firstVelocity / 10) * 1.5f, 0);
        GetComponent<Rigidbody2D>().AddTorque(-force / 2);

        StartCoroutine(DelayDragCoroutine());
    }

    public void OnDestroy()
    {
        if(frameEventsAdded)
        {
            // Null checks skip events whose delegate is already empty.
            if(transform.parent.GetComponent<AdvancedAnimator>().frameEvents[0] != null)
                transform.parent.GetComponent<AdvancedAnimator>().frameEvents[0] -= AdjustLocateWhenFrameIdle0;

            if (transform.parent.GetComponent<AdvancedAnimator>().frameEvents[1] != null)
                transform.parent.GetComponent<AdvancedAnimator>().frameEvents[1] -= AdjustLocateWhenFrameIdle1;

            if (transform.parent.GetComponent<AdvancedAnimator>().frameEvents[3] != null)
                transform.parent.GetComponent<AdvancedAnimator>().frameEvents[3] -= AdjustLocateWhenReadyToThrow;
        }
    }

    /// <summary>
    /// Gives the high-score display 1.5 s before opening the result panel and applies the same
    /// bonus-timer payout as Update's non-record path. It then hides the thermometer and the
    /// newHighScore object, which GameObject.Find locates only while it is active.
    /// </summary>
    IEnumerator HighScoreDelay()
    {
        yield return new WaitForSeconds(1.5f);
        Camera.main.GetComponent<messageScript>().ShowResult();


        if (BonusTimerSystem.timerInstance.GetBonusStatus())
        {
            BonusTimerSystem.timerInstance.BonusEarnAnimation();

            if ((int)playerData.pets[3] > 0)
                playerData.trunks += (int)playerData.getTrunks * 4;
            else
                playerData.trunks += (int)playerData.getTrunks;
        }

        Camera.main.GetComponent<TreeCreator>().thermometer.SetActive(false);
        GameObject.Find("newHighScore").SetActive(false);
    }

    /// <summary>
    /// Ends the drag-free window after DelayDragTime seconds.
    /// </summary>
    IEnumerator DelayDragCoroutine()
    {
        yield return new WaitForSeconds(DelayDragTime);
        GetComponent<Rigidbody2D>().drag = 1f;
    }
    /// <summary>
    /// Used after the pet 6 relaunch, with half the delay.
    /// </summary>
    IEnumerator DelayDragCoroutineByZombie()
    {
        yield return new WaitForSeconds(DelayDragTime / 2);
        GetComponent<Rigidbody2D>().drag = 1f;
    }
}
