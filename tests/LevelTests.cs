/*
 * Checks a level's editing and flight modes by loading a fresh scene, feeding fake touches or
 * calling button handlers, and stepping frames. Swipe and Pinch put touches into Input.touches for
 * one frame and read back the camera. AssertFlightPieces checks, in a single call, every piece
 * that launching switches on and cancelling switches off. The flight tests compare runs made from
 * the same placed layout, so any state left behind by a cancel or a pause shows up as a different
 * rocket position or bar value.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// One finger at a fixed point that moved by (dx, dy) this frame. Returns where the camera ends
    /// up after that frame.
    /// </summary>
    private static Vector2 Swipe(float dx, float dy)
    {
        Input.touches = new[] { new Touch { position = new Vector2(100, 100), deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved } };
        Frames(1);
        return Find("Main Camera").transform.position;
    }

    /// <summary>
    /// Two fingers sit symmetrically about (640, 360), `after` apart, and each moved half the
    /// change. For Pinch(100, 104) they are at 588 and 692 and came from 590 and 690, so they were
    /// 100 apart. Returns the camera's size after one frame.
    /// </summary>
    private static float Pinch(float before, float after)
    {
        Input.touches = new[]
        {
            new Touch { position = new Vector2(640 - after / 2, 360), deltaPosition = new Vector2((before - after) / 2, 0), phase = TouchPhase.Moved },
            new Touch { position = new Vector2(640 + after / 2, 360), deltaPosition = new Vector2((after - before) / 2, 0), phase = TouchPhase.Moved }
        };
        Frames(1);
        return Get<Camera>("Main Camera").orthographicSize;
    }

    /// <summary>
    /// What editing mode switches off is on in flight, and the other way round.
    /// </summary>
    private static void AssertFlightPieces(bool flying)
    {
        Assert.Equal(flying, Get<Collider2D>("GravityField").enabled);
        foreach (GameObject fog in GameObject.FindGameObjectsWithTag("FogTag"))
            Assert.Equal(flying, fog.GetComponentInChildren<Collider2D>().enabled);
        Assert.Equal(!flying, Get<PlanetMover>("Planet").enabled);
        Assert.Equal(flying, Get<EndCollider>("Planet").enabled);
        // The planet is fully frozen in flight and may only not rotate while editing, so it can be
        // dragged.
        Assert.Equal(flying ? RigidbodyConstraints2D.FreezeAll : RigidbodyConstraints2D.FreezeRotation, Get<Rigidbody2D>("Planet").constraints);
        Assert.Equal(flying, Get<Animator>("RocketSprite").GetBool("Fly"));
        Assert.Equal(flying, Get<AudioSource>("LevelManager").isPlaying);
        Editor editor = Get<Editor>("LevelManager");
        // The button shows the planet icon during flight and the rocket icon while editing.
        Assert.Same(flying ? editor.planetIcon : editor.rocketIcon, Get<Image>("Button_Editor").sprite);
    }

    [Fact]
    public void LevelStartsInEditingModeWithTheRocketOnTheStartPoint()
    {
        Load("Level_3");
        Assert.Equal(3, SuccessScreenManager.CurrentLevel);
        // (0, -5) is the start point that later tests expect cancel to restore.
        Assert.Equal(new Vector2(0, -5), (Vector2)RocketPosition);
        Assert.True(Editor.IsEditorEnabled());
        Assert.False(Get<Collider2D>("GravityField").enabled);
        foreach (GameObject fog in GameObject.FindGameObjectsWithTag("FogTag"))
            Assert.False(fog.GetComponentInChildren<Collider2D>().enabled);
        Assert.True(Get<PlanetMover>("Planet").enabled);
        Assert.False(Get<EndCollider>("Planet").enabled);
    }

    [Fact]
    public void DraggedPlanetFollowsTheFingerAndBlocksPanningFor60Frames()
    {
        Load("Level_1");
        // The drag starts where Level_1 places the planet.
        Host.Drag(new Vector2(-8, -4), new Vector2(3.5f, -3));
        Vector3 planet = Find("Planet").transform.position;
        Assert.Equal(3.5f, planet.x, 3);
        Assert.Equal(-3f, planet.y, 3);

        // For each of the 60 frames after the drop, a swipe must leave the camera at x = 0. On the
        // 61st, a 30-pixel swipe moves it to -3, a tenth of the delta and the opposite way.
        for (int frame = 1; frame <= 60; frame++)
            Assert.Equal(0, Swipe(30, 0).x);
        Assert.Equal(-3, Swipe(30, 0).x, 3);
    }

    [Fact]
    public void CameraPansPastTheMinimumSwipeAndZoomsInsideTheMap()
    {
        Load("Level_1");
        // This swipe is below the minimum, so the camera stays put. The next swipe, (20, -20),
        // moves it by (-2, 2).
        Assert.Equal(0, Swipe(10, 10).x);
        Vector2 panned = Swipe(20, -20);
        Assert.Equal(-2, panned.x, 3);
        Assert.Equal(2, panned.y, 3);
        // A 40 by 24 map seen at size 6 on a 16:9 screen leaves 20 - 6 * 16 / 9 and 12 - 6 to pan.
        Vector2 edge = Swipe(-1000, -1000);
        Assert.Equal(20 - 6 * 1280f / 720, edge.x, 3);
        Assert.Equal(6, edge.y, 3);

        // Spreading the fingers by 4 pixels shrinks the size from 6 to 5.75. Large pinches stop at
        // the limits 2 and 12.
        Assert.Equal(5.75f, Pinch(100, 104), 3);
        Assert.Equal(2, Pinch(100, 500));
        Assert.Equal(12, Pinch(500, 100));
    }

    [Fact]
    public void LaunchTurnsFlightOnAndCancelPutsEverythingBackForTheSameFlight()
    {
        Load("Level_1");
        // Fixed positions make the two launches below start from an identical layout.
        Place("Planet", 3.5f, -3);
        Place("WhiteFog", 0, -2);
        Place("AcidFog", 0, -1);
        PressEditor();
        AssertFlightPieces(true);
        Frames(40);
        Vector3 first = RocketPosition;
        int drained = Get<ProgressBarBehaviour>("ProgressBar").Value;
        Assert.True(drained < 100);

        PressEditor();
        AssertFlightPieces(false);
        Frames(5);
        Assert.Equal(new Vector2(0, -5), (Vector2)RocketPosition);
        Assert.Equal(100, Get<ProgressBarBehaviour>("ProgressBar").Value);
        // Passing zero to DecreaseDurability is used here as a read; it must give the maximum
        // after a cancel.
        Assert.Equal(RocketMovement.MAX_DURABILITY, Get<RocketMovement>("Rocket").DecreaseDurability(0));

        PressEditor();
        Frames(40);
        // The relaunch must repeat the first flight exactly, so the cancel left nothing over from
        // it.
        Assert.Equal(first, RocketPosition);
        Assert.Equal(drained, Get<ProgressBarBehaviour>("ProgressBar").Value);
    }

    [Fact]
    public void PauseStopsTheFlightAndResumeGoesOnAsIfNothingHappened()
    {
        // Reloads Level_1 and launches from the same layout, so each run starts fresh.
        void Launch()
        {
            Load("Level_1");
            Place("Planet", 3.5f, -3);
            Place("WhiteFog", 0, -3);
            Place("AcidFog", 0, -1);
            PressEditor();
        }

        Launch();
        // This uninterrupted 70-frame run is the reference. The paused run below also flies 40 +
        // 30 = 70 frames.
        Frames(70);
        Vector3 unpaused = RocketPosition;
        int unpausedBar = Get<ProgressBarBehaviour>("ProgressBar").Value;

        Launch();
        Frames(40);
        Vector3 before = RocketPosition;
        int bar = Get<ProgressBarBehaviour>("ProgressBar").Value;
        Get<LevelManager>("LevelManager").Pause();
        Frames(30);
        Assert.Equal(before, RocketPosition);
        Assert.Equal(bar, Get<ProgressBarBehaviour>("ProgressBar").Value);
        // The planet gathers no pull while paused.
        Assert.True(Get<RocketMovement>("Rocket").accumulator.Count <= 1);
        Assert.NotNull(Find("InGameMenu"));
        Assert.Null(Find("Button_Editor"));
        Assert.False(Get<AudioSource>("LevelManager").isPlaying);
        Assert.False(Get<Animator>("RocketSprite").GetBool("Fly"));

        Get<LevelManager>("LevelManager").Pause();
        Assert.Null(Find("InGameMenu"));
        Assert.True(Get<AudioSource>("LevelManager").isPlaying);
        Assert.True(Get<Animator>("RocketSprite").GetBool("Fly"));
        Frames(30);
        Assert.Equal(unpaused, RocketPosition);
        Assert.Equal(unpausedBar, Get<ProgressBarBehaviour>("ProgressBar").Value);

        // After a cancel, pausing and resuming must not turn the fly animation back on.
        PressEditor();
        Get<LevelManager>("LevelManager").Pause();
        Get<LevelManager>("LevelManager").Pause();
        Assert.False(Get<Animator>("RocketSprite").GetBool("Fly"));
    }
}
