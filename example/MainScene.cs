// The host's part of the start: the scene "Main" and its prefabs, built in code and registered with
// the engine stand-in, with the fields set as Unity's inspector would. No art: objects carry only the
// components that the game's code looks up.
using System.Linq;
using Siren.Feedback;
using UnityEngine;
using UnityEngine.UI;

public static class MainScene
{
    public const string Name = "Main";

    public static void Boot(int seed)
    {
        Host.Register(Name, Build);
        Host.Boot(Name, seed);
    }

    static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent, false);
        return go;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A fire: the player's, or a bot's.
    static ConsumableTierManager Fire(GameObject go, string botName)
    {
        go.AddComponent<Rigidbody>();
        SphereCollider trigger = go.AddComponent<SphereCollider>();
        trigger.isTrigger = true;
        trigger.radius = 1;
        ConsumableTierManager tierManager = go.AddComponent<ConsumableTierManager>();
        tierManager.botName = botName;
        tierManager.currentTier = 1;
        go.AddComponent<KillManager>();
        go.AddComponent<SizeManager>().sizeUpScaleMultiple = 1.2f;
        return tierManager;
    }

    static void Build()
    {
        GameObject botPrefab = Make("Bot");
        botPrefab.AddComponent<Bot>();
        Fire(botPrefab, "null");
        GameObject botFlame = Make("Flame", botPrefab.transform);
        botFlame.AddComponent<FlameManager>();
        botFlame.AddComponent<RandomBotFlameColor>();
        botFlame.AddComponent<ParticleSystem>();
        Host.Prefab(botPrefab);

        GameObject scoreboardRow = Make("Scoreboard Row");
        scoreboardRow.AddComponent<Image>();
        scoreboardRow.AddComponent<ScoreboardDisplay>();
        Label("Text", scoreboardRow.transform);
        Host.Prefab(scoreboardRow);

        GameObject gameOverRow = Make("Game Over Row");
        gameOverRow.AddComponent<Image>();
        GameOverDisplay gameOverDisplay = gameOverRow.AddComponent<GameOverDisplay>();
        gameOverDisplay.rank = Label("Rank", gameOverRow.transform);
        gameOverDisplay.rank.fontSize = 40;
        gameOverDisplay.body = Label("Body", gameOverRow.transform);
        Host.Prefab(gameOverRow);

        GameObject textFeedback = Make("text feedback");
        textFeedback.AddComponent<Text>();
        textFeedback.AddComponent<Outline>();
        textFeedback.AddComponent<TextFeedback>();
        Host.Prefab(textFeedback);

        GameObject nameDisplayPrefab = Make("Name Display");
        nameDisplayPrefab.AddComponent<NameDisplay>().nameDisplay = nameDisplayPrefab.AddComponent<Text>();
        Host.Prefab(nameDisplayPrefab);

        GameObject fireEffect = Make("Fire Effect Prefab V2");
        fireEffect.AddComponent<FlameManager>();
        fireEffect.AddComponent<ParticleSystem>();
        Host.Resource("Fire Effect Prefab V2", fireEffect);

        GameObject player = Make("Player", null, "Player");
        GameObject fire = Make("Fire", player.transform);
        ConsumableTierManager playerTierManager = Fire(fire, "You");
        playerTierManager.isPlayer = true;

        GameObject mainCamera = Make("Main Camera", null, "MainCamera");
        CameraController cameraController = mainCamera.AddComponent<CameraController>();
        cameraController.target = fire.transform;
        cameraController.playerSizeManager = fire.GetComponent<SizeManager>();
        cameraController.playerTierManager = playerTierManager;
        cameraController.cameraSpecificSizeUpMultiple = 1;
        // The camera's trigger reaches the ground in view.
        SphereCollider cameraTrigger = mainCamera.AddComponent<SphereCollider>();
        cameraTrigger.isTrigger = true;
        cameraTrigger.radius = 6;

        CrownManager crown = Make("Crown").AddComponent<CrownManager>();
        RandomStartPositioner startPositioner = Make("Start Positions").AddComponent<RandomStartPositioner>();
        startPositioner.startPositions = new[] { new Vector3(40, 0, 40), new Vector3(-40, 0, 40), new Vector3(40, 0, -40), new Vector3(-40, 0, -40) }
            .Select(position => { Transform point = Make("Start Position", startPositioner.transform).transform; point.localPosition = position; return point; })
            .ToArray();

        // Objects to burn on a grid over the map, two thirds of them tier 1, none where the player starts.
        for (int i = 0; i < 17; i++)
        {
            for (int j = 0; j < 17; j++)
            {
                int tier = (i + j) % 6 < 4 ? 1 : (i + j) % 6 - 2;
                GameObject consumable = Make("Tier" + tier + " Object", null, "Tier" + tier);
                consumable.transform.localPosition = new Vector3(i * 12 - 90, 0, j * 12 - 90);
                consumable.transform.localScale = Vector3.one * tier;
                consumable.AddComponent<BurnEffect>();
                consumable.AddComponent<Rigidbody>();
                consumable.AddComponent<SphereCollider>();
            }
        }

        Make("EasyStart").AddComponent<EasyStart>();
        GameObject ring = Make("Ring Expansion");
        ring.AddComponent<SpriteRenderer>();
        RingExpansion ringExpansion = ring.AddComponent<RingExpansion>();
        RingPulse ringPulse = Make("Ring Pulse").AddComponent<RingPulse>();
        ringPulse.player = fire.transform;

        GameObject canvas = Make("Canvas");
        CanvasScaler canvasScaler = canvas.AddComponent<CanvasScaler>();
        IOManager ioManager = Make("IOManager", canvas.transform).AddComponent<IOManager>();

        GameObject startButton = Make("Start Button", canvas.transform);
        Label("Start Label", startButton.transform, "START");
        startButton.AddComponent<StartButtonEffects>().popupOnStart = new[] { startButton };
        GameObject controlsHint = Make("Controls Hint", canvas.transform);

        GameObject countdownObject = Make("Countdown", canvas.transform);
        StartCountdown countdown = countdownObject.AddComponent<StartCountdown>();
        countdown.ioManager = ioManager;
        countdown.background = Make("Countdown Background", countdownObject.transform).AddComponent<Image>();
        countdown.background.color = new Color(0, 0, 0, 0);
        countdown.countdown = Label("Countdown Text", countdownObject.transform);

        GameObject bannerObject = Make("Banner", canvas.transform);
        bannerObject.transform.localScale = Vector3.zero;
        BannerMessage banner = bannerObject.AddComponent<BannerMessage>();
        Label("Banner Text", bannerObject.transform);

        GameObject timerObject = Make("Timer", canvas.transform);
        timerObject.AddComponent<Text>();
        Timer timer = timerObject.AddComponent<Timer>();
        timer.playerTierManager = playerTierManager;
        timer.ioManager = ioManager;
        timer.bannerFeedback = banner;
        timerObject.SetActive(false);

        GameObject scoreboardObject = Make("Scoreboard", canvas.transform);
        Scoreboard scoreboard = scoreboardObject.AddComponent<Scoreboard>();
        scoreboard.crownManager = crown;
        scoreboard.displayPrefab = scoreboardRow;
        scoreboardObject.SetActive(false);
        IOHUD ioHUD = Make("HUD", canvas.transform).AddComponent<IOHUD>();
        ioHUD.nameDisplayPrefab = nameDisplayPrefab;

        GameObject colorPulseObject = Make("Color Pulse", canvas.transform);
        colorPulseObject.AddComponent<Image>().color = new Color(1, 1, 1, 0);
        ColorPulse colorPulse = colorPulseObject.AddComponent<ColorPulse>();

        GameObject feedbackObject = Make("Text Feedback", canvas.transform);
        TextFeedbackManager textFeedbackManager = feedbackObject.AddComponent<TextFeedbackManager>();
        textFeedbackManager.objectPool = feedbackObject.AddComponent<SIREN_objectPool>();
        textFeedbackManager.objectPool.prefabs = new[] { textFeedback };

        GameObject gameOverScreen = Make("Game Over Screen", canvas.transform);
        GameOverScreen gameOver = gameOverScreen.AddComponent<GameOverScreen>();
        gameOver.gameOverDisplayPrefab = gameOverRow;
        gameOver.rankColors = new[] { new Color(1, 0.84f, 0), new Color(0.75f, 0.75f, 0.75f), new Color(0.8f, 0.5f, 0.2f) };
        gameOverScreen.SetActive(false);
        GameObject deathScreen = Make("Death Screen", canvas.transform);
        deathScreen.SetActive(false);

        GameObject controlsDemo = Make("Controls Demo", canvas.transform);
        controlsDemo.AddComponent<EdgeCollider2D>().points = new[] { new Vector2(-200, 0), new Vector2(200, 0), new Vector2(0, 300) };
        WaypointFollower waypointFollower = controlsDemo.AddComponent<WaypointFollower>();
        waypointFollower.follower = Make("Hand", controlsDemo.transform).transform;
        waypointFollower.speed = 400;
        TouchControls touchControls = Make("Touch Controls", canvas.transform).AddComponent<TouchControls>();
        touchControls.player = fire.GetComponent<Rigidbody>();
        touchControls.speed = 6;

        BotManager botManager = Make("Bots").AddComponent<BotManager>();
        botManager.botPrefab = botPrefab;
        botManager.botCount = 9;
        botManager.spawnRadius = 10;
        botManager.randomStartPositioner = startPositioner;
        botManager.scoreboard = scoreboard;
        botManager.ioHUD = ioHUD;

        playerTierManager.textFeedbackManager = textFeedbackManager;
        playerTierManager.cameraController = cameraController;
        playerTierManager.ringPulse = ringPulse;
        playerTierManager.ringExpansion = ringExpansion;
        playerTierManager.colorPulse = colorPulse;
        fire.GetComponent<KillManager>().ioManager = ioManager;

        ioManager.gameOverScreen = gameOverScreen;
        ioManager.deathScreen = deathScreen;
        ioManager.touchControls = touchControls;
        ioManager.hideOnStart = new[] { startButton, controlsHint };
        ioManager.unhideOnStart = new[] { timerObject, scoreboardObject };
        ioManager.hideOnGameOver = new[] { timerObject, scoreboardObject };
        ioManager.startCountdown = countdown;
        ioManager.botManager = botManager;
        ioManager.controlsDemo = controlsDemo;
        ioManager.canvasScaler = canvasScaler;
    }
}
