/*
 * Loads the axe name sheet and builds the collection grid: one cell per axe plus a leading
 * current-axe cell, laid out four per row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CollectionSystem : MonoBehaviour {
    //Balance Sheet
    public static List<Dictionary<string, object>> axeNameSheet;

    public GameObject collectionPrefab;
    
    public GameObject collectionParent;

    private void Awake()
    {
        axeNameSheet = CSVReader.Read("balanceSheet");

        //Scroll View Size
        Vector2 tempVec = collectionParent.GetComponent<RectTransform>().sizeDelta;
        // Content height is 250 plus 500 per row; axeCount 7 gives 8 cells, which is 2 rows, for a
        // height of 1250.
        tempVec.y = 250 + (500) * Mathf.Ceil((playerScript.axeCount + 1) / 4f);

        Debug.Log(playerScript.axeCount + 1);
        collectionParent.GetComponent<RectTransform>().sizeDelta = tempVec;
    }

    void Start()
    {
        for (int i = -1; i < playerScript.axeCount; i++)
        {
            GameObject newItem = Instantiate(collectionPrefab, collectionParent.transform);
            newItem.transform.localScale = new Vector2(1,1);
            // Because i starts at -1, the current-axe cell takes slot 0; slot k sits in column k%4
            // and row k/4.
            newItem.transform.localPosition = new Vector2(150 + 430 * ((i + 1) % 4), -250 - 500 * ((i + 1) / 4));
            newItem.GetComponent<CollectionItems>().UpdateItem(i);
        }
    }
}
