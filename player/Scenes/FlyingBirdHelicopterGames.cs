using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>
    /// The scenes of FlyingBird and HelicopterMaster. HelicopterMaster also holds the older
    /// kit's panels (Helicopter_MainPanel : UIMainBase, Helicopter_GamePanel, Helicopter_EndPanel : EndBase).
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterFlyingBirdHelicopterGames()
        {
            EngineHost.RegisterScene("FlyingBird", FlyingBird);
            EngineHost.RegisterScene("HelicopterMaster", HelicopterMaster);
        }

        /// <summary>Skin pictures whose textures carry their names (the game swaps textures, not sprites).</summary>
        private static List<Sprite> Pictures(string name, int count)
        {
            List<Sprite> list = new List<Sprite>();
            for (int i = 0; i < count; i++)
            {
                list.Add(Sprite.Create(new Texture2D(4, 4) { name = name + i }, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f)));
            }
            return list;
        }

        /// <summary>
        /// FlyingBird: the resources manager (5 bird, 4 background, 2 pillar pictures), the three shared
        /// materials, the bird (tagged Player, a static body until the first click), three backgrounds
        /// 10 units wide (scaled 10) chained along x, each with its ground, two pipe pairs (a score trigger
        /// between pipe_up and pipe_down) and its move trigger at its right edge, and the following camera.
        /// </summary>
        private static void FlyingBird()
        {
            Common();
            Lesson();
            Kit();
            Bird_ResourcesManager res = Add<Bird_ResourcesManager>(null, "ResourcesManager");
            res.SkinList = Pictures("bird_", 5);
            res.BGList = Pictures("bg_", 4);
            res.PillarList = Pictures("pillar_", 2);
            Material back = Blank<Material>("BackMaterial"), playerMat = Blank<Material>("PlayerMaterial"), pipeMat = Blank<Material>("PipeMaterial");

            GameObject sounds = new GameObject("Sounds");
            AudioSource hit = sounds.transform.Find("hit").GetComponent<AudioSource>();
            hit.clip = Blank<AudioClip>("hit");
            AudioSource die = sounds.transform.Find("die").GetComponent<AudioSource>();
            die.clip = Blank<AudioClip>("die");

            GameObject bird = new GameObject("Bird", typeof(MeshRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(AudioSource));
            bird.tag = "Player";
            bird.transform.position = new Vector3(-4.5f, 1f, 0f);
            bird.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            bird.GetComponent<CircleCollider2D>().radius = 0.3f;
            bird.GetComponent<MeshRenderer>().material = playerMat;
            bird.GetComponent<AudioSource>().clip = Blank<AudioClip>("fly");
            bird.AddComponent<Bird_Bird>();

            Transform last = null;
            for (int i = 0; i < 3; i++)
            {
                GameObject bg = new GameObject("Background" + i, typeof(MeshRenderer));
                bg.GetComponent<MeshRenderer>().material = back;
                bg.transform.position = new Vector3(10f * i, 3f, 0f);
                bg.transform.localScale = new Vector3(10f, 10f, 1f);
                Obstacle(bg.transform.Find("ground"), new Vector3(0f, -0.7f, 0f), new Vector2(1f, 0.1f), null, hit, die);
                Bird_Pipe[] pipes = new Bird_Pipe[2];
                for (int p = 0; p < 2; p++)
                {
                    Transform pipe = bg.transform.Find("pipe" + (p + 1));
                    pipe.localPosition = new Vector3(-0.2f + 0.5f * p, -0.25f, 0f);
                    BoxCollider2D gap = pipe.gameObject.AddComponent<BoxCollider2D>();
                    gap.isTrigger = true;
                    gap.size = new Vector2(0.02f, 0.2f);
                    pipe.gameObject.AddComponent<AudioSource>().clip = Blank<AudioClip>("point");
                    Obstacle(pipe.Find("pipe_up"), new Vector3(0f, 0.6f, 0f), new Vector2(0.1f, 1f), pipeMat, hit, die);
                    Obstacle(pipe.Find("pipe_down"), new Vector3(0f, -0.6f, 0f), new Vector2(0.1f, 1f), pipeMat, hit, die);
                    pipes[p] = pipe.gameObject.AddComponent<Bird_Pipe>();
                }
                Transform edge = bg.transform.Find("MoveTrigger");
                edge.localPosition = new Vector3(0.5f, 0f, 0f);
                BoxCollider2D box = edge.gameObject.AddComponent<BoxCollider2D>();
                box.isTrigger = true;
                box.size = new Vector2(0.02f, 2f);
                Bird_MoveTrigger move = edge.gameObject.AddComponent<Bird_MoveTrigger>();
                move.currentBg = bg.transform;
                move.pipe1 = pipes[0];
                move.pipe2 = pipes[1];
                last = bg.transform;
            }

            Bird_GameManager manager = Add<Bird_GameManager>(null, "GameManager");
            manager.firstBg = last;
            manager.BackMaterial = back;
            manager.PlayerMaterial = playerMat;
            manager.PipeMaterial = pipeMat;
            GameObject.Find("Main Camera").AddComponent<Bird_FollowBird>();
        }

        /// <summary>A pipe half or the ground: a solid box that ends the flight with the hit and die sounds.</summary>
        private static void Obstacle(Transform t, Vector3 local, Vector2 size, Material material, AudioSource hit, AudioSource die)
        {
            t.localPosition = local;
            t.gameObject.AddComponent<BoxCollider2D>().size = size;
            if (material != null) t.gameObject.AddComponent<MeshRenderer>().material = material;
            Bird_PipeUpOrDown end = t.gameObject.AddComponent<Bird_PipeUpOrDown>();
            end.hitMusic = hit;
            end.dieMusic = die;
        }

        /// <summary>
        /// HelicopterMaster (only its UI and meta game are in the first commit): the run's controller, the
        /// sound manager (a source with a clip for each field), the helicopter (a kinematic body with a
        /// trigger box, so bullets and coins reach it), the UI manager with the hangar (10 trail pictures
        /// each for armour, gun and drones, as many as the controller's maximum levels) and the pilots and
        /// drones that Init and the hangar switch on, a pool of inactive enemy bullet, rocket and coin that
        /// the (absent) enemies would fire and drop, and the older kit's panels under "HelicopterUI".
        /// </summary>
        private static void HelicopterMaster()
        {
            Common();
            Lesson();
            Kit();
            new GameObject("HGameController").AddComponent<Helicopter_HGameController>();
            Helicopter_SoundManager sound = Add<Helicopter_SoundManager>(null, "SoundManager");
            foreach (FieldInfo f in typeof(Helicopter_SoundManager).GetFields())
            {
                if (f.FieldType != typeof(AudioSource)) continue;
                AudioSource source = sound.transform.Find(f.Name).GetComponent<AudioSource>();
                source.clip = Blank<AudioClip>(f.Name);
                f.SetValue(sound, source);
            }

            GameObject heli = new GameObject("Helicopter", typeof(Rigidbody2D), typeof(BoxCollider2D));
            heli.transform.position = new Vector3(-4f, 0f, 0f);
            heli.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            heli.GetComponent<BoxCollider2D>().isTrigger = true;
            heli.GetComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
            heli.AddComponent<Helicopter_PlayerController>();

            GameObject ui = new GameObject("UIManager", typeof(Canvas));
            Transform hangar = ui.transform.Find("hangar");
            string[] trails = { "Armor", "Gun", "Drones" };
            Image[][] images = new Image[3][];
            for (int k = 0; k < 3; k++)
            {
                images[k] = new Image[10];
                for (int i = 0; i < 10; i++) images[k][i] = hangar.Find(trails[k] + "/" + i).GetComponent<Image>();
            }
            hangar.gameObject.SetActive(false);
            Hidden(ui, "Helicopterboy", "Helicopterboy3D", "Helicoptergirl", "Helicoptergirl3D", "drones1", "drones2");
            Helicopter_UIManager manager = ui.AddComponent<Helicopter_UIManager>();
            manager.hangar = hangar.gameObject;
            manager.totalCoinInHangar = hangar.Find("Text_TotalCoin").GetComponent<Text>();
            manager.armorTrail = images[0];
            manager.mainGunTrail = images[1];
            manager.dronesTrail = images[2];

            GameObject pool = new GameObject("Pool");
            foreach (string tag in new[] { "EBullet", "ERocket" })
            {
                GameObject shot = pool.transform.Find(tag).gameObject;
                shot.SetActive(false);
                shot.tag = tag;
                shot.AddComponent<BoxCollider2D>().isTrigger = true;
                shot.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.1f);
                shot.AddComponent<Helicopter_BulletMove>().spriteRender = shot.AddComponent<SpriteRenderer>();
            }
            GameObject coin = pool.transform.Find("Coin").gameObject;
            coin.SetActive(false);
            coin.AddComponent<SpriteRenderer>();
            coin.AddComponent<Rigidbody2D>();
            coin.AddComponent<CircleCollider2D>().isTrigger = true;
            coin.AddComponent<Helicopter_Coin>();

            GameObject old = new GameObject("HelicopterUI", typeof(Canvas));
            foreach (string name in new[] { "SkinsDropdown", "DifficultyDropdown", "LevelDropdown" })
            {
                old.transform.Find("MainPanel/MainPanelSet/ChooseManager/" + name + "/Label").GetComponent<Text>();
            }
            Add<Helicopter_MainPanel>(old, "MainPanel");
            Add<Helicopter_GamePanel>(old, "GamePanel");
            GameObject end = old.transform.Find("EndPanel").gameObject;
            Hidden(end, "EndPanelSet/Image_NewRecord", "EndPanelSet/Image_PassLevel", "EndPanelSet/Image_FaillLevel", "EndPanelSet/Image_Persevering", "EndPanelSet/TextShowManager/Image_Coin");
            // Grown from 0 by its SetEndDate.
            end.transform.localScale = Vector3.zero;
            end.AddComponent<Helicopter_EndPanel>();
        }
    }
}
