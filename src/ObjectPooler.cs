/*
 * Keeps one stack of inactive copies per prefab so scripts can reuse objects instead of creating
 * new ones. Each stack is keyed by the copy's name without its "(Clone)" suffix. Start builds one
 * disabled copy for each prefab in poolingPrefab and places it under the scene object
 * "poolingObjectGroup"; AddObject does the same for a prefab added later. Instantiate(string) pops
 * a copy and activates it at a position, or clones a fresh one when the stack is empty.
 * ReturnThePrefab deactivates an object it handed out and pushes it back onto its stack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ObjectPooler : MonoBehaviour {

	public static ObjectPooler instance;


	public Dictionary<String, Stack<GameObject>> prefabsList;
	public List<GameObject> poolingPrefab;
	public List<GameObject> pooledObjects;


	// 우선 1개씩 미리 생성
	public void Start()
	{
		instance = this;
		if (poolingPrefab.Count == 0)
		{
			poolingPrefab = new List<GameObject>();
		}

		prefabsList = new Dictionary<string, Stack<GameObject>>();
		for (int i = 0; i < poolingPrefab.Count; i++)
		{
			Stack<GameObject> tmpStack = new Stack<GameObject>();
			GameObject tmpPrefab = Instantiate(poolingPrefab[i]);
			tmpPrefab.transform.SetParent(GameObject.Find("poolingObjectGroup").transform);
			tmpStack.Push(tmpPrefab);
			string str = tmpPrefab.name;
			// Unity names clones like "tree1-2(Clone)"; cutting at the last "(" leaves the key
			// "tree1-2", which callers pass to Instantiate.
			str =str.Remove(str.LastIndexOf("("));
			prefabsList.Add(str, tmpStack);
			tmpPrefab.SetActive(false);
		}
	}


	public void AddObject(GameObject obj)
	{
		poolingPrefab.Add(obj);
		Stack<GameObject> tmpStack = new Stack<GameObject>();
		GameObject tmpPrefab = Instantiate(obj);
		tmpPrefab.transform.SetParent(GameObject.Find("poolingObjectGroup").transform);
		tmpStack.Push(tmpPrefab);
		string str = tmpPrefab.name;
		str = str.Remove(str.LastIndexOf("("));
		prefabsList.Add(str, tmpStack);
		tmpPrefab.SetActive(false);
	}

	// 꺼내쓰는 친구들
	public GameObject Instantiate(string objectName)
	{
		return Instantiate(objectName, new Vector3(0, 0, 0));
	}
	public GameObject Instantiate(string objectName, Vector3 pos)
	{

		Stack<GameObject> objList;
		prefabsList.TryGetValue(objectName, out objList);

		if(objList.Count > 0) {
			GameObject tmpPrefab = objList.Pop();
			tmpPrefab.transform.parent = null;
			tmpPrefab.SetActive(true);
			tmpPrefab.transform.position = pos;
			tmpPrefab.transform.rotation = Quaternion.identity;
			// Each handed-out object is recorded here, because ReturnThePrefab accepts only
			// objects found in this list.
			pooledObjects.Add(tmpPrefab);
			return tmpPrefab;
		}
		else
		{
			for (int i = 0; i < poolingPrefab.Count; i++)
			{
				if (poolingPrefab[i].gameObject.name == objectName)
				{
					// Clones made here also get the "(Clone)" suffix, so ReturnThePrefab can later
					// strip it and find the same stack.
					var tmpPrefab = Instantiate(poolingPrefab[i], pos, Quaternion.identity);
					pooledObjects.Add(tmpPrefab);
					return tmpPrefab;
				} // if
			} // for
		}
		return null;
	}

	public Boolean ReturnThePrefab(GameObject prefab)
	{
		foreach (GameObject pooledGO in pooledObjects)
		{
			// Return the prefab to the pool, may choose to Destroy(prefab) instead.
			if (pooledGO == prefab)
			{
				prefab.transform.SetParent(GameObject.Find("poolingObjectGroup").transform);
				prefab.SetActive(false);
				Stack<GameObject>   objList;
				string str = prefab.name;
				str = str.Remove(str.LastIndexOf("("));
				prefabsList.TryGetValue(str, out objList);
				objList.Push(prefab);
				return true;
			}
		}
		return false;
	}
  
}
