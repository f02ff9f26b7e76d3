/*
 * Checks the logo's fade and hand-over to the entrance, the entrance's two buttons, and the camera
 * size for each screen shape.
 */
using UnityEngine;
using Xunit;

public class StartTests {
    [Fact]
    public void LogoFadesInThenLoadsEntranceAfterItsSteps() {
        Play.Load("logo");
        Scenes.Wait(50);
        // Half alpha at 50 steps; the logo is still there at 150 and replaced by the entrance at
        // 151.
        Assert.Equal(0.5f, Play.Find<logoAnimation>().GetComponent<SpriteRenderer>().color.a, 2);
        Scenes.Wait(100);
        Assert.NotNull(Play.Find<logoAnimation>());
        Scenes.Wait(1);
        Assert.Null(Play.Find<logoAnimation>());
        Assert.NotNull(Play.Find<buttonEnterRoom>());
    }

    [Fact]
    public void TapOnStartButtonLoadsRunAndTapBesideItDoesNot() {
        Play.Load("entrance");
        Scenes.Wait(1);
        // (5, -1.5) misses the button that (0, -1.5) hits.
        Play.Tap(5, -1.5f);
        Assert.NotNull(Play.Find<buttonEnterRoom>());
        Play.Tap(0, -1.5f);
        Assert.Null(Play.Find<buttonEnterRoom>());
        Assert.NotNull(Play.Find<mainAttributes>());
    }

    [Fact]
    public void TapOnAboutButtonTogglesDisclaimer() {
        Play.Load("entrance");
        Scenes.Wait(1);
        GameObject disclaimer = Play.Find<disclaimerControl>().disclaimer;
        Assert.False(disclaimer.activeSelf);
        Play.Tap(0, -4);
        Assert.True(disclaimer.activeSelf);
        Play.Tap(0, -4);
        Assert.False(disclaimer.activeSelf);
    }

    /// <summary>
    /// At 4:3 the size 8.8 keeps the 16:9 half width of 6.6 * 16 / 9 ≈ 11.73: 11.73 * 768 / 1024 =
    /// 8.8.
    /// </summary>
    [Theory]
    [InlineData(1024, 768, 8.8f)]
    [InlineData(1920, 1080, 6.6f)]
    public void CameraWidensOnlyForScreensNarrowerThan16To9(int width, int height, float size) {
        Play.Load("entrance", width, height);
        Scenes.Wait(1);
        Assert.Equal(size, Camera.main.orthographicSize, 1);
    }
}
