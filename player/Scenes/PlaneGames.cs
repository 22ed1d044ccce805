using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>
    /// The scenes of PlaneWars and PlaneAlliance (started from the kit's menu, ended on the settlement
    /// screen) and of the plane tunnel: the hangar (Plane_main) and the flight (Plane_game), with the
    /// Resources prefabs the flight loads (planes, bullet, effects).
    /// </summary>
    public static partial class Scenes
    {
        /// <summary>Prices and starting ammunition of the tunnel's planes, by plane number.</summary>
        private static readonly int[] planePrices = { 0, 300, 600 };
        private static readonly int[] planeBullets = { 100, 150, 200 };

        static partial void RegisterPlaneGames()
        {
            EngineHost.RegisterScene("PlaneWars", PlaneWars);
            EngineHost.RegisterScene("PlaneAlliance", PlaneAlliance);
            EngineHost.RegisterScene("Plane_main", PlaneMain);
            EngineHost.RegisterScene("Plane_game", PlaneGame);
            for (int i = 0; i < planePrices.Length; i++)
            {
                int n = i;
                PlaneResource("planes/plane_" + n, () => PlaneModel(n));
            }
            PlaneResource("bullet", TunnelBullet);
            foreach (string fx in new[] { "fire", "plane_dead", "get_coin", "Object_hit", "Object_dead" })
            {
                PlaneResource("FX/" + fx, () => EngineHost.NewPrefab(fx).AddComponent<existTime>().gameObject);
            }
        }

        /// <summary>
        /// PlaneWars: the manager with the kit's menu and HUD, the settlement screen, the pool parent,
        /// the five enemy prefabs (bosses fire), the explosion and the two bullets; the player at the
        /// bottom with its bullet point above its collider (a contact with anything ends the game).
        /// </summary>
        private static void PlaneWars()
        {
            Common();
            Lesson();
            UGUICommonControl kit = Kit();
            GameObject root = new GameObject("GameManager");
            PlaneWars_GameManager manager = root.AddComponent<PlaneWars_GameManager>();
            manager.mainBase = kit.transform.Find("MainPanel").GetComponent<UGUI_MainBase>();
            manager.gameBase = kit.transform.Find("GamePanel").GetComponent<UGUI_GameBase>();
            manager.settlement = Settlement();
            manager.BulletFlySpeed = 8f;
            GameObject playerBullet = PlaneWarsBullet("PlayerBullet", manager);
            GameObject enemyBullet = PlaneWarsBullet("EnemyBullet", manager);
            manager.Enemy1 = PlaneWarsEnemy("Enemy1", PlaneWars_EnemyType.Enemy1, manager, 0.5f, 2f, 1, null);
            manager.Enemy2 = PlaneWarsEnemy("Enemy2", PlaneWars_EnemyType.Enemy2, manager, 0.6f, 1.5f, 3, null);
            manager.Enemy3 = PlaneWarsEnemy("Enemy3", PlaneWars_EnemyType.Enemy3, manager, 0.8f, 1f, 6, null);
            manager.Boss1 = PlaneWarsEnemy("Boss1", PlaneWars_EnemyType.Boss1, manager, 1.5f, 0.5f, 20, enemyBullet);
            manager.Boss2 = PlaneWarsEnemy("Boss2", PlaneWars_EnemyType.Boss2, manager, 1.5f, 1.5f, 30, enemyBullet);
            manager.Boom = EngineHost.NewPrefab("Boom");
            manager.Boom.SetActive(false);
            manager.Boom.AddComponent<SpriteRenderer>();

            GameObject player = new GameObject("Player", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D));
            player.transform.position = new Vector3(0f, -3.5f, 0f);
            player.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            player.GetComponent<BoxCollider2D>().isTrigger = true;
            PlaneWars_Player plane = player.AddComponent<PlaneWars_Player>();
            plane.gameManager = manager;
            plane.smoothing = 5f;
            plane.FireSpeed = 0.3f;
            plane.Bullet = playerBullet;
            plane.BulletPoint = player.transform.Find("BulletPoint");
            plane.BulletPoint.localPosition = new Vector3(0f, 0.8f, 0f);
        }

        private static GameObject PlaneWarsBullet(string name, PlaneWars_GameManager manager)
        {
            GameObject bullet = EngineHost.NewPrefab(name);
            bullet.SetActive(false);
            bullet.AddComponent<SpriteRenderer>();
            bullet.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            BoxCollider2D box = bullet.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            box.size = new Vector2(0.2f, 0.4f);
            bullet.AddComponent<PlaneWars_Bullet>().gameManager = manager;
            return bullet;
        }

        /// <summary>An enemy of half-size half, its score the hits it takes; with a bullet it fires every 2 s.</summary>
        private static GameObject PlaneWarsEnemy(string name, PlaneWars_EnemyType type, PlaneWars_GameManager manager, float half, float speed, int bloom, GameObject bullet)
        {
            GameObject enemy = EngineHost.NewPrefab(name);
            enemy.SetActive(false);
            enemy.AddComponent<SpriteRenderer>();
            enemy.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            BoxCollider2D box = enemy.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            box.size = new Vector2(2f * half, 2f * half);
            PlaneWars_Enemy script = enemy.AddComponent<PlaneWars_Enemy>();
            script.EnemyType = type;
            script.BullettType = PlaneWars_BullettType.EnemyBullet;
            script.gameManager = manager;
            script.Width = half;
            script.Height = half;
            script.Speed = speed;
            script.Bloom = bloom;
            script.Score = bloom;
            script.IsFire = bullet != null;
            script.Timer = 2f;
            script.Bullet = bullet;
            script.BulletPoint = enemy.transform.Find("BulletPoint");
            script.BulletPoint.localPosition = new Vector3(0f, -half - 0.3f, 0f);
            return enemy;
        }

        /// <summary>
        /// PlaneAlliance: the manager with the kit's menu and HUD, the settlement screen, the pool
        /// parent, the bottom trigger, the falling item (a body whose drag the game sets, two sprite
        /// layers) and two skins of four pictures each, as the menu offers two.
        /// </summary>
        private static void PlaneAlliance()
        {
            Common();
            Lesson();
            UGUICommonControl kit = Kit();
            GameObject root = new GameObject("GameManager");
            PlaneAlliance_GameManager manager = root.AddComponent<PlaneAlliance_GameManager>();
            manager.mainBase = kit.transform.Find("MainPanel").GetComponent<UGUI_MainBase>();
            manager.gameBase = kit.transform.Find("GamePanel").GetComponent<UGUI_GameBase>();
            manager.settlement = Settlement();
            manager.DownCall = root.transform.Find("DownCall");
            BoxCollider2D bottom = manager.DownCall.gameObject.AddComponent<BoxCollider2D>();
            bottom.isTrigger = true;
            bottom.size = new Vector2(40f, 1f);
            manager.SkinList = new List<PlaneAlliance_GameManager.Skin>();
            for (int skin = 0; skin < 2; skin++)
            {
                manager.SkinList.Add(new PlaneAlliance_GameManager.Skin { GreenSkin = Blanks<Sprite>("allianceGreen_" + skin + "_", 4), RedSkin = Blanks<Sprite>("allianceRed_" + skin + "_", 4) });
            }

            GameObject item = EngineHost.NewPrefab("Item");
            item.SetActive(false);
            item.AddComponent<BoxCollider2D>();
            PlaneAlliance_Item script = item.AddComponent<PlaneAlliance_Item>();
            script.gameManager = manager;
            script.Rigidbody2D = item.AddComponent<Rigidbody2D>();
            script.GreenSprite = item.transform.Find("GreenSprite").GetComponent<SpriteRenderer>();
            script.RedSprite = item.transform.Find("RedSprite").GetComponent<SpriteRenderer>();
            manager.Item = item;
        }

        /// <summary>
        /// The hangar: the manager with the three planes (prices and ammunition), the point the shown
        /// plane stands on, and the canvas with the coin, price and ammunition texts, the buttons wired
        /// as in the editor (previous, next, play/buy), the bought message and the no-money popup.
        /// </summary>
        private static void PlaneMain()
        {
            Common();
            Lesson();
            Transform canvas = new GameObject("PlaneCanvas", typeof(Canvas)).transform;
            gameManage_main hangar = Add<gameManage_main>(null, "GameManage");
            hangar.plane = new GameObject[planePrices.Length];
            for (int i = 0; i < planePrices.Length; i++) hangar.plane[i] = PlaneModel(i);
            hangar.pieceCount = planePrices;
            hangar.bulletCount = planeBullets;
            hangar.planePoint = new GameObject("PlanePoint").transform;
            hangar.coinText = canvas.Find("Text_Coin").GetComponent<Text>();
            hangar.pieceText = canvas.Find("Text_Piece").GetComponent<Text>();
            hangar.bulletCountText = canvas.Find("Text_BulletCount").GetComponent<Text>();
            hangar.btnPlayText = canvas.Find("Button_Play/Text").GetComponent<Text>();
            hangar.showText = canvas.Find("Text_Show").GetComponent<Text>();
            hangar.showText.text = "购买成功";
            hangar.showText.gameObject.SetActive(false);
            hangar.noMoneyUI = canvas.Find("NoMoney").gameObject;
            hangar.noMoneyUI.transform.Find("Text").GetComponent<Text>().text = "金币不足";
            hangar.noMoneyUI.SetActive(false);
            Wire(canvas, "NoMoney/Button_Close", () => hangar.noMoneyUI.SetActive(false));
            Wire(canvas, "Button_Previous", hangar.btnPrevious);
            Wire(canvas, "Button_Next", hangar.btnNext);
            Wire(canvas, "Button_Play", hangar.btnPlay);
        }

        /// <summary>
        /// The flight: the player (tagged player) on the tunnel's axis behind z 0, its plane point
        /// "plane" and trigger box 2.5 below the axis, the camera rig (tagged camera) holding the scene's
        /// camera with the shake, and the box behind that removes passed segments; the manager (tagged
        /// gameManage) with its sounds; the segment maker with its segments (obstacles, tagged zhangai or
        /// zhangaiDestroy, stand off the plane's line until a segment is turned); the canvas with the
        /// HUD, the hold buttons (bank left/right, fire), pause and the game-over screen.
        /// </summary>
        private static void PlaneGame()
        {
            Common();
            Lesson();
            GameObject player = new GameObject("Player");
            player.tag = "player";
            player.transform.position = new Vector3(0f, 0f, -40f);
            BoxCollider body = player.AddComponent<BoxCollider>();
            body.isTrigger = true;
            body.center = new Vector3(0f, -2.5f, 0f);
            body.size = new Vector3(1f, 0.5f, 1f);
            playerControl control = player.AddComponent<playerControl>();
            control.speed = 20f;
            control.speedRotate = 120f;
            control.fireCD = 0.2f;
            control.speedAdd = 1f;
            control.speedAddDist = 100f;
            Transform planePoint = player.transform.Find("plane");
            planePoint.localPosition = new Vector3(0f, -2.5f, 0f);
            GameObject rig = player.transform.Find("camera").gameObject;
            rig.tag = "camera";
            GameObject camera = GameObject.Find("Main Camera");
            camera.transform.SetParent(rig.transform, false);
            camera.transform.localPosition = new Vector3(0f, -1f, -8f);
            camera.AddComponent<cameraJump>();
            GameObject behind = player.transform.Find("destroyBox").gameObject;
            behind.transform.localPosition = new Vector3(0f, 0f, -20f);
            behind.AddComponent<BoxCollider>().isTrigger = true;
            behind.AddComponent<destroyBox>();

            GameObject root = new GameObject("GameManage", typeof(AudioSource));
            root.tag = "gameManage";
            root.AddComponent<soundResources>();
            gameManage manager = root.AddComponent<gameManage>();
            manager.bulletCount = planeBullets;
            manager.planePoint = planePoint;

            create maker = Add<create>(null, "Create");
            maker.holeLenght = 15f;
            maker.createDistInStart = 100f;
            maker.bulletCD = 20f;
            maker.holeObj = new[]
            {
                Hole("Hole_Wall", "zhangai", new Vector3(3f, 1.5f, 1f), new Vector3(0f, 2.5f, 7.5f)),
                Hole("Hole_Break", "zhangaiDestroy", new Vector3(1.5f, 3f, 1f), new Vector3(-2.5f, 0f, 7.5f)),
            };
            maker.holeObj[1].transform.Find("zhangaiDestroy").gameObject.AddComponent<zhangaiDestroy>();
            Vector3[] coins = new Vector3[5];
            for (int i = 0; i < coins.Length; i++) coins[i] = new Vector3(0f, -2.5f, 1.5f + 3f * i);
            maker.holeCoin = Hole("Hole_Coin", "coin", new Vector3(0.8f, 0.8f, 0.8f), coins);
            maker.holeBullet = Hole("Hole_Bullet", "bulletObj", Vector3.one, new Vector3(0f, -2.5f, 7.5f));

            Transform canvas = new GameObject("PlaneCanvas", typeof(Canvas)).transform;
            manager.scoreText = canvas.Find("Text_Score").GetComponent<Text>();
            manager.coinText = canvas.Find("Text_Coin").GetComponent<Text>();
            manager.bulletCountText = canvas.Find("Text_BulletCount").GetComponent<Text>();
            manager.gameOverUI = canvas.Find("GameOver").gameObject;
            manager.scoreTextOver = canvas.Find("GameOver/Text_Score").GetComponent<Text>();
            manager.bestScoreText = canvas.Find("GameOver/Text_BestScore").GetComponent<Text>();
            manager.gameOverUI.SetActive(false);
            Hold(canvas, "Button_Left", manager.slideL, manager.slideOff);
            Hold(canvas, "Button_Right", manager.slideR, manager.slideOff);
            Hold(canvas, "Button_Fire", manager.fireOn, manager.fireOff);
            GameObject pause = canvas.Find("PausePanel").gameObject;
            pause.SetActive(false);
            Wire(canvas, "Button_Pause", () => { manager.btnPause(); pause.SetActive(true); });
            Wire(canvas, "PausePanel/Button_Resume", () => { manager.btnResume(); pause.SetActive(false); });
            Wire(canvas, "PausePanel/Button_Main", manager.btnMain);
            Wire(canvas, "GameOver/Button_Restart", manager.btnRestart);
            Wire(canvas, "GameOver/Button_Main", manager.btnMain);
        }

        /// <summary>A plane: its model with the two fire points (tagged firePoint) at the wing tips.</summary>
        private static GameObject PlaneModel(int n)
        {
            GameObject plane = EngineHost.NewPrefab("plane_" + n);
            plane.AddComponent<MeshRenderer>();
            for (int side = 0; side < 2; side++)
            {
                Transform point = plane.transform.Find("firePoint" + side);
                point.tag = "firePoint";
                point.localPosition = new Vector3(side == 0 ? -0.4f : 0.4f, 0f, 0.5f);
            }
            return plane;
        }

        /// <summary>The tunnel's bullet: long enough along z that a fast shot cannot pass an obstacle between two physics steps; it expires after 2 s.</summary>
        private static GameObject TunnelBullet()
        {
            GameObject shot = EngineHost.NewPrefab("bullet");
            BoxCollider box = shot.AddComponent<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(0.2f, 0.2f, 2f);
            bullet script = shot.AddComponent<bullet>();
            script.speed = 40f;
            script.pianli = 0.1f;
            shot.AddComponent<existTime>().eTime = 2f;
            return shot;
        }

        /// <summary>A tunnel segment (tagged hole, its trigger on the axis for the box behind the player) with tagged pieces at local places.</summary>
        private static GameObject Hole(string name, string tag, Vector3 size, params Vector3[] places)
        {
            GameObject hole = EngineHost.NewPrefab(name);
            hole.tag = "hole";
            hole.AddComponent<BoxCollider>().isTrigger = true;
            foreach (Vector3 at in places)
            {
                GameObject piece = new GameObject(tag, typeof(MeshRenderer));
                piece.transform.SetParent(hole.transform, false);
                piece.tag = tag;
                piece.transform.localPosition = at;
                BoxCollider box = piece.AddComponent<BoxCollider>();
                box.isTrigger = true;
                box.size = size;
            }
            return hole;
        }

        /// <summary>A hold button (btncontrol) with its press and release events wired as in the editor.</summary>
        private static void Hold(Transform canvas, string path, UnityAction down, UnityAction up)
        {
            GameObject button = canvas.Find(path).gameObject;
            button.AddComponent<Image>();
            btncontrol control = button.AddComponent<btncontrol>();
            UnityEvent press = new UnityEvent(), release = new UnityEvent();
            press.AddListener(down);
            release.AddListener(up);
            Set(control, "keyDown", press);
            Set(control, "keyUp", release);
        }

        /// <summary>
        /// A Resources prefab of the tunnel, built on its first load and then the same asset on each
        /// load, as Unity's Resources.Load gives (a new session's reset makes it anew).
        /// </summary>
        private static void PlaneResource(string path, Func<GameObject> build)
        {
            EngineHost.RegisterPrefab(path, () =>
            {
                planeAssets.TryGetValue(path, out GameObject kept);
                return kept != null ? kept : planeAssets[path] = build();
            });
        }

        private static readonly Dictionary<string, GameObject> planeAssets = new Dictionary<string, GameObject>();
    }
}
