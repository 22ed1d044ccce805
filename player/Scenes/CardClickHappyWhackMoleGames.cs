using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>The kit games CardGame, ClickHappy and WhackMole.</summary>
    public static partial class Scenes
    {
        static partial void RegisterCardClickHappyWhackMoleGames()
        {
            EngineHost.RegisterScene("CardGame", CardGame);
            EngineHost.RegisterScene("ClickHappy", ClickHappy);
            EngineHost.RegisterScene("WhackMole", WhackMole);
        }

        /// <summary>
        /// CardGame: the manager (three sound sources: [1] good, [2] wrong) with its levels under
        /// GameManager/GameLevel, one per level dropdown entry, of 18, 24, 30, 36 and 42 cards; a card
        /// is a button with its picture (caed_main) and back (card_bg).
        /// </summary>
        private static void CardGame()
        {
            Common();
            Lesson();
            Kit();
            GameObject root = new GameObject("CardGame", typeof(Canvas), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource));
            GameObject levels = root.transform.Find("GameManager/GameLevel").gameObject;
            for (int level = 0; level < 5; level++)
            {
                for (int i = 0; i < 18 + 6 * level; i++)
                {
                    Transform card = levels.transform.Find("Level" + level + "/" + i);
                    card.GetComponent<Button>();
                    card.Find("card_bg").GetComponent<Image>();
                    card.Find("caed_main").GetComponent<Image>();
                    card.gameObject.AddComponent<CardGame_Card>();
                }
            }
            levels.AddComponent<CardGame_GameLevel>();
            root.AddComponent<CardGame_GameManager>();
        }

        /// <summary>
        /// ClickHappy: the manager with its sound source; Canvas/ClickHappyObj holds one grid per level
        /// dropdown entry, (level+3) squared tiles each; Canvas/ChooseImg the target picture and the
        /// start button; Canvas/GoodTips the praise pictures in clip order (Good .. Unbelievable).
        /// </summary>
        private static void ClickHappy()
        {
            Common();
            Lesson();
            Kit();
            GameObject root = new GameObject("ClickHappy", typeof(AudioSource));
            GameObject grids = root.transform.Find("Canvas/ClickHappyObj").gameObject;
            for (int level = 0; level < 7; level++)
            {
                for (int i = 0; i < (level + 3) * (level + 3); i++)
                {
                    GameObject tile = grids.transform.Find("Level" + level + "/" + i).gameObject;
                    tile.AddComponent<Image>();
                    tile.AddComponent<Button>();
                    tile.AddComponent<ClickHappy_ItemVo>();
                }
            }
            grids.AddComponent<ClickHappy_ClickHappyObj>();
            GameObject choose = root.transform.Find("Canvas/ChooseImg").gameObject;
            choose.transform.Find("img_only").GetComponent<Image>();
            choose.transform.Find("btu_start").GetComponent<Button>();
            choose.AddComponent<ClickHappy_ChooseImg>();
            GameObject tips = root.transform.Find("Canvas/GoodTips").gameObject;
            foreach (string name in new[] { "Good", "Great", "Excellent", "Amazing", "Unbelievable" })
            {
                tips.transform.Find(name).GetComponent<Image>();
            }
            tips.AddComponent<AudioSource>();
            tips.AddComponent<ClickHappy_GoodTip>();
            root.AddComponent<ClickHappy_GameManager>();
        }

        /// <summary>
        /// WhackMole: the manager with its Canvas, the four skins' sprite lists (6 pictures each: 0-2
        /// to hit, 3-5 to spare; B the hit look), and one inactive map per level dropdown entry, of 3,
        /// 6 and 9 holes on a grid in view; a hole has a sprite, a box collider, the hit effect
        /// (child 0) and the hammer (child 1, above the hole, as it swings down to 0).
        /// </summary>
        private static void WhackMole()
        {
            Common();
            Lesson();
            Kit();
            GameObject root = new GameObject("WhackMole");
            root.transform.Find("Canvas").GetComponent<Canvas>();
            WhackMole_GameManager manager = root.AddComponent<WhackMole_GameManager>();
            manager.Asprites1 = new List<Sprite>(Blanks<Sprite>("moleA1_", 6));
            manager.Bsprites1 = new List<Sprite>(Blanks<Sprite>("moleB1_", 6));
            manager.Asprites2 = new List<Sprite>(Blanks<Sprite>("moleA2_", 6));
            manager.Bsprites2 = new List<Sprite>(Blanks<Sprite>("moleB2_", 6));
            manager.Asprites3 = new List<Sprite>(Blanks<Sprite>("moleA3_", 6));
            manager.Bsprites3 = new List<Sprite>(Blanks<Sprite>("moleB3_", 6));
            manager.Asprites4 = new List<Sprite>(Blanks<Sprite>("moleA4_", 6));
            manager.Bsprites4 = new List<Sprite>(Blanks<Sprite>("moleB4_", 6));
            for (int level = 0; level < 3; level++)
            {
                GameObject map = root.transform.Find("Map" + level).gameObject;
                map.SetActive(false);
                for (int i = 0; i < 3 * (level + 1); i++)
                {
                    GameObject hole = map.transform.Find("Hole" + i).gameObject;
                    hole.transform.position = new Vector3(-4f + 4f * (i % 3), 3f - 3f * (i / 3), 0f);
                    hole.AddComponent<SpriteRenderer>();
                    hole.AddComponent<BoxCollider2D>().size = new Vector2(2f, 2f);
                    hole.transform.Find("Effect");
                    hole.transform.Find("Hammer").localPosition = new Vector3(0f, 1.5f, 0f);
                    hole.AddComponent<WhackMole_Item>();
                }
                manager.mapObjList.Add(map);
            }
        }
    }
}
