using Lean;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : GameScene
{
    [Fact]
    public void ChoosingALanguageChangesTheTextsOnScreenAndIsKept()
    {
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        GameObject label = Scenes.Make("UseLabel", GameObject.Find("Canvas"), typeof(Text), typeof(LeanLocalizedText));
        label.GetComponent<LeanLocalizedText>().PhraseName = "USE";
        label.GetComponent<LeanLocalizedText>().UpdateLocalization();
        Assert.Equal("USE", label.GetComponent<Text>().text);

        LeanLocalization.GetInstance().CurrentLanguage = "Turkish";
        Assert.Equal("KULLAN", label.GetComponent<Text>().text);
        Assert.Equal("Sepete ulaş".ToUpperInvariant(), LeanLocalization.GetTranslationText("REACH THE BASKET").ToUpperInvariant());

        // The choice is kept: the next scene starts in Turkish.
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        Assert.Equal("KULLAN", LeanLocalization.GetTranslationText("USE"));
    }
}
