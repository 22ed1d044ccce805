/*
 * Runs the game scene. Start reads the chosen plane index from PlayerPrefs, gives the player that
 * plane's bullet count, spawns its Resources model under planePoint and starts the player. Each
 * FixedUpdate derives the score from the player's z and passes it to
 * PlayerPrefs_Tool.SetBestScore. Button handlers forward steering and firing to playerControl or
 * change Time.timeScale and scenes, and gameOver stores the best score and coin total.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameManage : MonoBehaviour {
	public int[] bulletCount;
	public GameObject[] plane;
	public Transform planePoint;
	public GameObject gameOverUI;
	public Text bulletCountText;
	public Text scoreText;
	public Text coinText;
	[HideInInspector]
	public int score ;
	public Text scoreTextOver;
	public Text bestScoreText;
	private playerControl player;
	private int coinCount;
	void Start () {
		player = GameObject.FindGameObjectWithTag("player").GetComponent<playerControl>();
		// GetInt returns 0 for an unset key, so plane 0 is used; the index must fit bulletCount
		// and match a planes/plane_N resource.
		int num = PlayerPrefs.GetInt("planeNum");
		player.bulletCount = bulletCount[num] ;
		GameObject t = Instantiate(Resources.Load("planes/plane_"+num)as GameObject,planePoint.position , planePoint.rotation);
        t.transform.SetParent(planePoint);
		t.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
		bulletCountText.text = bulletCount[num].ToString();
		player.begin ();
		coinCount = PlayerPrefs.GetInt("coin");
		coinText.text = coinCount.ToString();
	}
	
	void FixedUpdate () {
		// One point per 10 units of z, floored: z 47 gives 4, and any negative z is clamped to 0.
		score = Mathf.FloorToInt(player.gameObject.transform.position.z/10);
		if(score<0)
			score=0;
		scoreText.text = score.ToString();
		PlayerPrefs_Tool.SetBestScore(score);
	}
	public void slideR(){
		player.slideR();
	}
	public void slideL(){
		player.slideL();
	}
	public void slideOff(){
		player.slideOff();
	}
	public void fireOn(){
		player.fireOn();
	}
	public void fireOff(){
		player.fireOff();
	}
	public void btnRestart(){
		// timeScale is global and survives scene loads, so it is reset first or a restart from
		// pause would stay frozen.
		Time.timeScale = 1f;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
	public void btnPause(){
		Time.timeScale = 0f;
	}
	public void btnResume(){
		Time.timeScale = 1f;
	}
	public void btnMain(){
		Time.timeScale = 1f;
		SceneManager.LoadScene("Plane_main");
	}
	public void gameOver(){
		showScore();
		PlayerPrefs.SetInt("coin",coinCount);
		gameOverUI.SetActive(true);
	}
	public void showScore(){
		if(scoreTextOver)
			scoreTextOver.text = score.ToString();
		int bestScore = PlayerPrefs.GetInt("bestScore");
		if(bestScoreText)
			bestScoreText.text = bestScore.ToString();
		// bestScoreText already shows the value read before this update, so a new record displays
		// the previous best.
		if(score > bestScore)
		{
			PlayerPrefs.SetInt("bestScore" , score);
		}
	}

    public void coinAdd(){
        // Collected coins stay in memory until gameOver writes them to PlayerPrefs.
        coinCount ++;
        coinText.text = coinCount.ToString();
    }
} 
