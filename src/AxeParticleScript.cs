using UnityEngine;

// The particle effect that follows a thrown axe; AxeScript removes it when the slide ends.
public class AxeParticleScript : MonoBehaviour
{
    public void DestroyParticle()
    {
        Destroy(gameObject);
    }
}
