/*
 * Assembles, in code, a scene of one player and three AI enemies, plus the templates the game
 * loads later. Build first fills an inactive Prefabs holder with the window, ball and helmet
 * templates, then builds each scene object through Make, which parents it at a local position.
 * Components are linked by assigning their public fields directly. The helpers Fighter, Helmet and
 * Window read the shared fields prefabs, colors and helmets, so Build must set those before it
 * calls them. Fighter returns each body so that Build can add the player's or the AI's own
 * controls.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the arena scene as the game's scene, prefabs and project settings hold it. The scene is
/// built inactive and then activated, so every Awake runs before any Start.
/// </summary>
public static class Arena
{
    /// <summary>
    /// Layer numbers used both as object layers and as mask bits: Fighter turns a target layer into
    /// 1 &lt;&lt; layer, so the enemy layer gives 2048 and the player layer gives 256.
    /// </summary>
    const int PlayerLayer = 8, BallLayer = 10, EnemyLayer = 11;

    /// <summary>
    /// Holder kept inactive, so objects parented under it stay as templates and their components do
    /// not wake. Window also compares a parent against it.
    /// </summary>
    static GameObject prefabs;
    /// <summary>
    /// Four materials shared by every fighter's ColorChange; ChangeMaterial picks one by index, so
    /// valid colours are 0 to 3.
    /// </summary>
    static Material[] colors;
    /// <summary>
    /// Helmet templates shared by every fighter's helmet ItemLoader.
    /// </summary>
    static GameObject[] helmets;

    public static void Build()
    {
        Host.Unload();
        LayerMask.layerNames[PlayerLayer] = "Player";
        LayerMask.layerNames[BallLayer] = "Ball";
        LayerMask.layerNames[EnemyLayer] = "Enemy";

        // The holder is deactivated before anything is added, so no template component wakes while
        // it is being built.
        prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        colors = new[] { new Material { name = "Red" }, new Material { name = "Blue" }, new Material { name = "Green" }, new Material { name = "Yellow" } };
        helmets = new[] { Helmet("Cap"), Helmet("Horns"), Helmet("Crown") };
        // Registered under the same name that ShopUI.Show loads, so the shop can be instantiated
        // on its first use.
        Resources.Add("MultiplayerPanel", Window("MultiplayerPanel", prefabs, "Leaderboard").AddComponent<MultiplayerPanel>());
        Resources.Add("ShopUI", Window("ShopUI", prefabs, "Shop").AddComponent<ShopUI>());

        var scene = new GameObject("Arena");
        scene.SetActive(false);
        // PrintScreen measures whether each health bar turns toward this camera position.
        Make("Main Camera", scene, new Vector3(0, 10, -16)).AddComponent<Camera>();

        var menu = Make("GameMenu", scene, Vector3.zero).AddComponent<GameMenu>();
        // Stays hidden until GameMenu.OnEnd activates it; the two labels start empty and OnEnd
        // fills them.
        menu.linkEndPanel = Make("EndPanel", menu.gameObject, Vector3.zero);
        menu.linkEndPanel.SetActive(false);
        menu.linkTextCaption = Label("Caption", menu.linkEndPanel, "");
        menu.linkTextExperience = Label("Experience", menu.linkEndPanel, "");
        var sound = Make("SoundPlayer", scene, Vector3.zero);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundPlayer>();
        Make("AppInfo", scene, Vector3.zero).AddComponent<AppInfo>();
        var sharing = Make("SharingUI", scene, Vector3.zero).AddComponent<SharingUI>();
        sharing.linkWindow = Window("SharingWindow", sharing.gameObject, "").GetComponent<Canvas>();
        // Window makes the Title label its first Text, and the window is inactive here, so the
        // search must include inactive children to find it.
        sharing.linkTextCaption = sharing.linkWindow.GetComponentsInChildren<Text>(true)[0];
        var achievements = Make("AchievementsUI", scene, Vector3.zero).AddComponent<AchievementsUI>();
        achievements.linkProfileWindow = Window("ProfileWindow", achievements.gameObject, "").GetComponent<Canvas>();
        achievements.linkTextAchievements = achievements.linkProfileWindow.GetComponentsInChildren<Text>(true)[0];
        Make("NotificationDebug", scene, Vector3.zero).AddComponent<NotificationDebug>().icon = new Sprite { name = "Bell" };
        var colorChanger = Make("ColorChanger", scene, Vector3.zero).AddComponent<ColorChanger>();

        var game = Make("GameController", scene, Vector3.zero).AddComponent<GameController>();
        // Both values start at 3, and the countdown label starts at "3" to match.
        game.countdown = game.countdownMax = 3;
        game.textCountdown = Label("Countdown", game.gameObject, "3");
        game.startGameSound = new AudioClip { name = "Start" };
        // The throw button is a hidden label. Only the player's GrappleThrow gets it, further
        // below.
        var buttonThrow = Label("ButtonThrow", scene, "Throw").gameObject;
        buttonThrow.SetActive(false);

        // Ball template: layer 10, tag Ball, a collider of radius 0.3 and 30 damage as a weapon.
        var ball = Make("Ball", prefabs, Vector3.zero);
        ball.layer = BallLayer;
        ball.tag = "Ball";
        ball.AddComponent<Collider>().radius = 0.3f;
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<BallStat>();
        ball.AddComponent<WeaponStat>().damage = 30;
        // Loader at (0, 0, -5) that places the ball at its own transform.
        var ballLoader = Make("BallStartPosition", scene, new Vector3(0, 0, -5)).AddComponent<ItemLoader>();
        ballLoader.ball = true;
        ballLoader.nameItemGroup = "Ball";
        ballLoader.itemObject = new[] { ball };
        ballLoader.pointForObject = ballLoader.transform;

        // Trigger areas: the pit at x = 8 with radius 1.5, and the two touch-down fields at z =
        // +20 and z = -20. Only the field at +20 is flagged as not the player team's.
        Area("Pit", scene, new Vector3(8, 0, 0), 1.5f).AddComponent<FallingArea>();
        Area("EnemyTouchDown", scene, new Vector3(0, 0, 20), 2).AddComponent<TouchDownField>().notPlayerTeamArea = true;
        Area("PlayerTouchDown", scene, new Vector3(0, 0, -20), 2).AddComponent<TouchDownField>();

        // Player is fighter 0 at (0, 0, -6), facing 0 degrees (+z, toward the enemies), and it
        // damages the enemy layer.
        var player = Fighter("Player", scene, 0, new Vector3(0, 0, -6), 0, PlayerLayer, EnemyLayer);
        player.AddComponent<CharController>();
        // The player's Animator moves the body by root motion, whereas the enemies add a
        // NavMeshAgent instead.
        player.GetComponent<Animator>().applyRootMotion = true;
        player.GetComponent<GrappleThrow>().buttonThrow = buttonThrow;
        // Indexed by fighter number: slot 0 holds the player, and the loop fills slots 1 to 3.
        var fighters = new[] { player.GetComponent<ColorChange>(), null, null, null };
        for (int i = 1; i <= 3; i++)
        {
            // x = 4i - 8 puts the enemies at -4, 0 and 4 on the line z = 6; 180 degrees turns them
            // toward the player's side.
            var enemy = Fighter("Enemy" + i, scene, i, new Vector3(4 * i - 8, 0, 6), 180, EnemyLayer, PlayerLayer);
            var agent = enemy.AddComponent<NavMeshAgent>();
            agent.speed = 3;
            agent.stoppingDistance = 1.2f;
            var ai = enemy.AddComponent<ControlAI>();
            // Each AI has the player as its only target.
            ai.enemyChar = new[] { player };
            ai.attackMaxCD = 2;
            enemy.AddComponent<ItemForAI>().aiColor = 3;
            fighters[i] = enemy.GetComponent<ColorChange>();
        }
        // Set only after the loop, when every slot holds a fighter's ColorChange.
        colorChanger.colorChange = fighters;

        // Activation comes after every link above is set, so no Awake or Start sees a half-built
        // scene.
        scene.SetActive(true);
    }

    /// <summary>
    /// Builds one fighter: a start marker, plus a body carrying physics, animator events, movement,
    /// punching, grappling, stats, colour, helmet and bars. The caller adds the controls.
    /// </summary>
    static GameObject Fighter(string name, GameObject scene, int number, Vector3 start, float facing, int layer, int targetLayer)
    {
        // A separate marker keeps the start pose for CharStat.startPosition. The facing is in
        // degrees about the up axis.
        var startPosition = Make(name + "Start", scene, start).transform;
        startPosition.rotation = Quaternion.AngleAxis(facing, Vector3.up);
        var body = Make(name, scene, start);
        body.layer = layer;
        body.transform.rotation = startPosition.rotation;
        body.AddComponent<Collider>();
        body.AddComponent<Rigidbody>();
        body.AddComponent<Renderer>();
        var anim = body.AddComponent<Animator>();
        // Each entry pairs an Animator bool with a message. When that bool turns true, the body is
        // sent the message; setting Punch, for example, sends GiveDamage.
        anim.events["Punch"] = "GiveDamage";
        anim.events["Grapple"] = "Grappling";
        anim.events["Throw"] = "Throw";
        anim.events["TakeDamage"] = "StopTakeDamageAnim";
        body.AddComponent<PlayerMove>();

        var punching = body.AddComponent<Punching>();
        // Hit sphere 0.8 m ahead of the body with radius 0.6, so a punch reaches about 1.4 m
        // forward.
        punching.damagePoint = Make("DamagePoint", body, new Vector3(0, 0, 0.8f)).transform;
        punching.damageRadius = 0.6f;
        // Only the opponent's layer is hit. For the player, targetLayer 11 gives mask 2048.
        punching.damageMask.value = 1 << targetLayer;
        punching.damageCurrent = 25;
        punching.damageSound = new AudioClip { name = "Hit" };

        var grapple = body.AddComponent<GrappleThrow>();
        // The grapple point sits 0.7 m ahead and the throw point 1.2 m ahead.
        grapple.grappleArmPoint = Make("GrapplePoint", body, new Vector3(0, 0, 0.7f)).transform;
        grapple.throwPoint = Make("ThrowPoint", body, new Vector3(0, 0, 1.2f)).transform;
        grapple.grappleRadius = 1;
        grapple.grappleMask = BallLayer;

        var stat = body.AddComponent<CharStat>();
        stat.fighterNumber = number;
        stat.startPosition = startPosition;
        // Stamina and HP both top out at 100, so CharUI's bars fill as value / 100.
        stat.staminaMax = stat.maxHP = 100;
        stat.unconsciousMaxCD = 3;
        stat.bodyPart = Make("Hips", body, Vector3.zero).transform;
        body.AddComponent<InputDamage>();
        body.AddComponent<ColorChange>().myMaterial = colors;
        // Helmet slot on a Head point 1.7 m up, choosing from the shared helmet templates.
        var helmet = body.AddComponent<ItemLoader>();
        helmet.nameItemGroup = "Helmet";
        helmet.itemObject = helmets;
        helmet.pointForObject = Make("Head", body, new Vector3(0, 1.7f, 0)).transform;

        // Bars float 2.2 m above the body. PrintScreen finds the CharUI here as a child of the
        // fighter.
        var bars = Make("HealthBar", body, new Vector3(0, 2.2f, 0));
        var charUI = bars.AddComponent<CharUI>();
        charUI.linkStaminaBar = Make("Stamina", bars, Vector3.zero).AddComponent<Image>();
        charUI.linkHPBar = Make("HP", bars, Vector3.zero).AddComponent<Image>();
        bars.AddComponent<LoockToCamera>();
        return body;
    }

    /// <summary>
    /// Each helmet template gets its own material named after it, so PrintScreen's looks list shows
    /// the helmet's name.
    /// </summary>
    static GameObject Helmet(string name)
    {
        var helmet = Make(name, prefabs, Vector3.zero);
        helmet.AddComponent<Renderer>().material = new Material { name = name };
        return helmet;
    }

    /// <summary>
    /// A window is a canvas whose first Text is its Title label.
    /// </summary>
    static GameObject Window(string name, GameObject parent, string title)
    {
        var window = Make(name, parent, Vector3.zero);
        window.AddComponent<Canvas>();
        Label("Title", window, title);
        // Templates under prefabs stay active themselves, so their instantiated copies come up
        // shown. Windows in the scene start hidden until their Show method.
        if (parent != prefabs) window.SetActive(false);
        return window;
    }

    static GameObject Area(string name, GameObject scene, Vector3 position, float radius)
    {
        var area = Make(name, scene, position);
        var trigger = area.AddComponent<Collider>();
        // A trigger of the given radius, so it reports overlaps without blocking movement.
        trigger.isTrigger = true;
        trigger.radius = radius;
        return area;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = Make(name, parent, Vector3.zero).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Every object built here has a parent; a null parent would fail on parent.transform.
    /// </summary>
    static GameObject Make(string name, GameObject parent, Vector3 localPosition)
    {
        var obj = new GameObject(name);
        // worldPositionStays is false, so the next line's position is taken relative to the
        // parent.
        obj.transform.SetParent(parent.transform, false);
        obj.transform.localPosition = localPosition;
        return obj;
    }
}
