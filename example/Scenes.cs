// The start's scenes: what the editor would hold, made in code from the real scripts. Art is a blank
// placeholder sprite with a name. Tests build the scenes through the same builders.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds every scene in code and drives the engine from scripted input. Register maps scene names
/// to builders, which Engine.Load calls. Wait, Tap and Swipe set Input.touches and run fixed steps,
/// and Show prints what is drawn. Objects made with Obj join the loaded scene at once. Prefab
/// objects stay out of it and act only through the copies that scripts instantiate.
/// </summary>
public static class Scenes {
    public static void Register() {
        // Must run before the first Engine.Load, which looks the name up in SceneManager.builders.
        // The keys are the strings that scripts pass to LoadScene, and a name that is not here
        // makes LoadScene throw ArgumentException.
        Add("logo", Logo);
        Add("entrance", Entrance);
        Add("run", Run);
        Add("fallingScene", Falling);
        Add("score", Score);
    }

    private static void Add(string name, Action build) {
        // Each builder first prints the scene name and creates a camera tagged MainCamera, ahead
        // of the scene's own objects. AddComponent runs Awake at once for an object in the scene,
        // so the Camera is already on the object when CameraAutoResize's Awake runs.
        SceneManager.builders[name] = () => {
            Console.WriteLine("scene " + name);
            GameObject camera = Obj("camera", 0, 0);
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>().orthographicSize = 6.6f;
            camera.AddComponent<CameraAutoResize>();
            build();
        };
    }

    private static void Logo() {
        Obj("logo", 0, 0, "logo").AddComponent<logoAnimation>().entranceSceneName = "entrance";
    }

    private static void Entrance() {
        Obj("title", 0, 3, "title");
        GameObject start = Obj("startButton", 0, -1.5f, "startButton");
        // A button needs a collider: on a step where a touch begins, the engine sends OnMouseDown
        // to each object whose collider holds the touch's world point.
        Box(start, 4, 1.5f);
        start.AddComponent<buttonEnterRoom>().destinationRoom = "run";
        GameObject about = Obj("aboutButton", 0, -4, "aboutButton");
        Box(about, 4, 1.5f);
        about.AddComponent<disclaimerControl>().disclaimer = Obj("disclaimer", 0, 1, "disclaimer");
    }

