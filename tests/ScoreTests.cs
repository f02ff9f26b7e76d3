/*
 * Checks the scenes after a run: the falling scene's hand-over to score, the result picture and
 * distance digits the score scene shows, the drift of the provoke text and its effect on pictures,
 * and the back button to a new run. Score writes scoreBoard's static fields before loading, as a
 * run leaves them, then waits two steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests {
    /// <summary>The score scene as a run leaves it.</summary>
    private static void Score(string reason, float calories, float distance = 100) {
        scoreBoard.reason = reason;
        scoreBoard.burntCalories = calories;
        scoreBoard.runLength = distance;
        Play.Load("score");
        Scenes.Wait(2);
    }

    [Fact]
    public void FallingBodyEntersTheGrillAndTheFogLoadsScore() {
        Play.Load("fallingScene");
        GameObject fog = Play.Find<fallingToScore>().sceneSwitcher;
        int steps = 0;
        // The loop waits at most 100 steps for the fog; hitting that cap leaves steps at 100,
        // outside the expected range.
        for (; !fog.activeSelf && steps < 100; steps++) {
            Scenes.Wait(1);
        }
        Assert.InRange(steps, 60, 65);
        // The falling scene remains 31 steps more and score has loaded one step later.
        Scenes.Wait(31);
        Assert.NotNull(Play.Find<fallingToScore>());
        Scenes.Wait(1);
        Assert.NotNull(Play.Find<scoreReader>());
    }

    /// <summary>
    /// A win needs calories above 1500: 1500.5 and 1501 win, 1500 loses, and barbeque shows only
    /// its own picture. The expected string joins the active pictures in array order.
    /// </summary>
    [Theory]
    [InlineData("barbeque", 5000, "barbeque")]
    [InlineData("balloon", 1500.5f, "regularBackground winIce")]
    [InlineData("balloon", 1500, "regularBackground loseIce")]
    [InlineData("lollipop", 1501, "regularBackground winLollipop")]
    [InlineData("lollipop", 1500, "regularBackground loseLollipop")]
    public void ReasonAndCaloriesPickTheResultPicture(string reason, float calories, string shown) {
        Score(reason, calories);
        scoreReader reader = Play.Find<scoreReader>();
        GameObject[] pictures = { reader.barbeque, reader.regularBackground, reader.winLollipop, reader.loseLollipop, reader.winIce, reader.loseIce };
        Assert.Equal(shown, string.Join(" ", pictures.Where(p => p.activeSelf).Select(p => p.name)));
    }

    /// <summary>
    /// 407.4 loses its fraction, -3 shows as 0, and 123456789 is capped at eight nines.
    /// </summary>
    [Theory]
    [InlineData(407.4f, "407")]
    [InlineData(-3, "0")]
    [InlineData(123456789, "99999999")]
    public void DistanceStandsAsDigitsLeftToRightWithItsUnitJustPast(float distance, string digits) {
        Score("balloon", 0, distance);
        Transform display = Play.Find<scoreTextGetInfo>().kmDisplay.transform;
        Transform[] placed = Enumerable.Range(0, display.childCount).Select(display.GetChild).ToArray();
        Assert.Equal(digits, string.Concat(placed.Select(d => d.GetComponent<SpriteRenderer>().sprite.name)));
        // The display sits at -9 + 4 + 0.5 = -4.5; digit i stands at its x plus i, and the unit
        // piece follows at x plus the digit count plus extraDist, for 407 at -1.5 + extraDist.
        Assert.Equal(-9 + 4 + 0.5f, display.position.x, 3);
        for (int i = 0; i < placed.Length; i++) {
            Assert.Equal(display.position.x + i, placed[i].position.x, 3);
        }
        integerRender render = display.GetComponent<integerRender>();
        Assert.Equal(display.position.x + digits.Length + render.extraDist, render.nextPieceString.transform.position.x, 3);
    }

    [Fact]
    public void ProvokeDriftsOutAndBackAndAngersTheShownPictures() {
        Random.InitState(7);
        Score("balloon", 100);
        Rigidbody2D text = Play.Find<provoke>().GetComponent<Rigidbody2D>();
        Vector3 start = new Vector3(-2, -4, 0);
        float Distance() => (text.transform.position - start).magnitude;
        Vector2 outwards = text.velocity;
        // Each loop steps until the horizontal speed flips: the text turns about 2 from its start
        // (-2, -4), and the return ends 0.5 to 0.62 from it at speed 1.
        while (text.velocity.x == outwards.x) {
            Scenes.Wait(1);
        }
        Assert.InRange(Distance(), 1.97f, 2.03f);
        Assert.Equal(-outwards.x, text.velocity.x, 4);
        while (text.velocity.x == -outwards.x) {
            Scenes.Wait(1);
        }
        Assert.InRange(Distance(), 0.5f, 0.62f);
        Assert.Equal(1, text.velocity.magnitude, 3);

        Assert.Equal("loseIce", Play.Find<scoreReader>().loseIce.GetComponent<SpriteRenderer>().sprite.name);
        // Moving the angry zone onto the text angers the shown loseIce picture; loseLollipop is
        // hidden in this balloon loss and keeps its sprite.
        Play.Find<provoke>().angryFaceZone.transform.position = text.transform.position;
        Scenes.Wait(2);
        Assert.Equal("loseIceAngry", Play.Find<scoreReader>().loseIce.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("loseLollipop", Play.Find<scoreReader>().loseLollipop.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("provokeText", text.GetComponent<SpriteRenderer>().sprite.name);
        // A lollipop result of 2000 is a win, and the text shows winText.
        Score("lollipop", 2000);
        Assert.Equal("winText", Play.Find<provoke>().GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void BackButtonLeadsToEntranceAndANewRunStartsFromZero() {
        Score("lollipop", 1000);
        // (8, -5) hits the back button and (0, -1.5) the entrance start button; one step's 0.16
        // and 0.1 show the new run began from zero.
        Play.Tap(8, -5);
        Assert.Null(Play.Find<scoreReader>());
        Play.Tap(0, -1.5f);
        Assert.Equal(0.16f, scoreBoard.runLength, 3);
        Assert.Equal(0.1f, scoreBoard.burntCalories, 3);
    }
}
