/*
 * Shows pet icons one at a time. EnqueueBirdDisplay queues a pet's object, Update starts the
 * coroutine when it is idle, and each icon stays up 0.8 s before shrinking, so three queued pets
 * take about 2.4 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class PetDisplaySystem: MonoBehaviour {


    public static PetDisplaySystem instance;

    private Queue<GameObject> birdQueue;

    public GameObject[] pets;

    /// <summary>
    /// True while the coroutine drains the queue, so Update never starts a second one.
    /// </summary>
    bool isIenumeratorStarted;

    void Start()
    {
        instance = this;
        birdQueue = new Queue<GameObject>();
    }

    void Update()
    {
        if(!isIenumeratorStarted && birdQueue.Count > 0)
        {
            StartCoroutine(BirdDisplayCoroutine());
        }
    }

    public void EnqueueBirdDisplay(int petNum)
    {
        Debug.Log(pets[petNum]);
        birdQueue.Enqueue(pets[petNum]);
    }

    IEnumerator BirdDisplayCoroutine()
    {
        isIenumeratorStarted = true;

        while(birdQueue.Count > 0)
        {
            GameObject bird = birdQueue.Dequeue();
            bird.GetComponent<BirdScript>().Display();
            yield return new WaitForSeconds(.8f);
            bird.GetComponent<BirdScript>().DestoryBird();
        }

        isIenumeratorStarted = false;
    }
}
