using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
    /// <summary>The kit games ColorChoice, Merrypuzzle and AlphabetBoard.</summary>
    public static partial class Scenes
    {
        static partial void RegisterColorChoiceMerrypuzzleAlphabetGames()
        {
            EngineHost.RegisterScene("ColorChoice", ColorChoice);
            EngineHost.RegisterScene("Merrypuzzle", Merrypuzzle);
            EngineHost.RegisterScene("AlphabetBoard", AlphabetBoard);
        }

        /// <summary>
        /// ColorChoice: the manager with its grid (ColorChoice/Grid, a GridLayoutGroup) and the tile
        /// prefab it copies there, a button whose click the editor wired to the tile's CooseButton.
        /// </summary>
        private static void ColorChoice()
        {
            Common();
            Lesson();
            UGUICommonControl kit = Kit();
            GameObject root = new GameObject("ColorChoice", typeof(Canvas));
            GameObject grid = root.transform.Find("Grid").gameObject;
            GameObject item = EngineHost.NewPrefab("Item");
            item.SetActive(false);
            ColorChoice_Item tile = item.AddComponent<ColorChoice_Item>();
            tile.Image = item.AddComponent<Image>();
            item.AddComponent<Button>().onClick.AddListener(tile.CooseButton);
            ColorChoice_Manager manager = root.AddComponent<ColorChoice_Manager>();
            manager.FGUI = kit;
            manager.GridLayoutGroup = grid.AddComponent<GridLayoutGroup>();
            manager.Item = item;
            manager.Parent = grid.transform;
        }

        /// <summary>
        /// Merrypuzzle: the grid with its 16 places (Merrypuzzle/Positions/0..15, row by row from the
        /// top left, 1.1 apart) and the 15 tiles (Merrypuzzle/Tiles/0..14, each on its place, with a
        /// collider; the 16th place is the gap), the picture shown before the shuffle (Title/tile_Title)
        /// and its small copy beside the board (tile_tip), and 3 skins of a picture and 15 tile pieces.
        /// </summary>
        private static void Merrypuzzle()
        {
            Common();
            Lesson();
            UGUICommonControl kit = Kit();
            GameObject root = new GameObject("Merrypuzzle");
            Merrypuzzle_Grid grid = root.AddComponent<Merrypuzzle_Grid>();
            grid.FGUI = kit;
            for (int i = 0; i < 16; i++)
            {
                Transform place = root.transform.Find("Positions/" + i);
                place.position = new Vector3(-1.65f + 1.1f * (i % 4), 1.65f - 1.1f * (i / 4), 0);
                grid.posistions.Add(place);
                if (i == 15) break;
                GameObject piece = root.transform.Find("Tiles/" + i).gameObject;
                piece.transform.position = place.position;
                piece.AddComponent<SpriteRenderer>();
                piece.AddComponent<BoxCollider2D>();
                Merrypuzzle_Tile tile = piece.AddComponent<Merrypuzzle_Tile>();
                tile.grid = grid;
                tile.tileSize = 1f;
                tile.space = 0.1f;
                grid.tiles.Add(tile);
            }
            grid.tile_Title = root.transform.Find("Title/tile_Title").GetComponent<SpriteRenderer>();
            grid.tile_tip = root.transform.Find("tile_tip").GetComponent<SpriteRenderer>();
            grid.tile_tip.transform.position = new Vector3(4.5f, 1.5f, 0);
            grid.SkinsList = new List<Merrypuzzle_Grid.Skins>();
            for (int skin = 0; skin < 3; skin++)
            {
                grid.SkinsList.Add(new Merrypuzzle_Grid.Skins { TitleSprite = Blank<Sprite>("puzzle_" + skin), Sprites = new List<Sprite>(Blanks<Sprite>("puzzle_" + skin + "_", 15)) });
            }
        }

        /// <summary>
        /// AlphabetBoard: the pickers (AlphabetBoard/Picker/Alphabet with buttons A..Z, .../Number with
        /// 0..9; both hidden until the start shows one) and the two tracing boards (AlphabetObj,
        /// NumberObj; inactive until a pick) whose children are the letters, tagged Letter, each with
        /// its General sprite for the second style and the same placeholder strokes: part 1
        /// (priority 1) through points 1, 2, 3 down the left, part 2 (priority 2) through 4, 5 along the
        /// foot, the points tagged TracingPoint in front of the letter; the Background behind them,
        /// the hand that follows the mouse, the line prefab (tagged LineRenderer, with its colours) and
        /// the circle point prefab (tagged CirclePoint).
        /// </summary>
        private static void AlphabetBoard()
        {
            Common();
            Lesson();
            UGUICommonControl kit = Kit();
            GameObject background = new GameObject("Background", typeof(SpriteRenderer));
            background.tag = "Background";
            background.transform.position = new Vector3(0, 0, 5);
            background.AddComponent<BoxCollider2D>().size = new Vector2(20, 20);
            GameObject hand = new GameObject("Hand", typeof(SpriteRenderer));

            GameObject line = EngineHost.NewPrefab("Line");
            line.tag = "LineRenderer";
            line.AddComponent<LineRenderer>();
            line.AddComponent<Alphabet_LineRendererAttributes>().colors = new[] { Color.red, Color.green, Color.blue };
            GameObject circle = EngineHost.NewPrefab("CirclePoint");
            circle.tag = "CirclePoint";
            circle.AddComponent<MeshRenderer>();

            Alphabet_GameManager manager = Add<Alphabet_GameManager>(null, "GameManager");
            manager.FGUI = kit;
            GameObject picker = new GameObject("AlphabetBoard", typeof(Canvas)).transform.Find("Picker").gameObject;
            string[] sets = { "ABCDEFGHIJKLMNOPQRSTUVWXYZ", "0123456789" };
            for (int set = 0; set < 2; set++)
            {
                Transform buttons = picker.transform.Find(set == 0 ? "Alphabet" : "Number");
                buttons.gameObject.SetActive(false);
                GameObject board = new GameObject(set == 0 ? "AlphabetObj" : "NumberObj");
                board.SetActive(false);
                foreach (char c in sets[set])
                {
                    buttons.Find(c.ToString()).GetComponent<Button>();
                    GameObject letter = board.transform.Find(c.ToString()).gameObject;
                    letter.tag = "Letter";
                    letter.AddComponent<SpriteRenderer>().sprite = Blank<Sprite>("letter_" + c);
                    letter.AddComponent<BoxCollider2D>().size = new Vector2(4, 6);
                    Vector2[] points = { new Vector2(-1, 2), new Vector2(-1, 0), new Vector2(-1, -2), new Vector2(0.2f, -2.6f), new Vector2(1.6f, -2.6f) };
                    for (int p = 0; p < points.Length; p++)
                    {
                        GameObject point = letter.transform.Find("P" + (p + 1)).gameObject;
                        point.tag = "TracingPoint";
                        point.transform.localPosition = new Vector3(points[p].x, points[p].y, -1);
                        point.AddComponent<CircleCollider2D>().radius = 0.4f;
                        point.AddComponent<Alphabet_TracingPoint>().index = p + 1;
                    }
                    Alphabet_TracingPart first = letter.AddComponent<Alphabet_TracingPart>();
                    first.order = new[] { 1, 2, 3 };
                    first.priority = 1;
                    Alphabet_TracingPart second = letter.AddComponent<Alphabet_TracingPart>();
                    second.order = new[] { 4, 5 };
                    second.priority = 2;
                }
                Alphabet_WritingHandler handler = board.AddComponent<Alphabet_WritingHandler>();
                handler.General = Blanks<Sprite>("general_" + set + "_", sets[set].Length);
                handler.Hand = hand.transform;
                handler.GameManager = manager;
                handler.lineRendererPrefab = line;
                handler.circlePointPrefab = circle;
                if (set == 0)
                {
                    manager.Alphabet = buttons;
                    manager.AlphabetObj = board;
                }
                else
                {
                    manager.Number = buttons;
                    manager.NumberObj = board;
                }
            }
        }
    }
}
