/*
 * Builds rows of block obstacles across a grid gridWidth cells wide and hands them out one row at
 * a time. Start fills a table per level for block sizes (A to D, meaning 1 to 4 cells), a table
 * per level for special kinds (BOMB, STONE, NOT), and one table of hole counts. LineReturn maps a
 * score to one of eleven levels and flips a coin to choose MakeLine_Left or MakeLine_Right. The
 * chosen builder draws from those tables, instantiates Block_Bar prefabs, sets the bomb or hard
 * flag on MysteryCircle_BrokenEffect and assigns sprites. A separate tutorial path builds fourteen
 * fixed rows with MakeTutorialBlock, and TutorialLineReturn then serves them front first. No line
 * can be built until Start has filled the tables.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Every field is an instance field, so each component instance keeps its own tables and its own
/// tutorial rows.
/// </summary>
public class MysteryCircle_Leveling : MonoBehaviour
{
    //튜토리얼을 위한 블럭
    public List<List<GameObject>> TutorialHurdleList = new List<List<GameObject>>();

    //블럭 이미지 리스트
    public List<Sprite> block1_image = new List<Sprite>();
    /// <summary>
    /// block1_image to block4_image hold the art for blocks of 1 to 4 cells. MakeLine_* pick a
    /// random entry, so each list must be non-empty. MakeTutorialBlock indexes 0 to 3 directly, so
    /// each list also needs at least four sprites.
    /// </summary>
    public List<Sprite> block2_image = new List<Sprite>();
    public List<Sprite> block3_image = new List<Sprite>();
    public List<Sprite> block4_image = new List<Sprite>();

    //특수 블럭 리스트
    public List<Sprite> Bomb_image = new List<Sprite>();
    /// <summary>
    /// Bomb_image and Hard_image_first are indexed by block length (0 to 3), not picked at random.
    /// Each needs four entries ordered from the 1-cell art to the 4-cell art.
    /// </summary>
    public List<Sprite> Hard_image_first = new List<Sprite>();

    //가로 길이
    private int gridWidth = MysteryCircle_GameController.gridWidth;

    //레벨 분포도
    //1줄 레벨 분포
    private List<string> Level0_Trank = new List<string>();
    /// <summary>
    /// After Level runs, each LevelN_Trank holds 100 size letters. The share of each letter is that
    /// level's chance of drawing a block of that size, before sizes that do not fit are rejected.
    /// </summary>
    private List<string> Level1_Trank = new List<string>();
    private List<string> Level2_Trank = new List<string>();
    private List<string> Level3_Trank = new List<string>();
    private List<string> Level4_Trank = new List<string>();
    private List<string> Level5_Trank = new List<string>();
    private List<string> Level6_Trank = new List<string>();
    private List<string> Level7_Trank = new List<string>();
    private List<string> Level8_Trank = new List<string>();
    private List<string> Level9_Trank = new List<string>();
    private List<string> Level10_Trank = new List<string>();

    /// <summary>
    /// Level_Block_Type[n] is LevelN_Trank, because Level adds the lists in level order.
    /// </summary>
    private List<List<string>> Level_Block_Type = new List<List<string>>();

    //구멍 개수 줄 확률
    private List<int> Level_Hole = new List<int>(); //1/2/3개 40/40/20

    //폭탄 블럭 분포도
    private List<string> Level0_Bomb = new List<string>();
    /// <summary>
    /// Each LevelN_Bomb list holds 100 tags: BOMB, STONE or NOT. Level 0 is all NOT, and STONE
    /// first appears at level 5.
    /// </summary>
    private List<string> Level1_Bomb = new List<string>();
    private List<string> Level2_Bomb = new List<string>();
    private List<string> Level3_Bomb = new List<string>();
    private List<string> Level4_Bomb = new List<string>();
    private List<string> Level5_Bomb = new List<string>();
    private List<string> Level6_Bomb = new List<string>();
    private List<string> Level7_Bomb = new List<string>();
    private List<string> Level8_Bomb = new List<string>();
    private List<string> Level9_Bomb = new List<string>();
    private List<string> Level10_Bomb = new List<string>();

    /// <summary>
    /// Level_Bomb_Type is indexed by level exactly like Level_Block_Type.
    /// </summary>
    private List<List<string>> Level_Bomb_Type = new List<List<string>>();

    /// <summary>
    /// Unity calls Start once, before the component's first Update. Until then every table is empty
    /// and no line can be built.
    /// </summary>
    void Start()
    {
        LevelStart();
    }

    //LevelStart <Level Table Set> <Hole Level>
    public void LevelStart()
    {
        // The two steps are independent, but both must run before MakeLine_*. Calling LevelStart
        // again adds another 100 entries to every table and re-adds the same lists to the level
        // tables. Indices 0 to 10 still reach the original lists, whose proportions stay the same.
        Level();
        HoleLevel();
    }

    //Level Table Set
    //Level_Block_Type Set
    private void Level()
    {
        //Block Order List
        for (int i = 0; i < 100; i++)
        {
            // Each pass of i adds one entry to every table, so the thresholds read directly as
            // percentages. Level 0 gets 58 A, 40 B, 2 C and no D.
            if (i < 58) { Level0_Trank.Add("A"); }
            else if (i >= 58 && i < 98) { Level0_Trank.Add("B"); }
            else { Level0_Trank.Add("C"); }
            // Level 0 has no special blocks: all 100 of its entries are NOT.
            Level0_Bomb.Add("NOT");

            // Level 1 is 55 A, 41 B and 4 C, still with no D.
            if (i < 55) { Level1_Trank.Add("A"); }
            else if (i >= 55 && i < 96) { Level1_Trank.Add("B"); }
            else { Level1_Trank.Add("C"); }

            // Level 1 gets 3 BOMB tags out of 100.
            if (i < 3) { Level1_Bomb.Add("BOMB"); }
            else { Level1_Bomb.Add("NOT"); }

            // From level 2 on, four-cell D blocks appear: 46 A, 43 B, 10 C and 1 D.
            if (i < 46) { Level2_Trank.Add("A"); }
            else if (i >= 46 && i < 89) { Level2_Trank.Add("B"); }
            else if (i >= 89 && i < 99) { Level2_Trank.Add("C"); }
            else { Level2_Trank.Add("D"); }

            // Level 2 has 2 BOMB tags in 100.
            if (i < 2) { Level2_Bomb.Add("BOMB"); }
            else { Level2_Bomb.Add("NOT"); }

            // Level 3 is 40 A, 44 B, 14 C and 2 D.
            if (i < 40) { Level3_Trank.Add("A"); }
            else if (i >= 40 && i < 84) { Level3_Trank.Add("B"); }
            else if (i >= 84 && i < 98) { Level3_Trank.Add("C"); }
            else { Level3_Trank.Add("D"); }

            if (i < 2) { Level3_Bomb.Add("BOMB"); }
            else { Level3_Bomb.Add("NOT"); }

            // Level 4 is 38 A, 42 B, 17 C and 3 D.
            if (i < 38) { Level4_Trank.Add("A"); }
            else if (i >= 38 && i < 80) { Level4_Trank.Add("B"); }
            else if (i >= 80 && i < 97) { Level4_Trank.Add("C"); }
            else { Level4_Trank.Add("D"); }

            if (i < 3) { Level4_Bomb.Add("BOMB"); }
            else { Level4_Bomb.Add("NOT"); }

            // Level 5 is 34 A, 39 B, 20 C and 7 D.
            if (i < 34) { Level5_Trank.Add("A"); }
            else if (i >= 34 && i < 73) { Level5_Trank.Add("B"); }
            else if (i >= 73 && i < 93) { Level5_Trank.Add("C"); }
            else { Level5_Trank.Add("D"); }

            // Level 5 is the first with a hard block: 3 BOMB, 1 STONE and 96 NOT.
            if (i < 3) { Level5_Bomb.Add("BOMB"); }
            else if (i >= 3 && i < 4) { Level5_Bomb.Add("STONE"); }
            else { Level5_Bomb.Add("NOT"); }

            // Level 6 is 31 A, 36 B, 23 C and 10 D.
            if (i < 31) { Level6_Trank.Add("A"); }
            else if (i >= 31 && i < 67) { Level6_Trank.Add("B"); }
            else if (i >= 67 && i < 90) { Level6_Trank.Add("C"); }
            else { Level6_Trank.Add("D"); }

            // Level 6 has 4 BOMB, 2 STONE and 94 NOT.
            if (i < 4) { Level6_Bomb.Add("BOMB"); }
            else if (i >= 4 && i < 6) { Level6_Bomb.Add("STONE"); }
            else { Level6_Bomb.Add("NOT"); }

            if (i < 27) { Level7_Trank.Add("A"); }
            else if (i >= 27 && i < 59) { Level7_Trank.Add("B"); }
            else if (i >= 59 && i < 85) { Level7_Trank.Add("C"); }
            else { Level7_Trank.Add("D"); }

            if (i < 5) { Level7_Bomb.Add("BOMB"); }
            else if (i >= 5 && i < 8) { Level7_Bomb.Add("STONE"); }
            else { Level7_Bomb.Add("NOT"); }

            // Level 8 is 26 A, 28 B, 29 C and 17 D. From here on, C is at least as common as B.
            if (i < 26) { Level8_Trank.Add("A"); }
            else if (i >= 26 && i < 54) { Level8_Trank.Add("B"); }
            else if (i >= 54 && i < 83) { Level8_Trank.Add("C"); }
            else { Level8_Trank.Add("D"); }

            if (i < 6) { Level8_Bomb.Add("BOMB"); }
            else if (i >= 6 && i < 10) { Level8_Bomb.Add("STONE"); }
            else { Level8_Bomb.Add("NOT"); }


            if (i < 23) { Level9_Trank.Add("A"); }
            else if (i >= 23 && i < 50) { Level9_Trank.Add("B"); }
            else if (i >= 50 && i < 82) { Level9_Trank.Add("C"); }
            else { Level9_Trank.Add("D"); }

            if (i < 7) { Level9_Bomb.Add("BOMB"); }
            else if (i >= 7 && i < 12) { Level9_Bomb.Add("STONE"); }
            else { Level9_Bomb.Add("NOT"); }

            // Level 10, the top level, is 21 A, 25 B, 35 C and 19 D.
            if (i < 21) { Level10_Trank.Add("A"); }
            else if (i >= 21 && i < 46) { Level10_Trank.Add("B"); }
            else if (i >= 46 && i < 81) { Level10_Trank.Add("C"); }
            else { Level10_Trank.Add("D"); }

            // Level 10 has 8 BOMB, 6 STONE and 86 NOT, so 14 in 100 draws are special.
            if (i < 8) { Level10_Bomb.Add("BOMB"); }
            else if (i >= 8 && i < 14) { Level10_Bomb.Add("STONE"); }
            else { Level10_Bomb.Add("NOT"); }
        }
        // Shuffling changes the order but not the counts. MakeLine_* pick a uniform random index
        // anyway, so only the proportions set the odds.
        ShuffleGenericList(Level0_Trank);
        ShuffleGenericList(Level1_Trank);
        ShuffleGenericList(Level2_Trank);
        ShuffleGenericList(Level3_Trank);
        ShuffleGenericList(Level4_Trank);
        ShuffleGenericList(Level5_Trank);
        ShuffleGenericList(Level6_Trank);
        ShuffleGenericList(Level7_Trank);
        ShuffleGenericList(Level8_Trank);
        ShuffleGenericList(Level9_Trank);
        ShuffleGenericList(Level10_Trank);

        // The lists are added in level order. LineReturn only passes 0 to 10, and any other level
        // would be out of range for List indexing.
        Level_Block_Type.Add(Level0_Trank);
        Level_Block_Type.Add(Level1_Trank);
        Level_Block_Type.Add(Level2_Trank);
        Level_Block_Type.Add(Level3_Trank);
        Level_Block_Type.Add(Level4_Trank);
        Level_Block_Type.Add(Level5_Trank);
        Level_Block_Type.Add(Level6_Trank);
        Level_Block_Type.Add(Level7_Trank);
        Level_Block_Type.Add(Level8_Trank);
        Level_Block_Type.Add(Level9_Trank);
        Level_Block_Type.Add(Level10_Trank);

        // The special tables are shuffled the same way as the size tables and are then indexed by
        // level in the same order.
        ShuffleGenericList(Level0_Bomb);
        ShuffleGenericList(Level1_Bomb);
        ShuffleGenericList(Level2_Bomb);
        ShuffleGenericList(Level3_Bomb);
        ShuffleGenericList(Level4_Bomb);
        ShuffleGenericList(Level5_Bomb);
        ShuffleGenericList(Level6_Bomb);
        ShuffleGenericList(Level7_Bomb);
        ShuffleGenericList(Level8_Bomb);
        ShuffleGenericList(Level9_Bomb);
        ShuffleGenericList(Level10_Bomb);

        Level_Bomb_Type.Add(Level0_Bomb);
        Level_Bomb_Type.Add(Level1_Bomb);
        Level_Bomb_Type.Add(Level2_Bomb);
        Level_Bomb_Type.Add(Level3_Bomb);
        Level_Bomb_Type.Add(Level4_Bomb);
        Level_Bomb_Type.Add(Level5_Bomb);
        Level_Bomb_Type.Add(Level6_Bomb);
        Level_Bomb_Type.Add(Level7_Bomb);
        Level_Bomb_Type.Add(Level8_Bomb);
        Level_Bomb_Type.Add(Level9_Bomb);
        Level_Bomb_Type.Add(Level10_Bomb);

    }

    //Hole Level Table Set
    //Hole_Level Set
    private void HoleLevel()
    {
        // Hole counts are split 40 ones, 40 twos and 20 threes out of 100.
        for (int i = 0; i < 100; i++)
        {
            if (i < 40) //1개 40/100
            {
                Level_Hole.Add(1);
            }
            else if (i >= 40 && i < 80) //2개 40/100
            {
                Level_Hole.Add(2);
            }
            else //3개 20/100
            {
                Level_Hole.Add(3);
            }
        }
        // Shuffling keeps the 40/40/20 split; MakeLine_* draw a random index from this list.
        ShuffleGenericList_int(Level_Hole);
    }


    //이 아래 Make Line은 모두 왼쪽 오른쪽으로 나누어진다. 차이점은 길이 정의 방버있.
    public List<GameObject> MakeLine_Left(int level)
    {
        //x좌표 초기 값
        int x = 0;
        // The number of empty cells this row must contain: 1, 2 or 3, with 40%, 40% and 20% odds.
        int hole = Level_Hole[UnityEngine.Random.Range(0, Level_Hole.Count)]; //구멍의 개수

        //return 값 여러 오브젝트 하나의 줄
        List<GameObject> OneLine = new List<GameObject>();

        //오브젝트가 채울 길이
        for (int i = 0; i < gridWidth; i++)
        {
            // At each step a fair coin decides whether the current cell becomes a hole or the
            // start of a block. Once hole reaches zero, every step places a block. The loop
            // counter i is not read in the body; x and hole carry the state. Every pass moves x at
            // least one cell, so gridWidth passes are enough to reach the end.
            if (UnityEngine.Random.Range(0, 2) == 0 && hole > 0)
            {
                //구멍 생성
                x++;
                // A hole only moves x past one empty cell; nothing is spawned for it.
                hole--;
            }
            else //오브젝트 생성
            {
                //x 좌표가 가로 길이보다 크면 종료

                int work = (gridWidth - x) - hole;
                // work is the cells still free from x to the right edge, minus the holes still
                // owed, so a block never takes a cell a pending hole needs. Placing a block keeps
                // gridWidth - x >= hole, and spending a hole leaves gridWidth - x - hole
                // unchanged. When work reaches zero, exactly hole cells remain at the right end
                // and stay empty. The row therefore always ends with as many empty cells as were
                // drawn.
                if (x >= (gridWidth) || work <= 0)
                { break; }
                // A block is at most 4 cells, and shorter when fewer usable cells remain. For
                // example, work 3 caps it at 3.
                int xLength = 4; //X길이
                //오브젝트 생성
                if (work < 4) xLength = work;
                // length is cells minus one, so 0 to 3. It picks the prefab name and indexes the
                // special sprite lists.
                int length = 0;
                bool while_roof = true;
                bool bomb_OX = false; //폭탄 불렀을 경우 발동
                if (UnityEngine.Random.Range(0, 5) == 2) { bomb_OX = false; } //더 적은 폭탄 설정
                bool stone_OX = false; //딱딱 혹 발동
                // Redraws a size and a special tag together until the size fits in xLength. The
                // loop always ends: every size table contains A entries, and work > 0 here makes
                // xLength at least 1, so a 1-cell draw always fits.
                while (while_roof) //무한루프
                {
                    //생성 블럭 1,2,3,4
                    string Type_output = Level_Block_Type[level][UnityEngine.Random.Range(0, Level_Block_Type[level].Count)];
                    int Count = 0;
                    // Entries are single letters, so IndexOf only tests which letter was drawn. A
                    // to D give 1 to 4 cells.
                    if (Type_output.IndexOf("A") >= 0) { Count = 1; }
                    else if (Type_output.IndexOf("B") >= 0) { Count = 2; }
                    else if (Type_output.IndexOf("C") >= 0) { Count = 3; }
                    else if (Type_output.IndexOf("D") >= 0) { Count = 4; }

                    // A special tag is drawn on every attempt, including rejected ones. Only the
                    // tag drawn together with the accepted size is used.
                    string Type_Bomb_Stone = Level_Bomb_Type[level][UnityEngine.Random.Range(0, Level_Bomb_Type[level].Count)];

                    if (Count <= xLength)
                    {
                        length = Count - 1;
                        // BOMB is tested before STONE, and every branch breaks. At most one of
                        // bomb_OX and stone_OX ends up true.
                        if (Type_Bomb_Stone.IndexOf("BOMB") >= 0) //폭탄블럭 설정
                        {
                            bomb_OX = true; break;
                        } //딱딱이 설정
                        else if (Type_Bomb_Stone.IndexOf("STONE") >= 0)
                        {
                            stone_OX = true; break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }//while문 끝


                //오브젝트
                GameObject Object = (GameObject)Instantiate(Resources.Load("Prefabs/Block_Bar" + (length).ToString(), typeof(GameObject)), new Vector2(x, -2.5f), Quaternion.identity);
                // Each Block_Bar prefab must carry MysteryCircle_BrokenEffect, a BlockImage child
                // with a SpriteRenderer, and a BombSpark child. Both flags are written even when
                // false.
                Object.GetComponent<MysteryCircle_BrokenEffect>().bomb_block = bomb_OX; //폭탄 블럭 설정
                Object.GetComponent<MysteryCircle_BrokenEffect>().hard_block = stone_OX; //딱딱 블럭 설정
                //게임 오브젝트 그림 설정
                if (length == 0)
                {
                    // Normal art is chosen at random from the list matching the block's size.
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, block1_image.Count)];
                }
                else if (length == 1)
                {
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, block2_image.Count)];
                }
                else if (length == 2)
                {
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block3_image[UnityEngine.Random.Range(0, block3_image.Count)];
                }
                else if (length == 3)
                {
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block4_image[UnityEngine.Random.Range(0, block4_image.Count)];
                }

                //특수 블럭 그림 출력
                if (bomb_OX)
                {
                    // This runs after the normal sprite has been set, so the bomb art replaces it.
                    // BombSpark is only switched on here, never off.
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = Bomb_image[length];
                    Object.transform.Find("BombSpark").gameObject.SetActive(true);
                }
                else if (stone_OX)
                {
                    // Hard blocks take the Hard_image_first art of the same length in place of the
                    // random normal sprite.
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = Hard_image_first[length];
                }

                // Blocks are added in left-to-right order, the order they were placed.
                OneLine.Add(Object);
                // Worked example with gridWidth 8 and hole 2. A heads gives x 1, hole 1. Then work
                // 6, and a C draw places cells 1 to 3, so x = 4. Then work 3, and a B draw places
                // cells 4 to 5, so x = 6. A heads gives x 7, hole 0. Then work 1, so only A fits,
                // at cell 7, and x = 8. The next pass finds work 0 and stops. Cells 0 and 6 stay
                // empty.
                x += length + 1;
            }
        }
        return OneLine; //스폰한 오브젝트 리스트 리턴
    }

    /// <summary>
    /// Mirrors MakeLine_Left but fills from the right edge toward cell 0. x is the rightmost cell
    /// not yet used, and each block is spawned at its left edge, x - length.
    /// </summary>
    public List<GameObject> MakeLine_Right(int level)
    {
        //x좌표 초기 값
        int x = gridWidth - 1;
        // The hole count is drawn from the same 40/40/20 table as the left builder.
        int hole = Level_Hole[UnityEngine.Random.Range(0, Level_Hole.Count)]; //구멍의 개수

        //return 값 여러 오브젝트 하나의 줄
        List<GameObject> OneLine = new List<GameObject>();



        //오브젝트가 채울 길이
        for (int i = gridWidth - 1; i > 0; i--)
        {
            // The counter runs from gridWidth - 1 down to 1, which is gridWidth - 1 passes. As on
            // the left, the counter is not read; x and hole carry the position.
            if (UnityEngine.Random.Range(0, 2) == 0 && hole > 0)
            {
                //구멍 생성
                x--;
                // A hole moves x one cell to the left without spawning anything.
                hole--;
            }
            else //오브젝트 생성
            {
                //x 좌표가 가로 길이보다 크면 종료

                int work = (x + 1) - hole;
                // x + 1 is the number of cells from 0 through x, so work is the free cells minus
                // the pending holes, mirroring the left builder. x < 0 means every cell has been
                // used.
                if (x < 0 || work <= 0)
                { break; }
                int xLength = 4; //X길이
                //오브젝트 생성
                if (work < 4) xLength = work;
                int length = 0;
                bool while_roof = true;
                bool bomb_OX = false; //폭탄 불렀을 경우 발동
                if (UnityEngine.Random.Range(0, 5) == 2) { bomb_OX = false; } //더 적은 폭탄 설정
                bool stone_OX = false; //딱딱 혹 발동
                // Same accept-or-redraw loop as MakeLine_Left. A 1-cell A draw always fits because
                // work > 0 here.
                while (while_roof) //무한루프
                {
                    //생성 블럭 1,2,3,4
                    string Type_output = Level_Block_Type[level][UnityEngine.Random.Range(0, Level_Block_Type[level].Count)];
                    int Count = 0;
                    if (Type_output.IndexOf("A") >= 0) { Count = 1; }
                    else if (Type_output.IndexOf("B") >= 0) { Count = 2; }
                    else if (Type_output.IndexOf("C") >= 0) { Count = 3; }
                    else if (Type_output.IndexOf("D") >= 0) { Count = 4; }

                    string Type_Bomb_Stone = Level_Bomb_Type[level][UnityEngine.Random.Range(0, Level_Bomb_Type[level].Count)];

                    if (Count <= xLength)
                    {
                        length = Count - 1;
                        // As on the left, BOMB wins over STONE and each branch breaks.
                        if (Type_Bomb_Stone.IndexOf("BOMB") >= 0) //폭탄블럭 설정
                        {
                            bomb_OX = true; break;
                        } //딱딱이 설정
                        else if (Type_Bomb_Stone.IndexOf("STONE") >= 0)
                        {
                            stone_OX = true; break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }//while문 끝

                //오브젝트
                GameObject Object = (GameObject)Instantiate(Resources.Load("Prefabs/Block_Bar" + (length).ToString(), typeof(GameObject)), new Vector2(x-length, -2.5f), Quaternion.identity);
                // The bomb and hard flags are written on every spawned block, including false
                // values.
                Object.GetComponent<MysteryCircle_BrokenEffect>().bomb_block = bomb_OX; //폭탄 블럭 설정
                Object.GetComponent<MysteryCircle_BrokenEffect>().hard_block = stone_OX; //딱딱 블럭 설정
                //게임 오브젝트 그림 설정
                if (length == 0)
                {
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, block1_image.Count)];
                }
                else if (length == 1)
                {
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, block2_image.Count)];
                }
                else if (length == 2)
                {
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block3_image[UnityEngine.Random.Range(0, block3_image.Count)];
                }
                else if (length == 3)
                {
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block4_image[UnityEngine.Random.Range(0, block4_image.Count)];
                }

                //특수 블럭 그림 출력
                if (bomb_OX)
                {
                    // Bomb art overrides the random sprite set just above, and the spark child is
                    // enabled.
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = Bomb_image[length];
                    Object.transform.Find("BombSpark").gameObject.SetActive(true);
                }
                else if (stone_OX)
                {
                    Object.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = Hard_image_first[length];
                }

                // Blocks are added right to left here, the reverse of MakeLine_Left's order.
                OneLine.Add(Object);
                // Worked example with gridWidth 8 and hole 1. With x 7, work 7 and a C draw spawn
                // at 5, covering 5 to 7, so x = 4. A heads gives x 3, hole 0. Then work 4, and a D
                // draw spawns at 0, covering 0 to 3, so x = -1. The next pass stops on x < 0. Cell
                // 4 is the single hole.
                x -= length + 1;
            }
        }
        return OneLine; //스폰한 오브젝트 리스트 리턴
    }

    // ------------------ Tutorial

    public void ResetTutorial()
    {
        // Destroys every tutorial block still in the list. Unity's overloaded == treats destroyed
        // objects as null, so blocks already destroyed elsewhere are skipped.
        if (TutorialHurdleList.Count > 0)
        {
            for (int i = 0; i < TutorialHurdleList.Count; i++)
            {
                if (TutorialHurdleList[i].Count > 0)
                {
                    for (int j = 0; j < TutorialHurdleList[i].Count; j++)
                    {
                        if (TutorialHurdleList[i][j] != null)
                        {
                            Destroy(TutorialHurdleList[i][j]);
                        }
                    }
                }
            }
        }
        // Clearing after destroying leaves no stale references. Rows already served by
        // TutorialLineReturn were removed from this list, so they are not destroyed here.
        TutorialHurdleList.Clear();
    }

    /// <summary>
    /// Builds the fourteen scripted tutorial rows in the order they will be served. Every block
    /// spawns at y -2.5 like generated rows, with x as its left cell.
    /// </summary>
    public void MakeTutorialBlock()
    {
        // Resetting first means a second call does not leave the previous tutorial rows in the
        // scene.
        ResetTutorial();

        //1
        List<GameObject> oneTutorial = new List<GameObject>();
        // The digit in a tutorial prefab name pairs with the sprite list one higher (Bar0 with
        // block1_image up to Bar3 with block4_image), the same pairing MakeLine_* use for
        // Block_Bar. Move variants appear only in rows 1, 5 and 10.
        GameObject two = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Move_Block_Bar1", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject three = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Move_Block_Bar1", typeof(GameObject)), new Vector2(5, -2.5f), Quaternion.identity);
        GameObject five = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(7, -2.5f), Quaternion.identity);
        // Random.Range with int arguments excludes the upper bound, so these indices are 0 to 3.
        two.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        three.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        five.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        oneTutorial.Add(two);
        oneTutorial.Add(three);
        oneTutorial.Add(five);
        // Each row is its own list, so TutorialLineReturn can hand out a whole row at once.
        TutorialHurdleList.Add(oneTutorial);

        //2
        List<GameObject> twoTutorial = new List<GameObject>();
        // Row 2 uses only fixed blocks, the Bar2, Bar1 and Bar0 prefabs, at x 0, 5 and 7.
        GameObject one = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar2", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject two2 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(5, -2.5f), Quaternion.identity);
        GameObject four = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(7, -2.5f), Quaternion.identity);
        one.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block3_image[UnityEngine.Random.Range(0, 4)];
        two2.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        four.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        twoTutorial.Add(one);
        twoTutorial.Add(two2);
        twoTutorial.Add(four);
        TutorialHurdleList.Add(twoTutorial);

        //3
        List<GameObject> threeTutorial = new List<GameObject>();
        GameObject one2 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject two3 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar2", typeof(GameObject)), new Vector2(1, -2.5f), Quaternion.identity);
        GameObject four2 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(6, -2.5f), Quaternion.identity);
        one2.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        two3.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block3_image[UnityEngine.Random.Range(0, 4)];
        four2.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        threeTutorial.Add(one2);
        threeTutorial.Add(two3);
        threeTutorial.Add(four2);
        TutorialHurdleList.Add(threeTutorial);

        //4
        List<GameObject> fourTutorial = new List<GameObject>();
        // Row 4 has only two blocks: a Bar1 at x 0 and a Bar3 at x 2.
        GameObject one3 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject two4 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar3", typeof(GameObject)), new Vector2(2, -2.5f), Quaternion.identity);
        one3.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        two4.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block4_image[UnityEngine.Random.Range(0, 4)];
        fourTutorial.Add(one3);
        fourTutorial.Add(two4);
        TutorialHurdleList.Add(fourTutorial);

        //5
        List<GameObject> fiveTutorial = new List<GameObject>();
        // Row 5 has one Move block, a Bar2 at x 1, followed by two Bar0 blocks at x 6 and 7.
        GameObject one4 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Move_Block_Bar2", typeof(GameObject)), new Vector2(1, -2.5f), Quaternion.identity);
        GameObject two5 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(6, -2.5f), Quaternion.identity);
        GameObject three3 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(7, -2.5f), Quaternion.identity);
        one4.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block3_image[UnityEngine.Random.Range(0, 4)];
        two5.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        three3.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        fiveTutorial.Add(one4);
        fiveTutorial.Add(two5);
        fiveTutorial.Add(three3);
        TutorialHurdleList.Add(fiveTutorial);

        //6
        List<GameObject> sixTutorial = new List<GameObject>();
        GameObject one5 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject two6 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(1, -2.5f), Quaternion.identity);
        GameObject three4 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(6, -2.5f), Quaternion.identity);
        one5.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        two6.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        three4.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        sixTutorial.Add(one5);
        sixTutorial.Add(two6);
        sixTutorial.Add(three4);
        TutorialHurdleList.Add(sixTutorial);

        //7
        List<GameObject> sevenTutorial = new List<GameObject>();
        // Row 7 has two blocks, at x 0 and x 3.
        GameObject one6 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject five7 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(3, -2.5f), Quaternion.identity);
        one6.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        five7.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        sevenTutorial.Add(one6);
        sevenTutorial.Add(five7);
        TutorialHurdleList.Add(sevenTutorial);

        //8
        List<GameObject> eightTutorial = new List<GameObject>();
        // Row 8 has four blocks, at x 0, 2, 3 and 6.
        GameObject one7 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject three5 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(2, -2.5f), Quaternion.identity);
        GameObject four8 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar2", typeof(GameObject)), new Vector2(3, -2.5f), Quaternion.identity);
        GameObject six = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(6, -2.5f), Quaternion.identity);
        one7.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        three5.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        four8.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block3_image[UnityEngine.Random.Range(0, 4)];
        six.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        eightTutorial.Add(one7);
        eightTutorial.Add(three5);
        eightTutorial.Add(four8);
        eightTutorial.Add(six);
        TutorialHurdleList.Add(eightTutorial);

        //9
        List<GameObject> nineTutorial = new List<GameObject>();
        GameObject one8 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject three9 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(2, -2.5f), Quaternion.identity);
        GameObject five11 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar3", typeof(GameObject)), new Vector2(4, -2.5f), Quaternion.identity);
        one8.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        three9.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        five11.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block4_image[UnityEngine.Random.Range(0, 4)];
        nineTutorial.Add(one8);
        nineTutorial.Add(three9);
        nineTutorial.Add(five11);
        TutorialHurdleList.Add(nineTutorial);

        //10
        List<GameObject> tenTutorial = new List<GameObject>();
        GameObject one9 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject three10 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(2, -2.5f), Quaternion.identity);
        GameObject four12 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(3, -2.5f), Quaternion.identity);
        // Row 10 holds five blocks, the most of any row, with a Move Bar0 block at x 6 between
        // fixed ones.
        GameObject seven2 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Move_Block_Bar0", typeof(GameObject)), new Vector2(6, -2.5f), Quaternion.identity);
        GameObject eight = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(7, -2.5f), Quaternion.identity);
        one9.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        three10.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        four12.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        seven2.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        eight.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        tenTutorial.Add(one9);
        tenTutorial.Add(three10);
        tenTutorial.Add(four12);
        tenTutorial.Add(seven2);
        tenTutorial.Add(eight);
        TutorialHurdleList.Add(tenTutorial);

        //11
        List<GameObject> elevenTutorial = new List<GameObject>();
        GameObject one11 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar2", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject four13 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(3, -2.5f), Quaternion.identity);
        GameObject six11 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(5, -2.5f), Quaternion.identity);
        GameObject seven3 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(6, -2.5f), Quaternion.identity);
        one11.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block3_image[UnityEngine.Random.Range(0, 4)];
        four13.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        six11.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        seven3.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        elevenTutorial.Add(one11);
        elevenTutorial.Add(four13);
        elevenTutorial.Add(six11);
        elevenTutorial.Add(seven3);
        TutorialHurdleList.Add(elevenTutorial);

        //12
        List<GameObject> twelveTutorial = new List<GameObject>();
        // Row 12 has three Bar1 blocks, at x 1, 3 and 5, all using block2_image.
        GameObject two8 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(1, -2.5f), Quaternion.identity);
        GameObject three6 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(3, -2.5f), Quaternion.identity);
        GameObject four10 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(5, -2.5f), Quaternion.identity);
        two8.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        three6.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        four10.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        twelveTutorial.Add(two8);
        twelveTutorial.Add(three6);
        twelveTutorial.Add(four10);
        TutorialHurdleList.Add(twelveTutorial);

        //13
        List<GameObject> thirteenTutorial = new List<GameObject>();
        GameObject one10 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(0, -2.5f), Quaternion.identity);
        GameObject three7 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar2", typeof(GameObject)), new Vector2(3, -2.5f), Quaternion.identity);
        GameObject five9 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(6, -2.5f), Quaternion.identity);
        GameObject six10 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(7, -2.5f), Quaternion.identity);
        one10.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        three7.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block3_image[UnityEngine.Random.Range(0, 4)];
        five9.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        six10.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        thirteenTutorial.Add(one10);
        thirteenTutorial.Add(three7);
        thirteenTutorial.Add(five9);
        thirteenTutorial.Add(six10);
        TutorialHurdleList.Add(thirteenTutorial);

        //14
        List<GameObject> fourteenTutorial = new List<GameObject>();
        // Row 14 is the last one added. After TutorialLineReturn has served all fourteen rows, the
        // list is empty.
        GameObject two11 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar1", typeof(GameObject)), new Vector2(1, -2.5f), Quaternion.identity);
        GameObject three8 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar0", typeof(GameObject)), new Vector2(4, -2.5f), Quaternion.identity);
        GameObject four11 = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial_Block_Bar2", typeof(GameObject)), new Vector2(5, -2.5f), Quaternion.identity);
        two11.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block2_image[UnityEngine.Random.Range(0, 4)];
        three8.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block1_image[UnityEngine.Random.Range(0, 4)];
        four11.transform.Find("BlockImage").GetComponent<SpriteRenderer>().sprite = block3_image[UnityEngine.Random.Range(0, 4)];
        fourteenTutorial.Add(two11);
        fourteenTutorial.Add(three8);
        fourteenTutorial.Add(four11);
        TutorialHurdleList.Add(fourteenTutorial);
    }


    //순서적으로 줄 출력
    //리턴 어떤줄 왼쪽인지 오른쪽인지 배열 리턴
    public List<GameObject> LineReturn(int score)
    {
        // The score ranges below cover every int value, so one branch always replaces this empty
        // list.
        List<GameObject> workLine = new List<GameObject>();
        // Each row has an even chance of being built from the left edge or the right edge.
        int dir = UnityEngine.Random.Range(0, 2);
        // Upper bounds are inclusive: a score of 400 stays at level 0, and 401 moves to level 1.
        // Zero and negative scores also land at level 0.
        if (score <= 400) //0
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(0);
            }
            else
            {
                workLine = MakeLine_Right(0);
            }
        }
        else if (score > 400 && score <= 1500) //1
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(1);
            }
            else
            {
                workLine = MakeLine_Right(1);
            }
        }
        else if (score > 1500 && score <= 3500) //2
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(2);
            }
            else
            {
                workLine = MakeLine_Right(2);
            }
        }
        else if (score > 3500 && score <= 5000) //3
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(3);
            }
            else
            {
                workLine = MakeLine_Right(3);
            }
        }
        else if (score > 5000 && score <= 7000) //4
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(4);
            }
            else
            {
                workLine = MakeLine_Right(4);
            }
        }
        else if (score > 7000 && score <= 10000) //5
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(5);
            }
            else
            {
                workLine = MakeLine_Right(5);
            }
        }
        else if (score > 10000 && score <= 14000) //6
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(6);
            }
            else
            {
                workLine = MakeLine_Right(6);
            }
        }
        else if (score > 14000 && score <= 19000) //7
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(7);
            }
            else
            {
                workLine = MakeLine_Right(7);
            }
        }
        else if (score > 19000 && score <= 25000) //8
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(8);
            }
            else
            {
                workLine = MakeLine_Right(8);
            }
        }
        else if (score > 25000 && score <= 30000) //9
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(9);
            }
            else
            {
                workLine = MakeLine_Right(9);
            }
        }
        else if (score > 30000)//10
        {
            if (dir == 0)
            {
                workLine = MakeLine_Left(10);
            }
            else
            {
                workLine = MakeLine_Right(10);
            }
        }
        return workLine;
    }
    //튜토리얼 장애물들 리턴 함수
    public List<GameObject> TutorialLineReturn()
    {
        // Rows are served front first and removed, so each row is returned once. Calling this on
        // an empty list throws ArgumentOutOfRangeException, so at most fourteen calls are possible
        // per MakeTutorialBlock.
        List<GameObject> workTutorial = TutorialHurdleList[0];
        TutorialHurdleList.RemoveAt(0);
        // The returned blocks now belong to the caller; ResetTutorial no longer reaches them.
        return workTutorial;
    }

    //쉐이크 리스트
    public void ShuffleGenericList(List<string> list)
    {
        // Fisher–Yates shuffle: n walks down from the last index, and slot n is swapped with a
        // random slot k in 0 to n, giving every ordering equal odds. With three items, n = 2 swaps
        // index 2 with k in 0 to 2, then n = 1 swaps index 1 with k in 0 to 1. Lists of zero or
        // one item are left unchanged.
        System.Random rand = new System.Random();
        int n = list.Count;
        while (n > 1)
        {
            --n;
            // Next(n + 1) returns 0 to n inclusive, so an item may stay where it is.
            int k = rand.Next(n + 1);

            // string cards를 swap.
            string temp = list[k];
            list[k] = list[n];
            list[n] = temp;
        }
    }


    //int 쉐이크 리스트
    public void ShuffleGenericList_int(List<int> list)
    {
        // The same Fisher–Yates walk for ints; in this class it is used only on Level_Hole.
        System.Random rand = new System.Random();
        int n = list.Count;
        while (n > 1)
        {
            --n;
            int k = rand.Next(n + 1);

            int temp = list[k];
            list[k] = list[n];
            list[n] = temp;
        }
    }

}
