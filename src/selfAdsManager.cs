/*
 * Keeps one persistent instance across scenes. It holds static ad state (texture, name, file name)
 * and an isReward flag, which the ad display scripts read each frame.
 */
using UnityEngine;

public class selfAdsManager : MonoBehaviour {
    public static selfAdsManager instance;
    public static int rewardDate = -1;
    public static Texture2D adTexture;
    public static string adName;
    public static string fileName;
    public bool isReward = false;
    public string serverAddress = "http://203.0.113.10:3000/";
    void Start()
    {
        // Later copies destroy themselves, so the first instance and its static state persist.
        if(instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
            GetDateValidation();
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    public void GetDateValidation()
    {
        //0807===>완전 오프라인으로 출시한다
    }
    public void GetRedirection()
    {
        //0807===>완전 오프라인으로 출시한다
    }
    
}
