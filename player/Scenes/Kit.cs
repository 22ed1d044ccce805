using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>
    /// The mini-game kit (menu, HUD, end and settlement screens) that the game scenes share, and the
    /// scenes of the kit's own games: 2048, DoodleJump and BallBlaster.
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterKitGames()
        {
            EngineHost.RegisterScene("2048", Game2048);
            EngineHost.RegisterScene("DoodleJump", DoodleJump);
            EngineHost.RegisterScene("BallBlaster", BallBlasterScene);
        }

        /// <summary>
        /// The kit of a game scene, built after <c>Common(); Lesson();</c> and before the game's own
        /// objects (game managers cache <c>UGUICommonControl.Instance</c> in their Awake): the root
        /// "UGUICommonControl" with MainPanel (the menu: title, skin/difficulty/level dropdowns, start
        /// button), GamePanel (HUD rows Time/Score/Level/PassScore/NextLevel, refresh/home/music buttons,
        /// the music source) and EndPanel (title pictures, scores, coin row, continue button). All three
        /// start active, as the scripts expect: the menu hides itself on start, the end screen scales
        /// itself to 0 in its Start and grows at GameEnd. The scripts hook up their own buttons.
        /// </summary>
        internal static UGUICommonControl Kit()
        {
            GameObject root = new GameObject("UGUICommonControl", typeof(Canvas));

            Transform set = root.transform.Find("MainPanel/MainPanelSet");
            set.Find("Image_Title").GetComponent<Image>();
            set.Find("Text_Title").GetComponent<Text>();
            set.Find("Button_StartGame").GetComponent<Button>();
            foreach (string name in new[] { "SkinsDropdown", "DifficultyDropdown", "LevelDropdown" })
            {
                set.Find("ChooseManager/" + name + "/Label").GetComponent<Text>();
                set.Find("ChooseManager/" + name).GetComponent<Dropdown>();
            }

            GameObject game = root.transform.Find("GamePanel").gameObject;
            game.AddComponent<AudioSource>();
            // In this order: SetValueText's row index is the child index under LeftControl.
            string[][] rows = { new[] { "Time", "Text_Time" }, new[] { "Score", "Text_Score" }, new[] { "Level", "Text_Level" },
                new[] { "PassScore", "Text_PassScore" }, new[] { "NextLevel", "Text_NextLevel" } };
            foreach (string[] row in rows)
            {
                game.transform.Find("LeftControl/" + row[0] + "/Text_Title").GetComponent<Text>();
                game.transform.Find("LeftControl/" + row[0] + "/" + row[1]).GetComponent<Text>();
            }
            foreach (string name in new[] { "Button_Refresh", "Button_SetMain", "Button_Music" })
            {
                game.transform.Find("RightControl/" + name).GetComponent<Button>();
            }

            GameObject end = root.transform.Find("EndPanel").gameObject;
            Transform endSet = end.transform.Find("EndPanelSet");
            // The titles and the coin row show only as SetEndDate picks them.
            Hidden(endSet.gameObject, "Image_NewRecord", "Image_PassLevel", "Image_FaillLevel", "Image_Persevering", "TextShowManager/Image_Coin");
            endSet.Find("Button_ContinueGame/Text_ContinueGame").GetComponent<Text>();
            endSet.Find("TextShowManager/Image_Coin/Text_Coin/Text_SetCoin").GetComponent<Text>();
            endSet.Find("TextShowManager/CurrentScore/SetCurrentScore").GetComponent<Text>();
            endSet.Find("TextShowManager/HighestScore/SetHighestScore").GetComponent<Text>();
            endSet.Find("Button_ContinueGame").GetComponent<Button>();

            root.transform.Find("MainPanel").gameObject.AddComponent<UGUI_MainBase>();
            game.AddComponent<UGUI_GameBase>();
            end.AddComponent<UGUI_EndBase>();
            return root.AddComponent<UGUICommonControl>();
        }

        /// <summary>
        /// The settlement screen (ranking of the lesson) for the games that show it: an inactive object
        /// at path under parent (a new root with a Canvas when parent is null) that the game activates
        /// before <c>SetEndDate</c>; its Awake then fills the ranking from the lesson's gameRankInfo
        /// (up to 10 rows, as the server sends). Children: Text_Title, Current_Text, Highest_Text,
        /// CoinObj/Coin_Text (hidden until a coin count is given), Prompts/NewRecord|PassLevel|FaillLevel|
        /// Persevering (in GameType order), Leaders/0..9/Name|Score, Button_ContinueGame (wired to
        /// OnButtonContinueGame). Assign the result to the game's settlement field.
        /// </summary>
        public static UGUI_Settlement Settlement(GameObject parent = null, string path = "Settlement")
        {
            GameObject go = parent == null ? new GameObject(path, typeof(Canvas)) : parent.transform.Find(path).gameObject;
            go.SetActive(false);
            Transform t = go.transform;
            UGUI_Settlement settlement = go.AddComponent<UGUI_Settlement>();
            settlement.Text_Title = t.Find("Text_Title").GetComponent<Text>();
            settlement.Current_Text = t.Find("Current_Text").GetComponent<Text>();
            settlement.Highest_Text = t.Find("Highest_Text").GetComponent<Text>();
            settlement.CoinObj = t.Find("CoinObj").gameObject;
            settlement.Coin_Text = t.Find("CoinObj/Coin_Text").GetComponent<Text>();
            settlement.CoinObj.SetActive(false);
            foreach (string name in new[] { "NewRecord", "PassLevel", "FaillLevel", "Persevering" })
            {
                settlement.WithPromptList.Add(t.Find("Prompts/" + name).gameObject);
            }
            for (int i = 0; i < 10; i++)
            {
                settlement.LeaderNameList.Add(t.Find("Leaders/" + i + "/Name").GetComponent<Text>());
                settlement.LeaderScoreList.Add(t.Find("Leaders/" + i + "/Score").GetComponent<Text>());
            }
            Wire(settlement, "Button_ContinueGame", settlement.OnButtonContinueGame);
            return settlement;
        }
    
        /// <summary>
        /// 2048: the manager with its board (Canvas/2048Panel/SqureBG), the inactive tile that each new
        /// tile is copied from (its skins: 2 skins of 12 levels, as the menu offers 2) and the reorder
        /// button, whose private handler the editor wired.
        /// </summary>
        private static void Game2048()
        {
            Common();
            Lesson();
            Kit();
            GameObject root = new GameObject("GameManager");
            Two_2048Panel panel = Add<Two_2048Panel>(root, "Canvas/2048Panel");
            panel.gameObject.AddComponent<AudioSource>();
            Two_Trellis item = Add<Two_Trellis>(root, "Canvas/2048Panel/SqureBG/Item", false);
            item.gameObject.AddComponent<Image>();
            for (int skin = 0; skin < 2; skin++)
            {
                item.two_Skins.Add(new Two_Trellis.Two_Skin { Skin = Blanks<Sprite>("two_" + skin + "_", 12) });
            }
            Wire(panel, "Button_Reorder", () => panel.SendMessage("OnButton_ReorderClick"));
            root.AddComponent<Two_GameManager>();
        }

        /// <summary>
        /// DoodleJump: the manager with the player (inactive until Init), the floor trigger and the
        /// pooled prefabs (bullet, tile, coin; inactive, so a tile is named before it wakes), the skins
        /// (4, as the menu offers), the three sound sources and the camera that follows the player.
        /// </summary>
        private static void DoodleJump()
        {
            Common();
            Lesson();
            Kit();
            GameObject player = new GameObject("Player", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D));
            player.tag = "Player";
            player.GetComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
            player.SetActive(false);
            DoodleJump_Player playerScript = player.AddComponent<DoodleJump_Player>();

            GameObject floor = new GameObject("Floor", typeof(BoxCollider2D));
            floor.tag = "Floor";
            floor.GetComponent<BoxCollider2D>().isTrigger = true;
            floor.GetComponent<BoxCollider2D>().size = new Vector2(40f, 1f);

            GameObject bullet = EngineHost.NewPrefab("Bullet");
            bullet.SetActive(false);
            bullet.AddComponent<SpriteRenderer>();
            bullet.AddComponent<Rigidbody2D>();
            bullet.AddComponent<DoodleJump_Bullet>();

            GameObject tile = EngineHost.NewPrefab("Tile");
            tile.SetActive(false);
            tile.AddComponent<SpriteRenderer>();
            tile.AddComponent<Rigidbody2D>().gravityScale = 0f;
            BoxCollider2D tileBox = tile.AddComponent<BoxCollider2D>();
            tileBox.isTrigger = true;
            tileBox.size = new Vector2(1.2f, 0.3f);
            tile.AddComponent<DoodleJump_Tile>().sprites = Blanks<Sprite>("tile_", 6);

            GameObject coin = EngineHost.NewPrefab("Coin");
            coin.SetActive(false);
            coin.AddComponent<SpriteRenderer>();
            coin.AddComponent<CircleCollider2D>().isTrigger = true;
            coin.AddComponent<DoodleJump_Coin>();

            DoodleJump_SkinManager skins = Add<DoodleJump_SkinManager>(null, "SkinManager");
            for (int i = 0; i < 4; i++)
            {
                skins.Skins.Add(new DoodleJump_SkinManager.Skin { ACharacter = Blank<Sprite>("doodle_" + i + "_a"), BCharacter = Blank<Sprite>("doodle_" + i + "_b") });
            }
            new GameObject("MusicManager", typeof(AudioSource), typeof(AudioSource), typeof(AudioSource)).AddComponent<DoodleJump_MusicManager>();

            DoodleJump_GameManager manager = Add<DoodleJump_GameManager>(null, "GameManager");
            manager.player = playerScript;
            manager.floor = floor;
            manager.bulletPrefab = bullet;
            manager.tilePrefab = tile;
            manager.coinPrefab = coin;

            GameObject camera = GameObject.Find("Main Camera");
            DoodleJump_FollowTarget follow = camera.AddComponent<DoodleJump_FollowTarget>();
            follow.Target = player.transform;
            follow.camera1 = camera.GetComponent<Camera>();
        }

        /// <summary>
        /// BallBlaster (only its helpers are in the first commit): the manager tagged GameManager, the
        /// camera that moves to the play field on start, the start text that hides then, the side walls
        /// (a wall prefab with a box collider) and the coin counter with its player and text.
        /// </summary>
        private static void BallBlasterScene()
        {
            Common();
            Lesson();
            Kit();
            GameObject manager = new GameObject("GameManager");
            manager.tag = "GameManager";
            manager.AddComponent<BallBlaster.Ball_GameManager>();

            BallBlaster.Ball_CameraFollowOnGameStarted follow = GameObject.Find("Main Camera").AddComponent<BallBlaster.Ball_CameraFollowOnGameStarted>();
            Set(follow, "_desiredPosition", new Vector3(0f, 3f, -10f));
            Set(follow, "_followSpeed", 5f);

            GameObject canvas = new GameObject("BallCanvas", typeof(Canvas));
            Add<BallBlaster.Ball_GameStartedDisappearingUIObject>(canvas, "Text_TapToStart").GetComponent<Text>().text = "点击开始";

            GameObject wall = EngineHost.NewPrefab("Bound");
            wall.AddComponent<BoxCollider2D>();
            Add<BallBlaster.Ball_BoundsGenerator>(null, "BoundsGenerator")._boundPrefab = wall;

            GameObject player = new GameObject("Player", typeof(Rigidbody2D), typeof(CircleCollider2D));
            player.tag = "Player";
            player.GetComponent<Rigidbody2D>().gravityScale = 0f;
            BallBlaster.Ball_CoinsCounter counter = Add<BallBlaster.Ball_CoinsCounter>(canvas, "CoinsCounter");
            Set(counter, "_player", player.AddComponent<BallBlaster.Ball_Player>());
            Set(counter, "_coinsText", counter.transform.Find("Text_Coins").GetComponent<Text>());
        }
    }
}
