/*
 * Shows and sells friction upgrades paid in trunks. The price for level L is int(1.5^L × 10) up to
 * level 46 and doubles for each level beyond. Update greys the button while trunks fall short, and
 * UpgradeFriction charges the price, raises the level, cuts linearDrag and refreshes both labels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class frictionUpgradeButton : MonoBehaviour {
    public Text costText;
    public Text levelText;
    float powerOrigin = 1.5f;
    public void Start () {
        if (playerData.frictionLevel < 47) {
            // E.g. level 0 costs 10, level 1 costs 15, and level 2 costs int(22.5) = 22.
            costText.text = ((int)(Mathf.Pow(powerOrigin,playerData.frictionLevel) * 10)).ToString();
        }
        else {
            // From level 47 on, the price starts from the level-46 value, about 1.27 billion,
            // which still fits in int, and doubles per extra level.
            ulong ttrunks = (ulong)((int)(Mathf.Pow(powerOrigin, 46) * 10));
            for (int i = 0; i < playerData.frictionLevel - 46; i++) {
                ttrunks *= 2;
            }
            costText.text = ttrunks.ToString();
        }
        levelText.text = "LV" + (playerData.frictionLevel + 1).ToString();
    }

    public void Update() {
        // Computes the same price as the labels, with each doubling past level 46 done as one left
        // shift.
        if (playerData.trunks >= (ulong)((int)(Mathf.Pow(powerOrigin, Mathf.Min(playerData.frictionLevel, 46)) * 10)) << Mathf.Max(playerData.frictionLevel - 46, 0)) {
            GetComponent<Image>().color = new Color(1, 1, 1);
        }else {
            GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f);
        }
    }

    public void UpgradeFriction (BaseEventData ev) {
        ulong a;
        if (playerData.frictionLevel < 47) {
            a = (ulong)((int)(Mathf.Pow(powerOrigin, playerData.frictionLevel) * 10));
        }else {
            a = (ulong)((int)(Mathf.Pow(powerOrigin, 46) * 10));
            for(int i = 0;i < playerData.frictionLevel - 46;i++) {
                a *= 2;
            }
        }
        if (playerData.trunks >= a) {
            playerData.trunks -= a;
            playerData.frictionLevel += 1;
            // Dividing by 10 and then multiplying by 9 keeps 90% of the drag per level, e.g. 1.0
            // becomes 0.9.
            playerData.linearDrag = playerData.linearDrag / 10f;
            playerData.linearDrag = playerData.linearDrag * 9f;
            if (playerData.frictionLevel < 47) {
                a = (ulong)((int)(Mathf.Pow(powerOrigin, playerData.frictionLevel) * 10));
            }
            else {
                a = (ulong)((int)(Mathf.Pow(powerOrigin, 46) * 10));
                for (int i = 0; i < playerData.frictionLevel - 46; i++) {
                    a *= 2;
                }
            }
            costText.text = a.ToString();
            levelText.text = "LV" + (playerData.frictionLevel + 1).ToString();
        }
    }
}
