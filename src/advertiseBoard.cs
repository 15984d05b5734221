/*
 * Shows the ad manager's static texture as a sprite on whichever SpriteRenderer or Image this
 * object has. It retries every frame until the texture exists. Taps are forwarded to the ad
 * manager's redirection.
 */
using UnityEngine;
using UnityEngine.UI;

public class advertiseBoard : MonoBehaviour {
    /// <summary>
    /// Set once a texture has been found, so Update stops rebuilding the sprite each frame.
    /// </summary>
    bool isUpdated = false;

    private void Start()
    {
        UpdatePanel();
    }

    void Update()
    {
        if (isUpdated==false) { UpdatePanel(); }
    }

    public void CallRedirection()
    {
        selfAdsManager.instance.GetRedirection();
    }

    void UpdatePanel() {
        if (selfAdsManager.adTexture != null) {
            if (GetComponent<SpriteRenderer>() != null)
            {
                transform.localScale = new Vector2(0.15f, 0.15f);
                // The rect spans the whole texture and the pivot (0.5, 0.5) centres the sprite.
                GetComponent<SpriteRenderer>().sprite = Sprite.Create(selfAdsManager.adTexture, new Rect(0, 0, selfAdsManager.adTexture.width, selfAdsManager.adTexture.height), new Vector2(0.5f, 0.5f));               
                
            }
            else if(GetComponent<Image>() != null)
            {
                transform.localScale = new Vector2(1f, 1f);
                GetComponent<Image>().sprite=Sprite.Create(selfAdsManager.adTexture, new Rect(0, 0, selfAdsManager.adTexture.width, selfAdsManager.adTexture.height), new Vector2(0.5f, 0.5f));
            }
            isUpdated = true;
        }

    }
}
