using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : GameScene
{
    [Fact]
    public void TheLanguageChosenInTheSettingsShowsInTheLevelsTexts()
    {
        SceneManager.LoadScene("map");
        Engine.Frames(2);
        Assert.True(Engine.ClickButton("Canvas/SettingsButton"));
        Assert.True(Engine.ClickButton("Canvas/MenuSettings/Image/SettingsContent/Turkish"));
        // Kept: in a level, a full lamp's button reads in Turkish.
        StartLevel(2);
        // A full lamp shows its Use button, whose label must follow the chosen language.
        GameObject.Find("Canvas/RedLamp/Fill").GetComponent<Image>().fillAmount = 1f;
        Engine.Frames(2);
        Assert.Equal("KULLAN", GameObject.Find("Canvas/RedLamp/Use/Text").GetComponent<Text>().text);
    }
}
