/*
 * Spawns an endless stream of randomly chosen tree prefabs at x -7, pausing 0.3 to 1 second
 * between spawns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossSceneTreeSystem : MonoBehaviour {

    public GameObject[] treePrefabs;
	// Use this for initialization
	void Start () {
        StartCoroutine(CreateTreeCoroutine());
	}
	
    IEnumerator CreateTreeCoroutine()
    {
        while(true)
        {
            GameObject temptree = Instantiate(treePrefabs[UnityEngine.Random.Range(0, treePrefabs.Length)]);

            // Child 0 carries the movement script, so swapping its TreeScript for
            // BossSceneTreeScript makes the whole tree drift right and remove itself.
            Destroy(temptree.transform.GetChild(0).GetComponent<TreeScript>());
            temptree.transform.GetChild(0).gameObject.AddComponent<BossSceneTreeScript>();

            temptree.transform.position = new Vector3(-7f, -1.7f, 10f);

            yield return new WaitForSeconds(UnityEngine.Random.Range(0.3f, 1f));

        }
    }
}
