using UnityEngine;

public class sylaro_rotate : MonoBehaviour
{
    public float rotate_x;
    public float rotate_y;
    public float rotate_z;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rates are degrees per second; deltaTime keeps speed independent of frame rate.
        this.transform.Rotate(rotate_x * Time.deltaTime, rotate_y * Time.deltaTime, rotate_z * Time.deltaTime);//회전효과를 내고
    }
}
