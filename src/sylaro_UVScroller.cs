using UnityEngine;

public class sylaro_UVScroller : MonoBehaviour
{
    public int targetMaterialSlot = 0;
    public float speedY = 0.5f;
    private Renderer myrender;//랜더러를 가져온다
    public float speedX;
    private float timeWentX;
    private float timeWentY;
    // Use this for initialization
    void Start()
    {
        myrender = GetComponent<Renderer>();
    }
    void Update()
    {
        // Offsets accumulate without wrapping. Renderer.materials gives this renderer its own
        // material instances, so other users of the material are unaffected.
        timeWentY += Time.deltaTime * speedY;//시간*상수 ==>위치가 되므로 쌓일수록 더 늘어남=>uvscroll
        timeWentX += Time.deltaTime * speedX;
        myrender.materials[targetMaterialSlot].SetTextureOffset("_MainTex", new Vector2(timeWentX, timeWentY));//랜더러의 머테리얼의 텍스쳐.2d벡터의 오프셋을 설정한다
    }
}
