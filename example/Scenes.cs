// The host's part: what the Unity editor's scene files and the player would set up. Registers the
// scenes in build order, builds their objects with their inspector values (blank sprites and audio
// clips as placeholder art) and launches scene 0.
using EasyMobile.Demo;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds, for each scene, the objects and inspector values that a Unity scene file would hold,
    /// and passes each builder to Host.AddScene. Launch is the entry point: it resets Host with the
    /// prefs file, sets the package identity, registers six scenes in build order (Main first, then
    /// the four modes, then Demo) and loads scene 0 at once. The helpers Make, Hidden, Label,
    /// Circle, Wall and Moving each return the object they were given or made. That lets one nested
    /// expression build an object with its tag, position, parent and components.
    /// </summary>
    public static class Scenes
    {
        public const string Identifier = "com.examplestudio.swipeit";
        public const string InstalledGame = "com.examplestudio.tapit";

        /// <summary>Starts the player with the prefs file given: registers the scenes and loads scene 0.</summary>
        public static void Launch(string prefsFile)
        {
            // Host is reset before any scene is registered. The registrations below therefore
            // follow this order: Main, Classic, Timer, Evil, Expert, Demo.
            Host.Reset(prefsFile);
            Application.identifier = Identifier;
            Host.InstalledPackages.Add(InstalledGame);
            Host.AddScene("Main", MainScene);
            foreach (string mode in new[] { "Classic", "Timer", "Evil", "Expert" })
            {
                // foreach gives a fresh mode variable on each pass. Each lambda therefore captures
                // its own mode name, not the last one.
                Host.AddScene(mode, () => Mode(mode));
            }
            Host.AddScene("Demo", Demo);
            // colorSelected is reached through the type, so it is static. Removing before adding
            // leaves exactly one ColorSelected subscription, however many times Launch runs in one
            // process.
            ColorChooser.colorSelected -= ColorSelected;
            ColorChooser.colorSelected += ColorSelected;
            // As with the load command, one frame follows the load.
            Host.LoadNow(0);
            Host.Frame();
        }

        static void MainScene()
        {
            // Each sound gets its own child object under the SoundManager's object, holding an
            // AudioSource with a blank clip.
            var sounds = new GameObject("SoundManager").AddComponent<SoundManager>();
            sounds.menuButtonSound = Sound("MenuButtonSound", sounds);
            sounds.selectSound = Sound("SelectSound", sounds);
            sounds.endSound = Sound("EndSound", sounds);
            sounds.starSound = Sound("StarSound", sounds);
            sounds.alertSound = Sound("AlertSound", sounds);
            sounds.backgroundMusic = Sound("BackgroundMusic", sounds);
            // Only the sprite names tell these two apart, and show prints the name of whichever
            // one an Image holds.
            sounds.SoundON_Img = new Sprite { name = "ON" };
            sounds.SoundOFF_Img = new Sprite { name = "OFF" };

            var ads = new GameObject("AdManager").AddComponent<AdManager>();
            ads.appID = "ca-app-pub-0000000000000000~0000000000";
            ads.bannerId = "ca-app-pub-0000000000000000/0000000001";
            ads.intersistialId = "ca-app-pub-0000000000000000/0000000002";
            ads.rewardedVideoId = "ca-app-pub-0000000000000000/0000000003";

            new GameObject("GPServices").AddComponent<GPServices>().currentScene = "";
            new GameObject("CrossAppHelper").AddComponent<CrossAppHelper>();
            var promotion = new GameObject("CrossAppPromotion").AddComponent<crossAppPromotion>();
            promotion.JSONUrl = "promo/promo.json";
            // The promo panel starts inactive and the promo image is its child. Show skips both
            // until the panel is activated, because it prints only objects active in the
            // hierarchy.
            promotion.appPromotionPanel = Hidden(Make("PromoPanel", 0, 0, null));
            promotion.appPromoImage = Make("PromoImage", 0, 0, promotion.appPromotionPanel);
            promotion.appPromoImage.AddComponent<Image>();
            new GameObject("Purchaser").AddComponent<Purchaser>();

            var menu = new GameObject("MenuManager").AddComponent<MenuManager>();
            menu.infoPanel = Hidden(Make("InfoPanel", 0, 0, null));
            menu.SoundImg2 = Make("SoundIcon", 450, 900, null);
            menu.SoundImg2.AddComponent<Image>();

            var languages = new GameObject("LanguageManager").AddComponent<LanguageManager>();
            // The language panel stays active. Its two labels and seven buttons are its children.
            GameObject panel = Make("LanguagePanel", 0, 0, null);
            languages.langLocalizationPanel = panel;
            languages.LocLangText = Label("LanguageText", 0, 400, panel, "Language");
            languages.LocSaveBtnText = Label("SaveText", 0, -400, panel, "Save");
            // The buttons are stacked 100 units apart, from English at y 300 down to Japanese at y
            // -300.
            languages.Btn_US = LanguageButton("English", 300, panel);
            languages.Btn_france = LanguageButton("French", 200, panel);
            languages.Btn_italy = LanguageButton("Italian", 100, panel);
            languages.Btn_germany = LanguageButton("German", 0, panel);
            languages.Btn_spain = LanguageButton("Spanish", -100, panel);
            languages.Btn_china = LanguageButton("Chinese", -200, panel);
            languages.Btn_japan = LanguageButton("Japanese", -300, panel);
            languages.normalBtn = new Color(1f, 1f, 1f);
            languages.selectedBtn = new Color(1f, 0.8f, 0f);

            new GameObject("SceneLoader").AddComponent<SceneLoader>();
            string[] modes = { "classic", "timer", "evil", "expert" };
            for (int i = 0; i < modes.Length; i++)
            {
                // Four labels 200 units apart: classic at y 300, timer 100, evil -100, expert
                // -300. Each starts with empty text and carries a LocalizedText whose key is the
                // lower-case mode name.
                Label(modes[i] + "Label", 0, 300 - 200 * i, null, "").AddComponent<LocalizedText>().TextKey = modes[i];
            }
        }

        /// <summary>A mode scene: its components are set by field name, as the scene file does.</summary>
        static void Mode(string mode)
        {
            GameObject board = Make("Board", 0, 0, null);
            // The wall centres are 600 apart across and 1000 apart up and down. The boxes are 20
            // thick and 620 or 1020 long, so they overlap at the corners and leave an inner area
            // of 580 by 980.
            GameObject top = Wall(Make("TopWall", 0, 500, board, "Wall"), 620, 20);
            GameObject bottom = Wall(Make("BottomWall", 0, -500, board, "Wall"), 620, 20);
            GameObject left = Wall(Make("LeftWall", -300, 0, board, "Wall"), 20, 1020);
            GameObject right = Wall(Make("RightWall", 300, 0, board, "Wall"), 20, 1020);
            GameObject ball = Circle(Make("Ball", 0, 0, board, "Player"), 25);
            // Add looks up the mode's own Player type, such as "Timer.Player". Being dynamic, it
            // lets the fields below be set by name without naming each mode's type.
            dynamic player = Add(ball, mode + ".Player");
            // One star already sits on the board at (100, 0). The Star prefab from Host.Prefab is
            // given the same radius-20 collider and tag by hand.
            Circle(Make("Star", 100, 0, board, "Star"), 20);
            GameObject starPrefab = Circle(Host.Prefab("Star"), 20);
            starPrefab.tag = "Star";
            // Four obstacles of radius 40, each with a Rigidbody2D, so show prints their velocity.
            GameObject[] obstacles =
            {
                Moving(Circle(Make("Obstacle1", -216, -384, board, "Obstacle"), 40)),
                Moving(Circle(Make("Obstacle2", -250, 150, board, "Obstacle"), 40)),
                Moving(Circle(Make("Obstacle3", 250, -150, board, "Obstacle"), 40)),
                Moving(Circle(Make("Obstacle4", 0, 400, board, "Obstacle"), 40)),
            };

            // obstacle1 to obstacle4 are assigned in array order, from Obstacle1 to Obstacle4.
            dynamic obstacleManager = Add(Make("ObstacleManager", 0, 0, null), mode + ".ObstacleManager");
            obstacleManager.obstacle1 = obstacles[0];
            obstacleManager.obstacle2 = obstacles[1];
            obstacleManager.obstacle3 = obstacles[2];
            obstacleManager.obstacle4 = obstacles[3];
            dynamic input = Add(Make("InputController", 0, 0, null), mode + ".InputController");
            input.player = ball;
            input.topWall = top;
            input.bottomWall = bottom;
            input.leftWall = left;
            input.rightWall = right;
            // The mode's Manager gets a component but no field values.
            Add(Make("Manager", 0, 0, null), mode + ".Manager");

            GameObject panel = Make("GameOverPanel", 0, 0, null);
            player.starPrefab = starPrefab;
            player.scoreText = Label("ScoreText", 0, 600, null, "");
            player.gameOverScore = Label("GameOverScore", 0, 100, panel, "");
            player.gameOverBestScore = Label("GameOverBest", 0, 0, panel, "");
            // The panel is hidden only after its two score labels are placed under it. Being
            // inactive then hides them from show as well.
            player.gameOverPanel = Hidden(panel);

            if (mode == "Timer")
            {
                obstacleManager.timerText = Label("TimerText", 0, 700, null, "");
                obstacleManager.timerRadialIndicator = Make("TimerRadial", 0, 700, null);
                obstacleManager.timerRadialIndicator.AddComponent<Image>();
            }
            if (mode == "Evil")
            {
                // The Evil scene adds four smaller moving obstacles of radius 30, placed near the
                // walls and held by EvilController, not by the obstacle manager.
                var evil = Make("EvilController", 0, 0, null).AddComponent<EvilController>();
                evil.evilTop = Moving(Circle(Make("EvilTop", -200, 450, board, "Obstacle"), 30));
                evil.evilBottom = Moving(Circle(Make("EvilBottom", 200, -450, board, "Obstacle"), 30));
                evil.evilLeft = Moving(Circle(Make("EvilLeft", -260, -200, board, "Obstacle"), 30));
                evil.evilRight = Moving(Circle(Make("EvilRight", 260, 200, board, "Obstacle"), 30));
            }
            if (mode == "Expert")
            {
                // The Expert knobs are bare board children with positions and no components.
                obstacleManager.knob1 = Make("Knob1", -150, -250, board);
                obstacleManager.knob2 = Make("Knob2", 150, 250, board);
            }
        }

        /// <summary>EasyMobile's parts, which no scene of the game places.</summary>
        static void Demo()
        {
            // Only the Demo scene places these.
            new GameObject("EM_PrefabManager").AddComponent<EasyMobile.EM_PrefabManager>();
            var sound = new GameObject("DemoSoundManager");
            sound.AddComponent<AudioSource>();
            // ColorSelected plays this clip through the demo SoundManager's Instance.
            sound.AddComponent<EasyMobile.Demo.SoundManager>().button = new AudioClip { name = "button" };
            ColorButton("Red", new Color(1f, 0f, 0f));
            ColorButton("Blue", new Color(0f, 0f, 1f));
        }

        static void ColorSelected(Color color)
        {
            Debug.Log("Colour selected: " + color);
            EasyMobile.Demo.SoundManager.Instance.PlaySound(EasyMobile.Demo.SoundManager.Instance.button);
        }

        /// <summary>
        /// The button is found by this name, as the click command does. Its colour is held on its
        /// Image, and ColorChooser sits beside the Button.
        /// </summary>
        static void ColorButton(string name, Color color)
        {
            var button = new GameObject(name);
            button.AddComponent<Image>().color = color;
            button.AddComponent<Button>();
            button.AddComponent<ColorChooser>();
        }

        /// <summary>
        /// The default tag is "Untagged". A null parent leaves the object at the root, and the
        /// position is set before the parent.
        /// </summary>
        static GameObject Make(string name, float x, float y, GameObject parent, string tag = "Untagged")
        {
            var gameObject = new GameObject(name) { tag = tag };
            gameObject.transform.position = new Vector3(x, y);
            gameObject.transform.parent = parent?.transform;
            return gameObject;
        }

        static GameObject Hidden(GameObject gameObject)
        {
            gameObject.SetActive(false);
            return gameObject;
        }

        static GameObject Label(string name, float x, float y, GameObject parent, string text)
        {
            GameObject label = Make(name, x, y, parent);
            label.AddComponent<Text>().text = text;
            return label;
        }

        static GameObject LanguageButton(string language, float y, GameObject panel)
        {
            GameObject button = Make(language + "Button", 0, y, panel);
            button.AddComponent<Image>();
            return button;
        }

        static GameObject Sound(string name, SoundManager owner)
        {
            GameObject sound = Make(name, 0, 0, owner.gameObject);
            sound.AddComponent<AudioSource>().clip = new AudioClip { name = name };
            return sound;
        }

        static GameObject Circle(GameObject gameObject, float radius)
        {
            gameObject.AddComponent<CircleCollider2D>().radius = radius;
            return gameObject;
        }

        static GameObject Wall(GameObject gameObject, float width, float height)
        {
            gameObject.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
            return gameObject;
        }

        static GameObject Moving(GameObject gameObject)
        {
            gameObject.AddComponent<Rigidbody2D>();
            return gameObject;
        }

        /// <summary>
        /// Looks the namespace-qualified name up in GPServices's assembly, so only types compiled
        /// into that assembly are found.
        /// </summary>
        static dynamic Add(GameObject gameObject, string typeName)
        {
            return gameObject.AddComponent(typeof(GPServices).Assembly.GetType(typeName));
        }
    }
}
