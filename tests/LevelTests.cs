/*
 * Drives a level scene through the host's taps and checks pausing, checkpoints, the finish line,
 * the page picked for the next load, the plane's flight and the bike colour, each from the clean
 * state the base class sets up.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void PauseFreezesTimeAndItsButtonsContinueReplayOrGoHome()
    {
        GameManager.selectedlevel = 2;
        Open("Level 2");
        // Pausing sets the time scale to zero and stops the music, and Continue restores both and
        // closes the page.
        Tap("UIManager.OnPauseBtnClick");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("  page: Pause", Page);
        Assert.False(Playing("music"));
        Tap("Pause.OnContinueClick");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("  page: none", Page);
        Assert.True(Playing("music"));
        // Replay reloads the scene, so the UIManager singleton is a new object afterwards and time
        // runs again.
        UIManager before = UIManager.Instance;
        Tap("UIManager.OnPauseBtnClick", "Pause.OnReplayClick");
        Assert.NotSame(before, UIManager.Instance);
        Assert.Equal("Level 2", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Tap("UIManager.OnPauseBtnClick", "Pause.OnHomeClick");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseIsRefusedWhileTheFailPageIsUp()
    {
        Open("Level 1");
        // ShowFail comes first, so the pause tap finds the Fail page up and neither replaces it
        // nor stops time.
        Tap("UIManager.ShowFail", "UIManager.OnPauseBtnClick");
        Assert.Equal("  page: Fail", Page);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheCheckpointPassedIsRecordedUntilANewRun()
    {
        Open("Level 1");
        Tap("CheckPointController.OnTriggerEnter bike");
        Assert.Contains("checkpoint: CheckPoint,", Screen);
        // Replaying clears the recorded checkpoint, and going home after passing one clears the
        // static too.
        Tap("UIManager.OnPauseBtnClick", "Pause.OnReplayClick");
        Assert.Contains("checkpoint: none,", Screen);
        Tap("CheckPointController.OnTriggerEnter bike", "UIManager.OnPauseBtnClick", "Pause.OnHomeClick");
        Assert.Null(CheckPointController.lastCheckPoint);
    }

    [Fact]
    public void TheFinishLineCompletesTheLevelAndAFailAfterItIsIgnoredUntilANewScene()
    {
        Open("Level 1");
        // The fail after the finish trigger is ignored because completed is set, and loading the
        // scene again resets the flag.
        Tap("LCCheck.OnTriggerEnter bike", "UIManager.ShowFail");
        Assert.True(LCCheck.completed);
        Assert.Equal("  page: Complete", Page);
        Tap("Application.LoadLevel Level 1");
        Assert.False(LCCheck.completed);
        Tap("UIManager.ShowFail");
        Assert.Equal("  page: Fail", Page);
    }

    [Fact]
    public void ExternalloadPicksThePageOfTheNextLoadOnly()
    {
        Open("Level 1");
        // Externalload affects only the one load that follows, so the second Menu load shows the
        // menu page again.
        Tap("UIManager.Externalload showUpgrade", "Application.LoadLevel Menu");
        Assert.StartsWith("  page: Upgrade", Page);
        Tap("Application.LoadLevel Menu");
        Assert.StartsWith("  page: Menu", Page);
    }

    [Fact]
    public void Collider03StartsThePlaneAlongItsCurveAndOtherCollidersDoNot()
    {
        Open("Level 1");
        // A bike trigger leaves the plane at its start, while collider_03 sets it flying, and four
        // seconds later it sits at the other end of its curve.
        Tap("PlaneController.OnTriggerEnter bike", "wait 1");
        Assert.Contains("plane at (-60, 20, 0),", Screen);
        Tap("PlaneController.OnTriggerEnter collider_03", "wait 1");
        Assert.Contains("(flying)", Screen);
        Assert.DoesNotContain("plane at (-60, 20, 0)", Screen);
        Tap("wait 3");
        Assert.Contains("plane at (60, 20, 0),", Screen);
    }

    [Fact]
    public void TheBikeColourIsSetOnItsMaterialWhenTheLevelStarts()
    {
        Open("Level 1");
        Assert.Equal(Color.red, UpgradeColors.obj.mat.color);
    }
}
