using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// name must not have same on other script file
public class TYPING_MODE : MonoBehaviour
{
    public static int EACHCHARTIME = 1;
    public static int FIXEDTIME = 0;
}

public class TypingAnimation : MonoBehaviour
{
    Text sceneTextStore = null;

    public void StartAnimation(string str, float duration, int mode, bool getNew, Text sceneText, int identification)
    {
        StartAnimation(str, duration, mode, getNew, sceneText, identification, null);
    }

    public void clearText()
    {
        if (sceneTextStore != null)
        {
            sceneTextStore.text = string.Empty;
        }
    }
    
    public IEnumerator TypeAnimation(string str, float duration, int mode, bool getNew, Text sceneText, int identification, string groupCode)
    {
        int stringCountSecond = 1; // 한 번에 출력 하는 글자수
        int stringLength = str.Length;
        // 각 타이핑이 출력 되는 최소 간격은 0.02초이다. 애니메이션 함수가 보장할 수 있는 텍스트 타이핑 애니메이션 표현 주파수는 0.02초에 1번의 빈도이다.

        string returnStr = string.Empty;
        if (!getNew)
        {
            returnStr = sceneText.text;
        }
        
        float realDuration = duration;
        // 출력 방식에 차이를 줌
        // 0.02초에 1번 출력하는데, 그 프레임에서는 한 글자를 출력한다.
        if (mode == TYPING_MODE.FIXEDTIME)
        {
            // duration이 주어졌고 그 시간에 맞게 출력되어야 타이핑 애니메이션을 완벽하게 수행할 수 있을 것이다.
            realDuration = (duration / str.Length); // 필요한 시간을 모두 구했고 저 시간 간격에 맞게 출력한다.

        }
        else if (mode == TYPING_MODE.EACHCHARTIME)
        {
            // 0.02 단위로만 출력 가능하기 때문에 시간을 0.02로 나눈 것만큼만 글자가 타이핑 애니메이션 된다.
            realDuration = duration;

        }
        else
        {
            realDuration = (duration / str.Length); // 필요한 시간을 모두 구했고 저 시간 간격에 맞게 출력한다.
        }


        // 필요한 시간을 모두 구했고 저 시간 간격에 맞게 출력한다.

        while (0.02 * stringLength / (stringCountSecond) >= 1)
        {
            stringCountSecond++;
        }


        for (int i = 0; i < stringLength; i++)
        {
            returnStr = returnStr + str[i];
            sceneText.text = returnStr;

            for (int k = 1; k < stringCountSecond; k++)
            {
                if (i + 1 >= stringLength)
                {
                    break;
                }
                i++;
                // 마지막 글자는 한 글자씩 출력 되어야한다.
                if (i + k == stringLength - 1)
                {
                    i--;
                    break;
                }
                returnStr = returnStr + str[i];
                sceneText.text = returnStr;
            }

            // Realtime wait, so the typing keeps going while timeScale is 0.
            yield return new WaitForSecondsRealtime(realDuration);
        }


        // With a group code the manager moves on to the next queued text; otherwise it ends this
        // one.
        if (groupCode != null)
        {
            TypingAnimationManager.NextTypingAnimationQueue(identification, groupCode);
        }
        else
        {
            TypingAnimationManager.EndTypingAnimation(identification);
        }

    }

    public void StartAnimation(string str, float duration, int mode, bool getNew, Text sceneText, int identification, string groupCode)
    {
        // Stored so clearText can blank the most recent target.
        sceneTextStore = sceneText;
        StartCoroutine(TypeAnimation(str, duration, mode, getNew, sceneText, identification, groupCode));

    }

}
