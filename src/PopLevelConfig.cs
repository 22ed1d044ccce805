/// <summary>
/// Plain data per level: grid size, timing, camera size, score and name.
/// </summary>
public class PopLevelConfig
{

    public float poY;

    public float gameTime;


    public int xColumn;

    public int yRow;



    public float orthographicSize;


    public int leveScore;

    public string levelName;



}
