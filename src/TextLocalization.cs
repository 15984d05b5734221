using UnityEngine;
using UnityEngine.UI;

public class TextLocalization : MonoBehaviour {

    public int stringId;
    bool shrunk;

    private void Start()
    {
        UpdateText(stringId);
    }

    public void UpdateText(int id)
    {
        // string id로 변경될 텍스트 csv 파일의 id 값을 지정해준다.
        stringId = id;
        GetComponent<Text>().text = playerData.GetTranslation(stringId);
        if (Application.systemLanguage == SystemLanguage.Korean && !shrunk)
        {
            // Shrinks Korean text to 80%, e.g. 30 becomes 24. Integer math truncates. Only once,
            // whether Start or another caller runs first.
            GetComponent<Text>().fontSize = GetComponent<Text>().fontSize * 4 / 5;
            shrunk = true;
        }
    }
}
