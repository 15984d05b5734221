using UnityEngine;
using UnityEngine.UI;

public class TextLocalization : MonoBehaviour {

    public int stringId;

    private void Start()
    {
        GetComponent<Text>().text = playerData.GetTranslation(stringId);
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            // Shrinks Korean text to 80%, e.g. 30 becomes 24. Integer math truncates, and each
            // call to UpdateText shrinks the size again.
            GetComponent<Text>().fontSize = GetComponent<Text>().fontSize * 4 / 5;
        }
    }

    public void UpdateText(int id)
    {
        // string id로 변경될 텍스트 csv 파일의 id 값을 지정해준다.
        stringId = id;
        GetComponent<Text>().text = playerData.GetTranslation(stringId);
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            GetComponent<Text>().fontSize = GetComponent<Text>().fontSize * 4 / 5;
        }
    }
}
