/*
 * Drives Level_1 and Level_2 through the GameTest helpers. Each test loads a level, places one
 * object of the layout that Host.Level builds, presses the editor, runs frames, and then checks
 * the rocket, the durability bar, the loaded scene or the save file. In the default layout the
 * planet and fogs sit off the rocket's path, so in each test only the placed object lies on that
 * path.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class FlightTests : GameTest
{
    private static RocketMovement Rocket => Get<RocketMovement>("Rocket");

    [Fact]
    public void PlanetPullsTheRocketIntoTheEnd()
    {
        Load("Level_1");
        // At x = 3.5 the field's 6 units reach well across the rocket's x = 0 path.
        Place("Planet", 3.5f, -3);
        Quaternion upright = Find("RocketSprite").transform.rotation;
        PressEditor();
        Frames(40);
        Assert.True(RocketPosition.x > 0.1f);
        Assert.True(Rocket.movementVector.x > 0);
        Assert.NotEqual(upright, Find("RocketSprite").transform.rotation);
        FramesWhileIn("Level_1", 200);
        Assert.Equal("SuccessScene", Application.loadedLevelName);

        // The pull falls off with the square of the distance: twice as far, a quarter as strong.
        Assert.Equal(4, Pull(2) / Pull(4), 1);
    }

    /// <summary>
    /// Placed level with Start at y = -5, and within the 6.3 units of contact, for both distances
    /// used. The ratio is compared after rounding to one decimal.
    /// </summary>
    private static float Pull(float distance)
    {
        Load("Level_1");
        Place("Planet", distance, -5);
        PressEditor();
        Frames(3);
        return Rocket.GetComputedVector().magnitude;
    }

    [Fact]
    public void RocketThatStallsFailsTheLevel()
    {
        Load("Level_1");
        Place("WhiteFog", 0, 0);
        // A radius of 10 covers the whole way from the start to the end at (5, 4).
        Get<CircleCollider2D>("WhiteFog").radius = 10;
        PressEditor();
        Frames(200);
        Assert.Equal("Level_1", Application.loadedLevelName);
        FramesWhileIn("Level_1", 100);
        Assert.Equal("FailScene", Application.loadedLevelName);
    }

    [Fact]
    public void WhiteFogSlowsTheRocketOnlyInsideIt()
    {
        Load("Level_1");
        Place("WhiteFog", 0, -2);
        PressEditor();
        Frames(5);
        // The fog's edge at y = -3.5, plus the rocket's 0.3, is not reached in the first frames,
        // so the speed is still the exact starting value.
        Assert.Equal(0.1f, Rocket.movementVector.y);
        Frames(60);
        float slowed = Rocket.movementVector.y;
        Assert.True(slowed < 0.09f);
        Frames(20);
        // Once the rocket is past the fog, the slowed speed stays unchanged.
        Assert.Equal(slowed, Rocket.movementVector.y);
    }

    [Fact]
    public void AcidFogDrainsDurabilityOnTheBarUntilItFailsTheLevel()
    {
        Load("Level_1");
        Place("AcidFog", 0, -2);
        PressEditor();
        Frames(40);
        int shown = Get<ProgressBarBehaviour>("ProgressBar").Value;
        Assert.InRange(shown, 1, 99);
        // Draining zero returns the current durability, which the bar shows truncated.
        Assert.Equal(shown, (int)Rocket.DecreaseDurability(0));
        // Overdraining stops at 0, not below.
        Assert.Equal(0, Rocket.DecreaseDurability(RocketMovement.MAX_DURABILITY + 1));

        Load("Level_1");
        Place("AcidFog", 0, -5);
        Get<AcidFogController>("AcidCloud").durabilityFactor = 1;
        Get<CircleCollider2D>("AcidCloud").radius = 20;
        PressEditor();
        Frames(99);
        Assert.Equal("Level_1", Application.loadedLevelName);
        FramesWhileIn("Level_1", 5);
        Assert.Equal("FailScene", Application.loadedLevelName);
    }

    [Fact]
    public void OrangeFogFailsTheLevelOnTheFirstStepInside()
    {
        Load("Level_1");
        Place("OrangeFog", 0, -3.5f);
        Frames(20);
        PressEditor();
        Frames(2);
        Assert.Equal("FailScene", Application.loadedLevelName);
    }

    [Fact]
    public void TouchingAPlanetFailsOnlyInFlight()
    {
        Load("Level_1");
        // The planet overlaps Start, 1 unit below it against 1 plus 0.3, but 20 frames before
        // launch leave the level loaded.
        Place("Planet", 0, -6);
        Frames(20);
        Assert.Equal("Level_1", Application.loadedLevelName);
        PressEditor();
        Frames(1);
        Assert.Equal("FailScene", Application.loadedLevelName);

        Load("Level_1");
        Place("Planet", 0, -1);
        PressEditor();
        FramesWhileIn("Level_1", 100);
        Assert.Equal("FailScene", Application.loadedLevelName);
    }

    [Fact]
    public void FinishSavesOnlyANewBestAndOpensTheSuccessScene()
    {
        Load("Level_2");
        Place("End", 0, -2);
        PressEditor();
        FramesWhileIn("Level_2", 100);
        Assert.Equal("SuccessScene", Application.loadedLevelName);
        // MaxLvlDone is static and keeps the best across loads, so finishing Level_1 after Level_2
        // writes no file.
        Assert.Equal("2", File.ReadAllText(SavePath));
        Assert.Equal(2, SuccessScreenManager.MaxLvlDone);

        File.Delete(SavePath);
        Load("Level_1");
        Place("End", 0, -2);
        PressEditor();
        FramesWhileIn("Level_1", 100);
        Assert.Equal("SuccessScene", Application.loadedLevelName);
        Assert.False(File.Exists(SavePath));
    }
}
