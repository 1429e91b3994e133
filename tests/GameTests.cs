using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

public class GameTests
{
    static GameTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        RegisterScenes();
    }

    static game Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Frame();
        return Find<game>();
    }

    [Fact]
    public void ClickAddsBonusToScoreAndSavesIt()
    {
        PlayerPrefs.SetInt("score", 0);
        PlayerPrefs.SetInt("bonus", 2);
        game clicker = Load(1);
        clicker.OnClick();
        Frame();
        Assert.Equal("2%", clicker.scoreText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("score"));
    }
}
