using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Korean or English texts, "$" a line break, Korean shrunk once.</summary>
public class TextTests : Play
{
    [Theory]
    [InlineData(SystemLanguage.English, "Notice\nThrow the axe to chop the trees", 14, "Watch an ad for 8x")]
    [InlineData(SystemLanguage.Korean, "공지\n도끼를 던져 나무를 베세요", 11, "광고 보고 8배 받기")]
    public void TheNoticeSpeaksThePhonesLanguage(SystemLanguage language, string expected, int fontSize, string adWithPet)
    {
        Application.systemLanguage = language;
        Engine.LoadSceneNow("mainScene");
        Engine.Frame();

        Text notice = GameObject.Find("noticeText").GetComponent<Text>();
        Assert.Equal(expected, notice.text);
        Assert.Equal(fontSize, notice.fontSize);

        // The pet's own ad text replaces the localized one; the size is shrunk only once.
        playerData.pets[2] = 1;
        Engine.LoadSceneNow("mainScene");
        Engine.Frame();
        Text ad = GameObject.Find("buttonResultCancelText").GetComponent<Text>();
        Assert.Equal(adWithPet, ad.text);
        Assert.Equal(fontSize, ad.fontSize);
    }
}
