/*
 * On start, tweens the first child's height and the high-score text into view, awards half the
 * high score as bonus trunks, and plays the star particles at the camera's position with z set to
 * 50.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class thermometerScript : MonoBehaviour
{
    public GameObject target;
    public GameObject highScoreText;
    public GameObject highScoreBonusText;
    public GameObject starEffect;

    void Start()
    {
        transform.GetChild(0).DOScaleY(1f, 1f).SetEase(Ease.OutQuart);
        highScoreText.transform.DOScaleX(1f, 1f).SetEase(Ease.OutBack);

        // Integer division, so a high score of 25 gives 12.
        highScoreBonusText.GetComponent<Text>().text = "Bonus " + ((int)playerData.highScore / 2).ToString() + " coins!";
        playerData.trunks += (int)playerData.highScore / 2;


        GameObject.Find("starEffectObject").GetComponent<ParticleSystem>().Play();
        Vector3 starPosition = Camera.main.transform.position;
        starPosition.z = 50f;
        GameObject.Find("starEffectObject").GetComponent<ParticleSystem>().transform.
            position = starPosition;
    }
}
