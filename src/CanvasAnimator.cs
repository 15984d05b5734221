/*
 * Plays a sprite-frame animation on a UI Image, optionally looping a sub-range of frames and
 * firing a per-frame callback when a frame becomes current. Each frame Update picks the stepping
 * mode from imageSpeed. Above 60 it advances once per rendered frame. Above 0 and up to 60, a
 * self-restarting coroutine advances every 1/imageSpeed real seconds. At 0 or below, playback
 * stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CanvasAnimator : MonoBehaviour {
	private int partIndexStart = -1;
	private int partIndexEnd = -1;

	private int index = 0;
	public Sprite[] animationResources;

	public float imageSpeed = 60;
	private Image mySprite;
    private Coroutine frameCoroutine;
	public delegate void advancedEvent ();
	public advancedEvent[] frameEvents;

    public void UpdateFrameEvent () {
        // Recreating the array clears every registered callback; call it after replacing
        // animationResources so the lengths match.
        frameEvents = new advancedEvent[animationResources.Length]; 	
	}

	void Start () {
		mySprite = GetComponent<Image> ();
		mySprite.sprite = animationResources [index];
		SetPlayPart (0, 1);
        frameEvents = new advancedEvent[animationResources.Length];
    }
		
    void Update() {
        mySprite.sprite = animationResources[index];
        if (imageSpeed > 60) {
            if (frameCoroutine != null) StopCoroutine(frameCoroutine);
            frameCoroutine = null;
            ShowNextFrame();
        }else if (imageSpeed > 0) {
            if (frameCoroutine == null) frameCoroutine = StartCoroutine(ShowNextFrameCoroutine());
        } else {
            if (frameCoroutine != null) StopCoroutine(frameCoroutine);
            frameCoroutine = null;
        }
    }

    public void SetPlayPart(int startIndex,int endIndex) {
        this.partIndexStart = startIndex;
        this.partIndexEnd = endIndex;
    }
    
	public void ClearPart() {
		partIndexStart = -1;
		partIndexEnd = -1;
	}

    private void ShowNextFrame() {
        // With no end set, playback runs to the last frame and wraps to partIndexStart, or to 0 if
        // no start is set; with an end set it wraps after that index, e.g. part (0,1) gives
        // 0,1,0,1.
        if (partIndexEnd == -1) {
            if (index == animationResources.Length - 1) {
                if (partIndexStart == -1) index = 0;
                else index = partIndexStart;
            } else {
                index += 1;
            }
        } else {
            if (index == partIndexEnd) {
                if (partIndexStart == -1) {
                    index = 0;
                } else {
                    index = partIndexStart;
                }
            } else {
                index += 1;
            }
        }
        if (frameEvents[index] != null) frameEvents[index]();
    }

    IEnumerator ShowNextFrameCoroutine() {
        ShowNextFrame();
        yield return new WaitForSecondsRealtime(1 / imageSpeed);
        // Each run starts and stores its successor, so Update can stop the chain through
        // frameCoroutine.
        frameCoroutine = StartCoroutine(ShowNextFrameCoroutine());
    }

    public void SetIndex(int _index) {
        index = _index;
		if (frameEvents[index] != null) frameEvents[index]();
    }

    public int GetIndex() {
        return index;
    }
}
