using UnityEngine;

public class BillBoard : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the camera rotation each frame so the sprite always faces the camera plane.
        this.transform.rotation = Camera.main.transform.rotation;
    }
}
