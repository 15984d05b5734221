/*
 * Every tab belonging to a shopTabButton-tagged object is hidden first, so this button's tab ends
 * up as the one shown.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class shopTabButtonScript : MonoBehaviour
{
    public GameObject myTab;
    public void ShowTab(BaseEventData ev)
    {
        foreach (GameObject i in GameObject.FindGameObjectsWithTag("shopTabButton"))
        {
            i.GetComponent<shopTabButtonScript>().myTab.SetActive(false);
        }
        myTab.SetActive(true);
    }
}
