using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 18: Korean or English texts, "$" a line break.</summary>
public class TextTests : Play
{
    [Theory]
    [InlineData(SystemLanguage.English, "Notice\nThrow the axe to chop the trees", 14)]
    [InlineData(SystemLanguage.Korean, "공지\n도끼를 던져 나무를 베세요", 11)]
    public void TheNoticeSpeaksThePhonesLanguage(SystemLanguage language, string expected, int fontSize)
    {
        Application.systemLanguage = language;
        Engine.LoadSceneNow("mainScene");
        Engine.Frame();

        Text notice = GameObject.Find("noticeText").GetComponent<Text>();
        Assert.Equal(expected, notice.text);
        Assert.Equal(fontSize, notice.fontSize);
    }
}
