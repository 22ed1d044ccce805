/*
 * Runs the menu's plane shop: btnPrevious and btnNext cycle planeNum with wraparound and rebuild
 * the preview, and btnPlay either starts the game with an owned plane or buys the one shown.
 * Ownership is stored as PlayerPrefs key "plane" plus index set to 1, coins under "coin", and
 * plane 0 is granted on first Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class gameManage_main : MonoBehaviour {

	public Text btnPlayText;
	public Text pieceText;
	public int[] pieceCount;
	public GameObject[] plane;
	public int[] bulletCount;
	public Text bulletCountText;
	public Transform planePoint;
	private int planeNum = 0;
	private GameObject planeTemp;
	public string coinName = "coin";
	private int coinCount ;
	public Text coinText ;
	public Text showText;
	public GameObject noMoneyUI;
	void Start () {
		if(PlayerPrefs.GetInt("plane0") == 0) 
			PlayerPrefs.SetInt("plane0" , 1);
		createPlane();
		coinCount = PlayerPrefs.GetInt("coin");
		coinText.text = coinCount.ToString();
	}
	void Update () {
		
	}
	public void btnPrevious(){
		planeNum--;
		if(planeNum<0)
			planeNum = plane.Length -1;
		createPlane();
	}
	public void btnNext(){
		planeNum++;
		if(planeNum > plane.Length-1)
			planeNum = 0;
		createPlane();
	}
	public void btnPlay(){

		if(PlayerPrefs.GetInt("plane"+planeNum) == 1){
			PlayerPrefs.SetInt("planeNum" , planeNum);
			SceneManager.LoadScene("Plane_game");
		}
		else{
			// A purchase deducts pieceCount and saves the balance but stays in the menu; pressing
			// again then plays.
			if(coinCount >= pieceCount[planeNum] ){
				PlayerPrefs.SetInt("plane"+planeNum,1);
				showText.gameObject.SetActive(false);
				// Turning showText off then on makes it enable afresh on every purchase.
				showText.gameObject.SetActive(true);
				pieceText.gameObject.SetActive(false);
				btnPlayText.text = "开 始";
				coinCount -= pieceCount[planeNum];
				PlayerPrefs.SetInt("coin",coinCount);
				coinText.text = coinCount.ToString();
			}
			else{
				noMoneyUI.SetActive(true);
			}
		}
	}
	public void freeCoinAdd(){
		// Rereads the stored total so coins saved elsewhere count toward purchases; coinText is
		// left unchanged.
		coinCount = PlayerPrefs.GetInt("coin");
	}
	void createPlane(){
		Destroy(planeTemp);
		planePoint.gameObject.SetActive(false);
		// planePoint is disabled and re-enabled so it and its children enable afresh for each new
		// preview.
		planePoint.gameObject.SetActive(true);
		planeTemp = Instantiate(plane[planeNum],planePoint.position , planePoint.rotation);
		planeTemp.transform.SetParent(planePoint);
		pieceText.text = pieceCount[planeNum].ToString();
		bulletCountText.text = bulletCount[planeNum].ToString();
		// The button label switches between the start and buy texts, and the price is hidden for
		// owned planes.
		if(PlayerPrefs.GetInt("plane"+planeNum) == 1) {
			pieceText.gameObject.SetActive(false);
			btnPlayText.text = "开 始";
		}
		else{
			pieceText.gameObject.SetActive(true);
			btnPlayText.text = "购 买";
		}
	}
}
