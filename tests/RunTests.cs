/*
 * Drives the run scene step by step through Play and Scenes and checks floor generation, pickups,
 * swipes, fireballs, enemies, score and the hand-over to later scenes. Most tests start from
 * Play.Run, which has already taken one step and stretched the first floor to 1000 wide, so no
 * generated floor appears unless a test makes one. Step counts in the asserts bracket a change:
 * the state is checked just before and just after it, so the real count lies between the two
 * waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests {
    [Fact]
    public void FloorsScrollAndGenerateOneNextFloorAndBackgroundRolls() {
        Play.Load("run");
        // Seeding after the load but before any step fixes which height and items the generated
        // floor gets in this test.
        Random.InitState(3);
        Scenes.Wait(2);
        Assert.Equal(-12.2f, Play.Named("firstFloor").transform.position.x, 3);
        // Index 1 is whichever of the two rolling backgrounds FindObjectsOfType returns second, so
        // this check leans on that order.
        Assert.Equal(2, Object.FindObjectsOfType<infiniteRolling>().Length);
        Assert.Equal(24 - 0.02f, Object.FindObjectsOfType<infiniteRolling>()[1].transform.position.x, 3);
        Scenes.Wait(110);
        // After 112 waited steps the first floor still exists but no itemGenerator does, so the
        // first floor carries none and the next floor has not been made yet.
        Assert.Empty(Object.FindObjectsOfType<itemGenerator>());
        Scenes.Wait(2);
        // Two steps later exactly one generated floor exists, and its height is one of three
        // choices.
        Transform next = Object.FindObjectsOfType<itemGenerator>().Single().transform;
        Assert.Equal(11.75f - 0.1f, next.position.x, 3);
        Assert.Contains(next.position.y, new[] { -4f, -6f, -8f });
        // Ten more steps still leave a single one: the next floor is made once, not on every step.
        Scenes.Wait(10);
        Assert.Single(Object.FindObjectsOfType<itemGenerator>());
        // Putting the first floor at x -69.95 and stepping once shows that it is removed when it
        // gets that far left.
        Play.Named("firstFloor").transform.position = new Vector3(-69.95f, -4, 0);
        Scenes.Wait(1);
        Assert.Null(Play.Named("firstFloor"));
    }

    [Fact]
    public void NewFloorsCarryItemsOverTheirMiddleAndCaloriesAboveTheirLeftEnd() {
        // Six direct generate calls under seed 1 give enough floors that at least one spear or
        // wheel exists, which the next assert needs.
        Play.Run();
        Random.InitState(1);
        for (int i = 0; i < 6; i++) {
            Play.Find<floorGenerator>().generate();
        }
        Scenes.Wait(20);
        Assert.NotEmpty(Object.FindObjectsOfType<spearControl>().Concat<Component>(Object.FindObjectsOfType<wheelControl>()));
        // The first floor has no itemGenerator (see the floor test), so only generated floors are
        // checked.
        foreach (itemGenerator floor in Object.FindObjectsOfType<itemGenerator>()) {
            Vector3 at = floor.transform.position;
            foreach (Transform carried in Enumerable.Range(0, floor.transform.childCount).Select(floor.transform.GetChild)) {
                // Calories sit relative to the floor's position (lollipop 3.9 up, balloon 6.75
                // up); items sit half the collider width to the right at a fixed world height of
                // 2.4, whatever the floor's height. Children are compared by world position to
                // three decimals.
                Vector3 expected = carried.GetComponent<lollipopStateMachine>() ? new Vector3(at.x, at.y + 3.9f)
                    : carried.GetComponent<balloonStateMachine>() ? new Vector3(at.x, at.y + 6.75f)
                    : new Vector3(at.x + floor.GetComponent<BoxCollider2D>().size.x / 2, 2.4f);
                Assert.Equal(0, (carried.position - expected).magnitude, 3);
            }
        }
    }

    [Fact]
    public void SwipeUpJumpsAndLandsBackToRunning() {
        mainAttributes player = Play.Run();
        // A 400-pixel upward swipe at screen x 960; one step later the clip is jump and the upward
        // speed rounds to 10.
        Scenes.Swipe(960, 300, 960, 700);
        Scenes.Wait(1);
        Assert.Equal("jump", Play.Clip(player));
        Assert.Equal(10, player.GetComponent<Rigidbody2D>().velocity.y, 0);
        // After 110 more steps the player is back on the first floor at y -2.
        Scenes.Wait(110);
        Assert.Equal("run", Play.Clip(player));
        Assert.Equal(-2, player.transform.position.y, 2);

        // Coming down with one foot on the floor's left end and the other on a fireball, which is no floor.
        Play.Named("firstFloor").transform.position = new Vector3(479, -4, 0);
        Object.Instantiate(Play.Find<fireShooter>().bullet, new Vector3(-6.5f, -3.2f, 0), Quaternion.identity);
        // Setting jumping and stepping once shows that landing on the floor's end alone clears it.
        player.jumping = true;
        Scenes.Wait(1);
        Assert.False(player.jumping);
    }

    [Fact]
    public void SwipeDownDashesAboutFiftyThreeStepsThroughADangerousBalloon() {
        mainAttributes player = Play.Run();
        // The downward swipe starts the dash; no sceneSwitchFog afterwards shows that meeting the
        // placed balloon cost nothing.
        Scenes.Swipe(960, 700, 960, 300);
        Play.Place("balloon", -6, 0);
        // Still dashing at 50 steps and running by 55, which brackets the roughly 53 steps in the
        // name.
        Scenes.Wait(50);
        Assert.Equal("dash", Play.Clip(player));
        Scenes.Wait(5);
        Assert.Equal("run", Play.Clip(player));
        Assert.Null(Play.Find<sceneSwitchFog>());
    }

    [Fact]
    public void SpearGivesSpearRunForAbout395Steps() {
        mainAttributes player = Play.Run();
        // The spear pickup is gone within two steps; spearRun holds 392 steps after placing and
        // has ended by 402.
        Play.Place("spear", -6, -2);
        Scenes.Wait(2);
        Assert.Null(Play.Find<spearControl>());
        Assert.Equal("spearRun", Play.Clip(player));
        Assert.True(player.GetComponent<mainAnimationControl>().spearFire.activeSelf);
        Scenes.Wait(390);
        Assert.Equal("spearRun", Play.Clip(player));
        Scenes.Wait(10);
        Assert.Equal("run", Play.Clip(player));
        Assert.False(player.GetComponent<mainAnimationControl>().spearFire.activeSelf);
    }

    [Fact]
    public void WheelFliesStillCrushingAndIgnitingWithoutBurningForAbout263Steps() {
        mainAttributes player = Play.Run();
        // With the body kinematic and its velocity zero, Simulate adds no gravity and moves it by
        // nothing, so the player hangs still.
        Play.Place("wheel", -6, -2);
        Scenes.Wait(2);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Assert.Equal("fly", Play.Clip(player));
        Assert.True(player.GetComponent<mainAnimationControl>().wheels.activeSelf);
        Assert.True(body.isKinematic);
        Assert.Equal(Vector2.zero, body.velocity);
        // These are the positions where the danger test's enemies cause a loss; here both must
        // lose their danger while calories and scene stay unchanged.
        lollipopStateMachine lollipop = Play.Place("lollipop", -6, -0.5f).GetComponent<lollipopStateMachine>();
        balloonStateMachine balloon = Play.Place("balloon", -6, 1).GetComponent<balloonStateMachine>();
        float calories = scoreBoard.burntCalories;
        Scenes.Wait(10);
        Assert.False(lollipop.isDangerous());
        Assert.False(balloon.isDangerous());
        Assert.Equal(calories, scoreBoard.burntCalories);
        Assert.Null(Play.Find<sceneSwitchFog>());
        // Flying holds through 262 steps and has ended by 267, when the body is no longer
        // kinematic and gravity applies again.
        Scenes.Wait(250);
        Assert.Equal("fly", Play.Clip(player));
        Scenes.Wait(5);
        Assert.Equal("run", Play.Clip(player));
        Assert.False(body.isKinematic);
    }

    [Fact]
    public void ReleasedTouchThrowsOneFireballThatIsUsedUpByWhatItMeets() {
        Play.Run();
        // Play.Tap turns the world point into a pixel: x 4.5 gives (4.5 / 11.73 + 1) * 960 ≈ 1328
        // and y -1.5 gives (-1.5 / 6.6 + 1) * 540 ≈ 417.
        Play.Tap(4.5f, -1.5f);
        Scenes.Wait(1);
        Rigidbody2D fireball = Play.Find<bulletAtk>().GetComponent<Rigidbody2D>();
        Assert.Single(Object.FindObjectsOfType<bulletAtk>());
        // A throw to the right gives velocity (15, 0) and a sprite angle of 90.
        Assert.Equal(15, fireball.velocity.x, 3);
        Assert.Equal(0, fireball.velocity.y, 3);
        Assert.Equal(90, fireball.transform.rotation.eulerAngles.z, 3);
        // The fireball is still there 101 steps after the tap and gone at 102 when it meets
        // nothing.
        Scenes.Wait(100);
        Assert.NotNull(Play.Find<bulletAtk>());
        Scenes.Wait(1);
        Assert.Null(Play.Find<bulletAtk>());

        // The same tap again: the lollipop is put out and the fireball used up, while the balloon
        // at (2, 4) stays dangerous until a tap aimed at (2, 3).
        lollipopStateMachine lollipop = Play.Place("lollipop", 0, 0).GetComponent<lollipopStateMachine>();
        balloonStateMachine balloon = Play.Place("balloon", 2, 4).GetComponent<balloonStateMachine>();
        Play.Tap(4.5f, -1.5f);
        Scenes.Wait(40);
        Assert.False(lollipop.isDangerous());
        Assert.True(balloon.isDangerous());
        Assert.Null(Play.Find<bulletAtk>());
        Play.Tap(2, 3);
        Scenes.Wait(40);
        Assert.False(balloon.isDangerous());
        Assert.Null(Play.Find<bulletAtk>());

        // Up and to the left: the sprite turns with the flight, not toward the opposite quadrant.
        Play.Tap(-10, 3);
        Scenes.Wait(1);
        fireball = Play.Find<bulletAtk>().GetComponent<Rigidbody2D>();
        Assert.True(fireball.velocity.x < 0 && fireball.velocity.y > 0);
        // eulerAngles reports 0 to 360, so the angle compares as 225, not -135, with no decimals.
        Assert.Equal(225, fireball.transform.rotation.eulerAngles.z, 0);
    }

    [Fact]
    public void CrushedLollipopCriesOnceAndItsDebrisGoesAfterTenSeconds() {
        Play.Run();
        // One step lets the placed lollipop start before the tap; the tap's effects are checked
        // with no further step.
        lollipopStateMachine lollipop = Play.Place("lollipop", 3, 3).GetComponent<lollipopStateMachine>();
        Scenes.Wait(1);
        Play.Tap(3, 3);
        Assert.Equal("lollipopCry", lollipop.GetComponent<SpriteRenderer>().sprite.name);
        // Crying swaps the Animator for a fixed sprite and keeps two children, and no
        // lollipopOnDestroy exists yet.
        Assert.Null(lollipop.GetComponent<Animator>());
        Assert.Empty(Object.FindObjectsOfType<lollipopOnDestroy>());
        Assert.Equal(2, lollipop.transform.childCount);
        // Crushing leaves two deleteCrushedAfterTime pieces, still there 498 steps on and gone by
        // 500.
        lollipop.transformToCrush();
        Scenes.Wait(1);
        Assert.Equal(2, Object.FindObjectsOfType<deleteCrushedAfterTime>().Length);
        Scenes.Wait(497);
        Assert.Equal(2, Object.FindObjectsOfType<deleteCrushedAfterTime>().Length);
        Scenes.Wait(2);
        Assert.Empty(Object.FindObjectsOfType<deleteCrushedAfterTime>());
    }

    [Fact]
    public void IgnitedBalloonTurnsAngryRisesAndIsNoLongerDangerous() {
        mainAttributes player = Play.Run();
        // Placed high at y 20, away from the player, ignited there, then moved to y 0; 50 steps
        // later it has risen to 3 and brought no fog.
        balloonStateMachine balloon = Play.Place("balloon", -6, 20).GetComponent<balloonStateMachine>();
        Scenes.Wait(1);
        balloon.transformToIgnited();
        balloon.transform.position = new Vector3(-6, 0, 0);
        Scenes.Wait(50);
        Assert.Equal("angryBalloon", balloon.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(balloon.fire.activeSelf && balloon.angryBubbles.activeSelf);
        Assert.Equal(3, balloon.transform.position.y, 2);
        Assert.Null(Play.Find<sceneSwitchFog>());
    }

    [Theory]
    [InlineData("lollipop", "score")]
    [InlineData("balloon", "score")]
    [InlineData("barbeque", "fallingScene")]
    public void MeetingDangerRecordsTheReasonAndTheFogLoadsTheNextScene(string reason, string scene) {
        mainAttributes player = Play.Run();
        if (reason == "barbeque") {
            // The barbeque case drops the player to y -10.5 instead of placing an enemy.
            player.transform.position = new Vector3(-6, -10.5f, 0);
        }
        else {
            Play.Place(reason, -6, reason == "lollipop" ? -0.5f : 1);
        }
        // Within five steps the reason is stored and the fog exists; the run scene lasts through
        // 30 steps and is replaced by 35.
        Scenes.Wait(5);
        Assert.Equal(reason, scoreBoard.reason);
        Assert.NotNull(Play.Find<sceneSwitchFog>());
        Scenes.Wait(25);
        Assert.NotNull(Play.Find<mainAttributes>());
        Scenes.Wait(5);
        Assert.Null(Play.Find<mainAttributes>());
        // score loads a scoreReader, fallingScene a fallingToScore.
        Assert.NotNull(scene == "score" ? Play.Find<scoreReader>() : Play.Find<fallingToScore>());
    }

    [Fact]
    public void ScoreGrowsEachStepAndAnotherRunStartsFromZeroWithOneScoreBoard() {
        Play.Run();
        // Run took one step, so ten in all: 1.6 and 1.0 are 0.16 run length and 0.1 calories a
        // step.
        Scenes.Wait(9);
        Assert.Equal(1.6f, scoreBoard.runLength, 3);
        Assert.Equal(1.0f, scoreBoard.burntCalories, 3);
        GameObject recorder = GameObject.FindGameObjectWithTag("scoreRecorder");
        // Two steps of the reloaded run give 0.32, two steps from zero, and the tagged recorder is
        // the same single object.
        Play.Load("run");
        Scenes.Wait(2);
        Assert.Equal(0.32f, scoreBoard.runLength, 3);
        Assert.Same(recorder, GameObject.FindGameObjectsWithTag("scoreRecorder").Single());
    }

    /// <summary>
    /// Read top down: fly with spear shows flySpear, fly alone beats jumping, jumping beats dash,
    /// and dash beats spear, which alone shows spearRun.
    /// </summary>
    [Theory]
    [InlineData(1, true, 1, 5, "flySpear")]
    [InlineData(1, false, 0, 0, "fly")]
    [InlineData(0, true, 1, 0, "jump")]
    [InlineData(0, false, 1, 5, "dash")]
    [InlineData(0, false, 0, 5, "spearRun")]
    public void FlyingOverridesJumpingWhichOverridesDashingOverRunning(float fly, bool jumping, float dash, float spear, string clip) {
        mainAttributes player = Play.Run();
        player.flyTimeRemaining = fly;
        player.jumping = jumping;
        player.dashTimeRemaining = dash;
        player.spearTimeRemaining = spear;
        Scenes.Wait(1);
        Assert.Equal(clip, Play.Clip(player));
    }

    /// <summary>
    /// From the screen centre, (200, 400) is about 26.6 degrees off vertical and jumps while (300,
    /// 400) is about 36.9 and does nothing; the downward pair splits the same way, so the limit
    /// lies between.
    /// </summary>
    [Theory]
    [InlineData(200, 400, "jump")]
    [InlineData(300, 400, "run")]
    [InlineData(-200, -400, "dash")]
    [InlineData(300, -400, "run")]
    public void OnlySwipesWithinAbout32DegreesOfVerticalJumpOrDash(float dx, float dy, string clip) {
        mainAttributes player = Play.Run();
        Scenes.Swipe(960, 540, 960 + dx, 540 + dy);
        Scenes.Wait(1);
        Assert.Equal(clip, Play.Clip(player));
    }
}