    private static void Run() {
        GameObject recorder = Obj("scoreRecorder", 0, 0);
        // The tag lets scripts reach the recorder with FindGameObjectWithTag, which finds only
        // active scene objects.
        recorder.tag = "scoreRecorder";
        recorder.AddComponent<scoreBoard>();
        recorder.AddComponent<clearScoreOnStart>();

        infiniteRolling background = Obj("background", 0, 0, "background").AddComponent<infiniteRolling>();
        background.rollingDist = 24;
        background.movingSpeed = 20;

        // Item and Prefab objects stay out of the scene. They get no Awake, Start or updates, Show
        // does not list them, and tag searches do not find them; they exist only to be copied by
        // Instantiate.
        GameObject spear = Item("spear", true);
        GameObject wheel = Item("wheel", false);
        GameObject lollipop = Prefab("lollipop", 0, 0, "lollipop");
        Box(lollipop, 1, 3, true);
        lollipop.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController(null, "lollipopIdle");
        lollipop.AddComponent<lollipopStateMachine>().cryFaceSprite = new Sprite("lollipopCry");
        GameObject crushed = Prefab("crushedLollipop", 0, 0, "crushedLollipop");
        crushed.AddComponent<deleteCrushedAfterTime>();
        // Each piece is made in the scene and then parented to the prefab, which moves it out of
        // the scene. World positions are kept, so a lollipop copied to (3, 2) gets pieces at
        // (2.75, 0.5) and (3.25, 0.5).
        foreach (float x in new[] { -0.25f, 0.25f }) {
            GameObject piece = Obj("lollipopPiece", x, -1.5f, "lollipopPiece", lollipop);
            piece.tag = "lollipop";
            Box(piece, 0.5f, 1, true);
            // crushed is a separate prefab outside the lollipop's hierarchy, so each copied piece
            // keeps pointing at that prefab rather than at a copy.
            piece.AddComponent<lollipopOnDestroy>().crushed = crushed;
        }
        GameObject balloon = Prefab("balloon", 0, 0, "balloon");
        balloon.tag = "balloon";
        balloon.AddComponent<Rigidbody2D>().isKinematic = true;
        // The box is 5.5 tall with its centre 1.5 below the balloon's position, so it spans from
        // 4.25 below the balloon to 1.25 above.
        Box(balloon, 1.5f, 5.5f, true).offset = new Vector2(0, -1.5f);
        balloonStateMachine balloonState = balloon.AddComponent<balloonStateMachine>();
        balloonState.angryBalloon = new Sprite("angryBalloon");
        balloonState.fire = Obj("fire", 0, -1, "fire", balloon);
        balloonState.angryBubbles = Obj("angryBubbles", 0.5f, 1, "angryBubbles", balloon);
        // Inactive children are cloned inactive, so every copied balloon starts with fire and
        // bubbles off; while inactive they get no messages.
        balloonState.fire.SetActive(false);
        balloonState.angryBubbles.SetActive(false);

        GameObject generator = Obj("floorGenerator", 0, 0);
        generator.tag = "floorGenerator";
        floorGenerator floors = generator.AddComponent<floorGenerator>();
        floors.floors1 = Floor("floor1", 30, true, spear, wheel, lollipop, balloon);
        floors.floors2 = Floor("floor2", 12, false, spear, wheel, lollipop, balloon);
        floors.floors3 = Floor("floor3", 18, false, spear, wheel, lollipop, balloon);
        GameObject firstFloor = Obj("firstFloor", -12, -4, "floor");
        firstFloor.tag = "floor";
        // With the position at x -12 and the 30-wide box offset by 15, the first floor's box
        // covers x -12 to 18 at y -4.
        Box(firstFloor, 30, 2).offset = new Vector2(15, 0);
        firstFloor.AddComponent<floorMoving>();
        // The barbeque has no sprite, so Show does not list it; its 100-wide trigger lies below
        // every floor.
        GameObject barbeque = Obj("barbeque", 0, -12);
        barbeque.tag = "barbeque";
        Box(barbeque, 100, 2, true);

        GameObject fireball = Prefab("fireball", 0, 0, "fireball");
        fireball.AddComponent<Rigidbody2D>().isKinematic = true;
        Box(fireball, 0.5f, 0.5f, true);
        fireball.AddComponent<bulletAtk>();
        fireball.AddComponent<lifeSpan>().life = 2;
        GameObject fog = Prefab("fog", 0, 0, "fog");
        // The fog starts fully transparent, and Show lists a copy of it with alpha 0.
        fog.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        fog.AddComponent<sceneSwitchFog>().nextScene = "score";

        GameObject player = Obj("player", -6, -2, "wizard");
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 2);
        player.AddComponent<Animator>().runtimeAnimatorController =
            new RuntimeAnimatorController("currentAnimIndex", "run", "spearRun", "fly", "flySpear", "jump", "dash");
        player.AddComponent<mainAttributes>();
        player.AddComponent<mainControl>();
        // A field set after AddComponent is still unset when that script's Awake runs inside
        // AddComponent. It is set by the time Start runs on the next Engine.Step.
        mainAnimationControl look = player.AddComponent<mainAnimationControl>();
        look.wheels = Obj("wheels", -6, -3, "wheels", player);
        // wheels and spearFire stay in the scene as children of the player but start inactive, so
        // they get no messages and Show skips them.
        look.wheels.SetActive(false);
        look.spearFire = Obj("spearFire", -5.3f, -1.5f, "spearFire", player);
        look.spearFire.SetActive(false);
        player.AddComponent<mainWinLoseControl>().sceneSwitchComponent = fog;
        // The shooter has no sprite, so it has no SpriteRenderer and Show does not list it; it
        // sits at (-5.5, -1.5) in the world and moves with the player.
        Obj("shooter", -5.5f, -1.5f, null, player).AddComponent<fireShooter>().bullet = fireball;
    }

    private static GameObject Item(string name, bool spear) {
        GameObject item = Prefab(name, 0, 0, name);
        Box(item, 1, 1, true);
        if (spear) {
            item.AddComponent<spearControl>();
        }
        else {
            item.AddComponent<wheelControl>();
        }
        return item;
    }

    /// <summary>A floor's box starts at its position, which is its left end; short floors pick their own height.</summary>
    private static GameObject Floor(string name, float width, bool moving, GameObject spear, GameObject wheel, GameObject lollipop, GameObject balloon) {
        GameObject floor = Prefab(name, 0, 0, "floor");
        floor.tag = "floor";
        floor.GetComponent<SpriteRenderer>().size = new Vector2(width, 2);
        // For width 12 the offset is 6, so the box runs from the floor's x to x + 12.
        Box(floor, width, 2).offset = new Vector2(width / 2, 0);
        if (moving) {
            floor.AddComponent<floorMoving>();
        }
        else {
            floor.AddComponent<shortFloorPolicy>();
        }
        itemGenerator items = floor.AddComponent<itemGenerator>();
        items.spear = spear;
        items.wheel = wheel;
        caloriesGenerator calories = floor.AddComponent<caloriesGenerator>();
        calories.lollipop = lollipop;
        calories.balloon = balloon;
        return floor;
    }

    private static void Falling() {
        GameObject body = Obj("fallingWizard", 0, 5, "fallingWizard");
        body.AddComponent<Rigidbody2D>();
        Box(body, 1, 2);
        GameObject fog = Obj("fog", 0, 0, "fog");
        fog.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        fog.AddComponent<sceneSwitchFog>().nextScene = "score";
        // While the fog is inactive, its scripts get no Start or updates, and FindObjectsOfType
        // and Show skip it.
        fog.SetActive(false);
        GameObject grill = Obj("grill", 0, -4, "grill");
        Box(grill, 6, 1, true);
        grill.AddComponent<fallingToScore>().sceneSwitcher = fog;
    }

    private static void Score() {
        scoreReader reader = Obj("scoreReader", 0, 0).AddComponent<scoreReader>();
        // Every picture, win and lose, is an active scene object; the two win objects and both
        // lose pictures all sit at (5, 0).
        reader.barbeque = Obj("barbeque", 0, 0, "barbeque");
        reader.regularBackground = Obj("regularBackground", 0, 0, "regularBackground");
        reader.winLollipop = Obj("winLollipop", 5, 0, "winLollipop");
        reader.loseLollipop = Picture("loseLollipop");
        reader.winIce = Obj("winIce", 5, 0, "winIce");
        reader.loseIce = Picture("loseIce");

        scoreTextGetInfo info = Obj("scoreTextGetInfo", 0, 0).AddComponent<scoreTextGetInfo>();
        info.kmDisplay = Number("kmDisplay", -4, 3, "km");
        info.calorieDisplay = Number("calorieDisplay", -4, 1, "kcal");
        GameObject label = Obj("distanceLabel", -9, 3, "distanceLabel");
        label.GetComponent<SpriteRenderer>().size = new Vector2(4, 1);
        scoreTextController labelControl = label.AddComponent<scoreTextController>();
        labelControl.nextText = info.kmDisplay;
        labelControl.extraDist = 0.5f;

        GameObject text = Obj("provoke", -2, -4, "provokeText");
        text.AddComponent<Rigidbody2D>().isKinematic = true;
        Box(text, 3, 1, true);
        floatUpDown drift = text.AddComponent<floatUpDown>();
        drift.distanceLimit = 2;
        drift.floatingSpeed = 1;
        provoke provoking = text.AddComponent<provoke>();
        provoking.winText = new Sprite("winText");
        provoking.winObj1 = reader.winLollipop;
        provoking.winObj2 = reader.winIce;
        provoking.angryFaceZone = Obj("angryFaceZone", 0.5f, -4);
        Box(provoking.angryFaceZone, 1, 1, true);

        GameObject back = Obj("backButton", 8, -5, "backButton");
        Box(back, 3, 1.5f);
        back.AddComponent<buttonEnterRoom>().destinationRoom = "entrance";
    }

    /// <summary>A lose picture, which provoke can turn angry.</summary>
    private static GameObject Picture(string name) {
        GameObject picture = Obj(name, 5, 0, name);
        picture.tag = "scorePic";
        // The angry sprite's name is the picture's name plus Angry, for example loseIceAngry.
        picture.AddComponent<scorePicFacial>().angryFace = new Sprite(name + "Angry");
        return picture;
    }

    private static GameObject Number(string name, float x, float y, string unit) {
        integerRender render = Obj(name, x, y).AddComponent<integerRender>();
        render.nextPieceString = Obj(unit, x, y, unit);
        render.extraDist = 0.3f;
        // Each call makes its own ten digit prefabs, so the two displays have separate sets;
        // digits[d] holds the prefab whose sprite is named d.
        GameObject[] digits = Enumerable.Range(0, 10).Select(d => Prefab(d.ToString(), 0, 0, d.ToString())).ToArray();
        render.zero = digits[0];
        render.one = digits[1];
        render.two = digits[2];
        render.three = digits[3];
        render.four = digits[4];
        render.five = digits[5];
        render.six = digits[6];
        render.seven = digits[7];
        render.eight = digits[8];
        render.nine = digits[9];
        return render.gameObject;
    }

    private static GameObject Obj(string name, float x, float y, string sprite = null, GameObject parent = null) {
        return Place(new GameObject(name), x, y, sprite, parent);
    }

    private static GameObject Prefab(string name, float x, float y, string sprite) {
        return Place(GameObject.Prefab(name), x, y, sprite, null);
    }

    /// <summary>
    /// The position is set before parenting, and the parent setter keeps world positions, so x and
    /// y are always world coordinates, never offsets from the parent. Parenting to a prefab takes
    /// the object out of the scene. Without a sprite name no SpriteRenderer is added, so
    /// GetComponent&lt;SpriteRenderer&gt;() on such an object returns null.
    /// </summary>
    private static GameObject Place(GameObject obj, float x, float y, string sprite, GameObject parent) {
        obj.transform.position = new Vector3(x, y, 0);
        if (sprite != null) {
            obj.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
        }
        if (parent != null) {
            obj.transform.parent = parent.transform;
        }
        return obj;
    }

    private static BoxCollider2D Box(GameObject obj, float width, float height, bool trigger = false) {
        BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    public static void Wait(int steps) {
        // Clearing the touches first keeps the last Ended touch from being seen again on these
        // steps. Each step is 0.02 s, so wait 50 runs one second, and wait 0 only clears.
        Input.touches = new Touch[0];
        for (int i = 0; i < steps; i++) {
            Engine.Step();
        }
    }

    /// <summary>A touch that begins at a screen pixel, on one step, and ends there on the next.</summary>
    public static void Tap(float x, float y) {
        Touch(TouchPhase.Began, x, y);
        Touch(TouchPhase.Ended, x, y);
    }

    /// <summary>Begins at the first point, moves to the second on the next step, ends there on the one after.</summary>
    public static void Swipe(float x1, float y1, float x2, float y2) {
        Touch(TouchPhase.Began, x1, y1);
        Touch(TouchPhase.Moved, x2, y2);
        Touch(TouchPhase.Ended, x2, y2);
    }

    private static void Touch(TouchPhase phase, float x, float y) {
        // This replaces the whole array, so at most one touch exists at a time. x and y are screen
        // pixels, which the engine and scripts turn into world points through the main camera.
        Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
        Engine.Step();
    }

    /// <summary>A line for each active sprite: name, x, y, sprite, alpha below 1, clip; then the camera's size.</summary>
    public static string Show() {
        var text = new StringBuilder();
        // Lines come in scene order, and inactive objects and objects without a sprite are
        // skipped.
        foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>()) {
            // Positions print with up to two decimals, so 1.234 gives 1.23 and 2.0 gives 2. A null
            // sprite prints as an empty name.
            text.Append(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##} {2:0.##} {3}", r.gameObject.name, r.transform.position.x, r.transform.position.y, r.sprite?.name));
            if (r.color.a < 1) {
                text.Append(string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", r.color.a));
            }
            Animator animator = r.GetComponent<Animator>();
            // Only objects with an Animator get a clip: the first clip on layer 0.
            if (animator) {
                text.Append(" clip " + animator.GetCurrentAnimatorClipInfo(0)[0].clip.name);
            }
            text.AppendLine();
        }
        text.AppendLine(string.Format(CultureInfo.InvariantCulture, "camera {0:0.##}", Camera.main.orthographicSize));
        return text.ToString();
    }
}
