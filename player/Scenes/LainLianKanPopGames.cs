using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>
    /// The scenes of LainLianKan (pair linking) and Pop (match-3); Pop_Game is Pop's own scene again,
    /// the one Pop_LoadGame loads.
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterLainLianKanPopGames()
        {
            EngineHost.RegisterScene("LainLianKan", LainLianKan);
            EngineHost.RegisterScene("Pop", Pop);
            EngineHost.RegisterScene("Pop_Game", Pop);
        }

        /// <summary>
        /// LainLianKan: the manager (with its voice source) and its board Canvas/LainLianKan: the path
        /// marker "Capsule", the tile every board tile is copied from (frame Image, picture "Icon";
        /// active, as its copies are never activated) and "TilePrefabSpown", the tiles' parent.
        /// </summary>
        private static void LainLianKan()
        {
            Common();
            Lesson();
            Kit();
            GameObject root = new GameObject("GameManager", typeof(AudioSource));
            // The link marker walks a leg in a tenth of a second, so a link is drawn in a moment.
            Add<LainLianKan_DrawLine>(root, "Canvas/LainLianKan/Capsule").rate = 0.1f;
            LainLianKan_Tile tile = Add<LainLianKan_Tile>(root, "Canvas/LainLianKan/TilePrefab");
            tile.transform.Find("Icon").GetComponent<Image>();
            root.transform.Find("Canvas/LainLianKan/TilePrefabSpown");
            root.AddComponent<LainLianKan_GameManager>();
        }

        /// <summary>
        /// Pop: the manager with the grid cell prefab and one piece prefab per kind (empty; normal in
        /// 6 colours; barrier; row and column clearers; rainbow). Pieces that the player can press have
        /// a collider; which of move/colour/clear parts a kind has decides what it can do.
        /// </summary>
        private static void Pop()
        {
            Common();
            Lesson();
            Kit();
            GameObject grid = EngineHost.NewPrefab("Grid");
            grid.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("pop_grid");
            var prefabs = new List<Pop_GameManager.SweetPrefab>();
            foreach (Pop_GameManager.SweetsType type in new[] { Pop_GameManager.SweetsType.EMPTY, Pop_GameManager.SweetsType.NORMAL,
                Pop_GameManager.SweetsType.BARRIER, Pop_GameManager.SweetsType.ROW_CLEAR, Pop_GameManager.SweetsType.COLUMN_CLEAR,
                Pop_GameManager.SweetsType.RAINBOWCANDY })
            {
                GameObject sweet = EngineHost.NewPrefab(type.ToString());
                prefabs.Add(new Pop_GameManager.SweetPrefab { type = type, prefab = sweet });
                sweet.AddComponent<Pop_GameSweet>();
                if (type == Pop_GameManager.SweetsType.EMPTY) continue;
                sweet.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("pop_" + type.ToString().ToLower());
                if (type == Pop_GameManager.SweetsType.BARRIER)
                {
                    sweet.AddComponent<Pop_ClearSweet>();
                    continue;
                }
                sweet.AddComponent<BoxCollider2D>();
                sweet.AddComponent<Pop_MoveSweet>();
                Pop_ColorSweet color = sweet.AddComponent<Pop_ColorSweet>();
                if (type == Pop_GameManager.SweetsType.RAINBOWCANDY)
                {
                    sweet.AddComponent<Pop_ClearColorSweet>();
                    continue;
                }
                color.colorSprites.AddRange(Blanks<Sprite>(type == Pop_GameManager.SweetsType.NORMAL ? "pop_" : "pop_" + type.ToString().ToLower() + "_", 6));
                sweet.AddComponent<Pop_ClearSweet>();
            }
            Pop_GameManager manager = Add<Pop_GameManager>(null, "GameManager");
            manager.gridPrefab = grid;
            manager.sweetPrefabs = prefabs.ToArray();
            Add<Pop_LoadGame>(null, "LoadGame");
        }
    }
}
