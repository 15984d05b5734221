/*
 * Pops a pet icon in to scale 192 at advancedPosition over 0.2 s and shrinks it back to zero;
 * PetDisplaySystem calls the two in turn.
 */
using UnityEngine;
using DG.Tweening;

public class BirdScript : MonoBehaviour {

    public Vector3 advancedPosition;

	public void Display()
    {
        transform.DOScale(new Vector3(192, 192, 1), .2f).SetEase(Ease.InOutBack);
        transform.DOLocalMove(advancedPosition, .2f).SetEase(Ease.InOutBack);
    }

    public void DestoryBird()
    {
        transform.DOScale(new Vector3(0, 0, 0), .2f).SetEase(Ease.OutQuart);
    }
}
