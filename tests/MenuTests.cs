/*
 * Checks menu navigation by loading each menu scene and calling its button handlers, which is
 * where the save is read and the unlocked levels and last menu are tracked. GlobalLevelManager's
 * last-level record decides where the in-game menu returns to. SuccessScreenManager's static level
 * numbers drive the level buttons and the success screen.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuReadsTheSaveOnlyWhileNothingIsLoadedAndOpensTheLevelMenu()
    {
        File.WriteAllText(SavePath, "3");
        Load("MainMenu");
        Assert.Equal(3, SuccessScreenManager.MaxLvlDone);
        Assert.Equal("MainMenu", GlobalLevelManager.getLastLevel());

        // By this point a scene is loaded, so the new value of 5 in the save must be ignored.
        File.WriteAllText(SavePath, "5");
        Load("MainMenu");
        Assert.Equal(3, SuccessScreenManager.MaxLvlDone);

        AssertOpens("LevelMenu", () => Get<MainMenuManager>("MainMenu").LoadLvlMenu());
    }

    [Fact]
    public void LevelMenuUnlocksUpToOnePastTheBestLevelAndNavigates()
    {
        // With best level 3, buttons 1 to 4 unlock and 5 onward stay locked.
        SuccessScreenManager.MaxLvlDone = 3;
        Load("LevelMenu");
        Assert.True(Get<Button>("Btn1").interactable);
        Assert.True(Get<Button>("Btn4").interactable);
        Assert.False(Get<Button>("Btn5").interactable);
        Assert.False(Get<Button>("Btn10").interactable);
        Assert.Equal("LevelMenu", GlobalLevelManager.getLastLevel());

        AssertOpens("Level_2", () => Get<LevelMenuManager>("Btn2").LoadLevel("Level_2"));

        Load("LevelMenu");
        AssertOpens("MainMenu", () => Get<LevelMenuManager>("Btn1").BackToPreviousScene());

        Load("LevelMenu");
        AssertOpens("LevelMenu", () => Get<LevelMenuManager>("Btn1").LoadLevelMenu());
    }

    [Fact]
    public void InGameMenuRestartsTheLevelAndReturnsToTheLastMenu()
    {
        Load("LevelMenu");
        // Entering through the level menu records it as the last level, so ReturnToMenu goes back
        // there.
        Get<LevelMenuManager>("Btn1").LoadLevel("Level_1");
        Frames(1);
        Place("Planet", 3, 3);

        AssertOpens("Level_1", () => Get<InGameMenuManager>("LevelManager").Restart());
        // Restart reloads the level, so the moved planet is back at its start x of -8.
        Assert.Equal(-8, Find("Planet").transform.position.x);

        AssertOpens("LevelMenu", () => Get<InGameMenuManager>("LevelManager").ReturnToMenu());
    }

    [Fact]
    public void SuccessScreenOffersTheNextLevelOnlyBeforeLevelTen()
    {
        SuccessScreenManager.CurrentLevel = 9;
        Load("SuccessScene");
        Assert.True(Get<Button>("NextSceneButton").interactable);

        AssertOpens("Level_10", () => Get<SuccessScreenManager>("SuccessScreen").CallNextLevel());

        // Opening Level_10 made it the current level, so there is no next level and RestartLevel
        // reopens it.
        Load("SuccessScene");
        Assert.False(Get<Button>("NextSceneButton").interactable);
        AssertOpens("Level_10", () => Get<SuccessScreenManager>("SuccessScreen").RestartLevel());

        Load("SuccessScene");
        AssertOpens("LevelMenu", () => Get<SuccessScreenManager>("SuccessScreen").SelectLevel());

        Load("SuccessScene");
        AssertOpens("LevelMenu", () => Get<SuccessScreenManager>("SuccessScreen").LevelMenu());
    }
}
