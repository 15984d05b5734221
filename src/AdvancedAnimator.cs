using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Cycles animationResources on the SpriteRenderer, optionally within a part range, and runs any
/// event registered for each frame reached.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class AdvancedAnimator : MonoBehaviour
{
    public delegate void advancedEvent();
    //not public members
    private int index;  // this is lastframenumber
    private SpriteRenderer mySprite;        //my sprite render
    private Coroutine frameCoroutine;       //background coroutine

    //public members
    public float imageSpeed = 60;           //animation speed. 60 = motion of physical and 0 = freeze
    public Sprite[] animationResources;     //motion frames
    public advancedEvent[] frameEvents;     

    // Remember partIndexStart must bigger than -1 and partIndexEnd must less than animationResources.Length ex 0, 3
    private int partIndexStart = -1;        //start Index of animation part
    private int partIndexEnd = -1;          //end index of animation part
    public void UpdateFrameEvent()
    {
        // Replaces the array and drops every registered event; its length matches
        // animationResources so any frame index can hold one.
        frameEvents = new advancedEvent[animationResources.Length];
    }
    // Start is called before the first frame update
    void Start()
    {
        mySprite = GetComponent<SpriteRenderer>();  //my sprite render get
        mySprite.sprite = animationResources[index];    //lastframe resource
        // By default only frames 0 and 1 play; ClearPart lets the full set loop.
        SetPlayPart(0, 1);                          //if you want play part, u change value
        // Start recreates frameEvents, so events registered before Start are lost.
        frameEvents = new advancedEvent[animationResources.Length];
    }

    // Update is called once per frame
    void Update()
    {
        mySprite.sprite = animationResources[index];    //lastframe
        // Above 60, one frame advances per Update instead of per timer tick, so the speed then
        // follows the frame rate.
        if (imageSpeed > 60)                    //max case
        {
            if (frameCoroutine != null)     
            {
                StopCoroutine(frameCoroutine);  //background coroutine stop
                frameCoroutine = null;
            }
            ShowNextFrame();    //Imediately play
        }
        else if (imageSpeed > 0)                                //Normal case
        {
            if (frameCoroutine == null)                         //background coroutine this is null
            {
                // The coroutine reschedules itself, so a new one is started only when none is
                // running.
                frameCoroutine = StartCoroutine(ShowNextFrameCoroutine());  //containing Yield WaitForSecondRealTime less than 60
            }
        }
        else                                    //Stop motion or Freeze
        {
            if (frameCoroutine != null)     
            {
                StopCoroutine(frameCoroutine);  //background coroutine stop
                frameCoroutine = null;
            }
        }
    }
    //Animation can play part
    public void SetPlayPart(int startIndex, int endIndex)
    {
        partIndexStart = startIndex;
        partIndexEnd = endIndex;
    }
    public void ClearPart()
    {
        partIndexStart = -1;
        partIndexEnd = -1;
    }
    /// <summary>
    /// The index wraps at partIndexEnd when set, else at the last frame. It wraps to partIndexStart
    /// when set, else to 0. For example, part (0,1) plays 0,1,0,1.
    /// </summary>
    private void ShowNextFrame()                //Normal frame move
    {
        //Count change
        if (partIndexEnd == -1)     //if not partial animation
        {
            if (index == animationResources.Length - 1) //final frame
            {
                if (partIndexStart == -1)           //Not partial animation
                {
                    index = 0;                      //orign index is 0
                }
                else                                    //Partial animation
                {
                    index = partIndexStart;         //orign index is PartIndexStart
                }
            }
            else                        //Not final frame
            {
                index++;                //Index increase
            }
        }
        else//if partial animation
        {
            if (index == partIndexEnd)  //final frame
            {
                if (partIndexStart == -1)           //Not partial animation
                {
                    index = 0;                      //orign index is 0
                }
                else                                //Partial animation
                {
                    index = partIndexStart;         //orign index is PartIndexStart
                }
            }
            else                        //Not final frame
            {
                index++;                //Index increase
            }
        }

        //frame event invoke
        if (frameEvents[index] != null)
        {
            frameEvents[index]();
        }
    }
    private IEnumerator ShowNextFrameCoroutine()
    {
        ShowNextFrame();
        // The wait is real time, unaffected by Time.timeScale; speed 30 gives about 0.033 s per
        // frame.
        yield return new WaitForSecondsRealtime(1 / imageSpeed);
        frameCoroutine = StartCoroutine(ShowNextFrameCoroutine());
    }
    /// <summary>
    /// No bounds check; _index must be within frameEvents. That frame's event runs at once.
    /// </summary>
    public void SetIndex(int _index)
    {
        index = _index;
        if (frameEvents[index] != null)
        {
            frameEvents[index]();
        }
    }
    public int GetIndex()
    {
        return index;
    }
}
