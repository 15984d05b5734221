using UnityEngine;

// The particle effect that follows a thrown axe; AxeScript hides it each time a slide ends (pet 6's
// relaunch ends a second slide), and the next scene load removes it.
public class AxeParticleScript : MonoBehaviour
{
    public void DestroyParticle()
    {
        gameObject.SetActive(false);
    }
}
