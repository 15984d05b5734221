/*
 * Drives one cell of the axe collection grid: it shows an axe sprite and a localized name, greys
 * out axes above the player's axeLevel, and lets a tap choose the cell's axeId as
 * playerData.skinId. UpdateItem fills the cell using the child Image and Text cached in Awake. A
 * release within 10 pixels of the press counts as a tap. After a selection, every tagged
 * collection item re-checks its outline so the highlight follows the new skinId.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CollectionItems : MonoBehaviour
{
    /// <summary>
    /// -1 marks the player's current-axe cell; other values pick the sprite under
    /// ImageResources/axes and the row of axeNameSheet.
    /// </summary>
    public int axeId;

    public Image axeImage;
    public Text axeTitle;

    GraphicRaycaster gr;
    PointerEventData ped;

    Vector2 touchLocation;
    Vector2 endLocation;

    private void Awake()
    {
        axeImage = transform.GetChild(0).GetComponent<Image>();
        axeTitle = transform.GetChild(1).GetComponent<Text>();

        gr = GameObject.Find("Canvas").GetComponent<GraphicRaycaster>();
        ped = new PointerEventData(null); //Create Point Event Data
    }

    private void Update()
    {
        #region SwipeCode
        if (Input.GetMouseButtonDown(0))
        {
            touchLocation = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            endLocation = Input.mousePosition;

            // Straight-line pointer travel in pixels between press and release; press (100,100)
            // and release (106,108) give sqrt(36+64) = 10, which still counts as a tap.
            float distance = Mathf.Sqrt(Mathf.Pow(touchLocation.x - endLocation.x, 2) + Mathf.Pow(touchLocation.y - endLocation.y, 2));

            ped.position = Input.mousePosition; //Set Position to mouse position
            List<RaycastResult> results = new List<RaycastResult>();
            gr.Raycast(ped, results);

            if (distance <= 10f)
            {
                // Only the topmost UI hit counts, so a release over an overlapping element does
                // not select this cell.
                if (results.Count > 0 && results[0].gameObject == gameObject)
                {
                    // Locked axes, whose id is above the current axeLevel, cannot be chosen; the
                    // -1 cell passes whenever axeLevel is non-negative.
                    if ((int)playerData.axeLevel >= axeId)
                    {
                        SelectThis();

                        // Every cell is refreshed, this one included, because the previously
                        // highlighted cell has no other way to learn that skinId changed.
                        foreach (GameObject item in GameObject.FindGameObjectsWithTag("collectionItem"))
                        {
                            item.GetComponent<CollectionItems>().IsSelected();
                        }
                    }
                }
            }
        }
        #endregion
    }

    #region UpdatedCode
    public void UpdateItem(int _axeId)
    {
        axeId = _axeId;
        IsSelected();

        // The current-axe cell shows the sprite and name for axeLevel rather than for its own id.
        if(axeId == -1)
        {
            axeImage.sprite = Resources.Load <Sprite>("ImageResources/axes/" + playerData.axeLevel);

            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                axeTitle.text = "현재 도끼";
            }
            else
            {
                axeTitle.text = "(Current) " + CollectionSystem.axeNameSheet[(int)playerData.axeLevel]["engName"].ToString();
            }
        }
        else
        {

            axeImage.sprite = Resources.Load<Sprite>("ImageResources/axes/" + axeId);

            // Locked axe: a black silhouette, a hidden name and a dimmed cell background.
            if ((int)playerData.axeLevel < axeId)
            {
                axeImage.color = new Color(0, 0, 0);
                axeTitle.text = "???";
                GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);

            }
            else
            {
                if (Application.systemLanguage == SystemLanguage.Korean)
                {
                    axeTitle.text = CollectionSystem.axeNameSheet[axeId]["korName"].ToString();
                }
                else
                {
                    axeTitle.text = CollectionSystem.axeNameSheet[axeId]["engName"].ToString();
                }
            }
        }
    }
    #endregion

    public void IsSelected()
    {
        // A thick orange outline marks the cell matching skinId; every other cell gets the thin
        // black default.
        if((int)playerData.skinId == axeId)
        {
            GetComponent<Outline>().effectDistance = new Vector2(10, 10);
            GetComponent<Outline>().effectColor = new Color(1f, 0.39f, 0f);
        }
        else
        {
            GetComponent<Outline>().effectDistance = new Vector2(5, 5);
            GetComponent<Outline>().effectColor = new Color(0, 0, 0);
        }
    }

    public void SelectThis()
    {
        playerData.skinId = axeId;

        // Playback starts 0.1 seconds into the clip.
        GetComponent<AudioSource>().time = 0.1f;
        GetComponent<AudioSource>().Play();
    }

}
