using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>
    /// The scenes of PathGod (platform path, pool, camera that follows the player up) and MysteryCircle
    /// (slide-block board started from the kit's menu, its block prefabs loaded from Resources).
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterPathGodMysteryCircleGames()
        {
            EngineHost.RegisterScene("PathGod", PathGod);
            EngineHost.RegisterScene("MysteryCircle", MysteryCircle);
            for (int n = 0; n < 4; n++)
            {
                BlockBar("Prefabs/Block_Bar" + n, n + 1);
                BlockBar("Prefabs/Tutorial_Block_Bar" + n, n + 1);
                if (n < 3) BlockBar("Prefabs/Tutorial_Move_Block_Bar" + n, n + 1);
            }
        }

        /// <summary>
        /// PathGod: the shared values with their prefabs (the player, tagged Player; platforms with a
        /// static body and their renderer; the diamond), the pool, the sound sources (found by name),
        /// the manager, the spawner (the path starts under the player) and the following camera.
        /// Three skins, as the menu offers, and three platform themes (index 2 is winter).
        /// </summary>
        private static void PathGod()
        {
            Common();
            Lesson();
            Kit();
            PathGod_ManagerVars vars = Add<PathGod_ManagerVars>(null, "ManagerVars");
            vars.platformThemeSpriteList.AddRange(Blanks<Sprite>("platformTheme_", 3));
            vars.skinBGSpriteList.AddRange(Blanks<Sprite>("pathGodSkin_", 3));
            GameObject player = EngineHost.NewPrefab("Player");
            player.tag = "Player";
            player.AddComponent<SpriteRenderer>();
            vars.charactersPre = player;
            vars.normalPlatformPre = PathGodPlatform("NormalPlatform");
            vars.commonPlatformGrop.Add(PathGodPlatform("CommonPlatform"));
            vars.grassPlatformGrop.Add(PathGodPlatform("GrassPlatform"));
            vars.winterPlatformGrop.Add(PathGodPlatform("WinterPlatform"));
            vars.SpikePlatFormLeft = PathGodPlatform("SpikePlatformLeft");
            vars.SpikePlatFormRight = PathGodPlatform("SpikePlatformRight");
            vars.DiamondPre = EngineHost.NewPrefab("Diamond");
            vars.DiamondPre.AddComponent<SpriteRenderer>();
            Add<PathGod_ObjectPool>(null, "ObjectPool");
            Add<PathGod_SoundManager>(null, "SoundManager");
            Add<PathGod_GameManager>(null, "GameManager");
            Add<PathGod_PlatFormSpawner>(null, "PlatformSpawner").startSpawnPos = new Vector3(0f, -3.2f, 0f);
            GameObject.Find("Main Camera").AddComponent<PathGod_CameraFollow>();
        }

        private static GameObject PathGodPlatform(string name)
        {
            GameObject platform = EngineHost.NewPrefab(name);
            platform.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            platform.AddComponent<PathGod_PlatFormScript>().spriteRenderers = new[] { platform.AddComponent<SpriteRenderer>() };
            return platform;
        }

        /// <summary>
        /// MysteryCircle: the camera over the 8 x 12 board, the row maker with its block pictures (4 of
        /// each, as the tutorial picks), the sounds (as many clips as the code plays), the controller
        /// with its board UI (warning, magnet item button wired to Item_Magnetic, move guide), the
        /// screen manager with the kit's menu, the settlement and the settings popup (wired as in the
        /// editor: open, close, restart, home, the volume slider to SoundPower).
        /// </summary>
        private static void MysteryCircle()
        {
            Common();
            Lesson();
            UGUICommonControl kit = Kit();
            GameObject camera = GameObject.Find("Main Camera");
            camera.transform.position = new Vector3(3.5f, 4.5f, -10f);
            camera.GetComponent<Camera>().orthographicSize = 6.5f;

            MysteryCircle_Leveling level = Add<MysteryCircle_Leveling>(null, "Leveling");
            level.block1_image.AddRange(Blanks<Sprite>("block1_", 4));
            level.block2_image.AddRange(Blanks<Sprite>("block2_", 4));
            level.block3_image.AddRange(Blanks<Sprite>("block3_", 4));
            level.block4_image.AddRange(Blanks<Sprite>("block4_", 4));
            level.Bomb_image.AddRange(Blanks<Sprite>("bomb_", 4));
            level.Hard_image_first.AddRange(Blanks<Sprite>("hard_", 4));

            MysteryCircle_SoundManager sound = Add<MysteryCircle_SoundManager>(null, "SoundManager");
            sound.ClipSystem = new List<AudioClip>(Blanks<AudioClip>("system_", 2));
            sound.ClipGameSound = new List<AudioClip>(Blanks<AudioClip>("game_", 22));
            sound.ClipComboSound = new List<AudioClip>(Blanks<AudioClip>("combo_", 10));

            MysteryCircle_GameController game = Add<MysteryCircle_GameController>(null, "GameController");
            game.Level = level;
            game.Hard_image_second.AddRange(Blanks<Sprite>("hardCracked_", 4));
            game.transform.Find("MoveGuide/Guide");
            Hidden(game.gameObject, "UI_WarningArea", "UI_Magnetic", "UI_Magnetic_Get", "MoveGuide", "UI_BestTrophy/Light");
            Wire(game, "UI_Magnetic_Item_Btn", game.Item_Magnetic);

            MysteryCircle_ScreenManager screen = Add<MysteryCircle_ScreenManager>(null, "ScreenManager");
            game.screen_manager = screen;
            screen.game_manager = game;
            screen.uGUI_MainBase = kit.transform.Find("MainPanel").GetComponent<UGUI_MainBase>();
            screen.uGUI_Settlement = Settlement();
            Hidden(screen.gameObject, "PopupObjs");
            Wire(screen, "Button_Setting", screen.OpenPopup);
            Wire(screen, "PopupObjs/Inbox/Button_Close", screen.ClosePopup);
            Wire(screen, "PopupObjs/Inbox/Button_ReStart", screen.BtnReStart);
            Wire(screen, "PopupObjs/Inbox/Button_Home", screen.BtnHome);
            screen.transform.Find("PopupObjs/Inbox/SoundSlider").GetComponent<Slider>().onValueChanged.AddListener(sound.SoundPower);
        }

        /// <summary>
        /// A block bar prefab of width cells: the picture (with its animator), the shadow, the cells
        /// under Blocks (one unit apart to the right of the root, each a 1 x 1 collider tagged Block)
        /// and the hidden effects; its width is the bar's block_type. Made once per path.
        /// </summary>
        private static void BlockBar(string path, int width)
        {
            GameObject made = null;
            EngineHost.RegisterPrefab(path, () =>
            {
                if (made != null) return made;
                made = EngineHost.NewPrefab(path.Substring(path.LastIndexOf('/') + 1));
                made.transform.Find("BlockImage").gameObject.AddComponent<SpriteRenderer>();
                made.transform.Find("BlockImage").gameObject.AddComponent<Animator>();
                made.transform.Find("BlockShadow").gameObject.AddComponent<SpriteRenderer>();
                for (int i = 0; i < width; i++)
                {
                    GameObject cell = made.transform.Find("Blocks/" + i).gameObject;
                    cell.transform.localPosition = new Vector3(i, 0f, 0f);
                    cell.tag = "Block";
                    cell.AddComponent<BoxCollider2D>();
                }
                Hidden(made, "BlockShadow", "BombEffect", "FxFire", "BombSpark", "Tuto_light");
                made.AddComponent<MysteryCircle_BrokenEffect>().block_type = width;
                return made;
            });
        }
    }
}
