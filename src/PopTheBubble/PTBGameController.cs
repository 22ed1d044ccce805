/*
 * Runs one stage: it spawns a bubble per level from spawnArea, steers an aim point from mouse,
 * touch or keyboard axes, spawns shot objects at it, and handles score, pause and the game-over
 * screen. Bubbles call ChangeScore, CheckBubbles and GameOver through SendMessage, and
 * CheckBubbles also repeats every second. When no bubble is left, LevelUp grows the size, spawns
 * the next bubble and reactivates the blocks cached in Start. Input waits until startDelay reaches
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
namespace PopTheBubble
{
	public class PTBGameController : MonoBehaviour
	{
		public UGUI_Settlement Settlement;
		/// <summary>
		/// Static, so it outlives scene reloads; Start copies it into Physics2D.gravity.
		/// </summary>
		static public float gravity = -7f;
		[Tooltip("The bubble object that is spawned in this stage")]
		public PTBBubble bubble;
		[Tooltip("The area ( above screen ) that the bubbles fall from")]
		public Transform spawnArea;
		[Tooltip("The area ( under screen ) that the bubbles must not fall below")]
		public Transform fallArea;
		/// <summary>
		/// Filled once in Start; FindObjectsOfType skips inactive objects, so only blocks active
		/// then are reactivated on later levels.
		/// </summary>
		internal PTBBlock[] blocks;
		[Tooltip("The player object that aims and shoots")]
		public Transform Crosshair;
		[Tooltip("How fast the player object moves. This is only for keyboard and gamepad controls")]
		public float CrosshairSpeed = 15f;
		internal bool usingMouse;
		internal Vector3 aimPosition;
		[Tooltip("How much the bubble size ( scale ) increases after each level")]
		public float bubbleSizeIncrease = 0.1f;
		/// <summary>
		/// Multiplier for each new bubble's prefab scale; starts at the prefab's x scale and grows
		/// by bubbleSizeIncrease per level.
		/// </summary>
		internal float bubbleSize;
		[Tooltip("How long to wait before starting the game. Ready?GO! time")]
		public float startDelay = 1f;
		[Tooltip("The effect displayed before starting the game")]
		public Transform readyGoEffect;
		[Tooltip("The shoot button, click it or tap it to shoot at the bubbles")]
		public string shootButton = "Fire1";
		[Tooltip("The bullet/shot that appears when you shoot")]
		public Transform shotObject;
		[Tooltip("The score of the player")]
		public int score;
		internal float scoreMultiplier = 1f;
		[Tooltip("The score text object which displays the current score of the player")]
		public Transform scoreText;
		internal float highScore;
		public Transform gameCanvas;
		public Transform progressCanvas;
		public Transform pauseCanvas;
		public Transform gameOverCanvas;
		internal bool isGameOver;
		static public string sceneName = "PTB_Stage";
		public AudioClip soundLevelUp;
		public AudioClip soundGameOver;
		public string mainMenuLevelName = "PTB_StartMenu";
		public string soundSourceTag = "GameController";
		internal GameObject soundSource;
		public string confirmButton = "Submit";
		public string pauseButton = "Cancel";
		internal bool isPaused;
		internal int index;

		void Awake()
		{
			if (pauseCanvas)
			{
				pauseCanvas.gameObject.SetActive(true);
			}
			// First check after 3 seconds, then every second, so an empty stage levels up even
			// without a bubble message.
			InvokeRepeating("CheckBubbles", 3f, 1f);
		}

		void Start()
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				if (Crosshair)
				{
					Crosshair.gameObject.SetActive(false);
				}
				// Clearing the field makes every later Crosshair check skip on phones and tablets.
				Crosshair = null;
			}
			Physics2D.gravity = new Vector2(0, gravity);
			UpdateScore();
			if (gameOverCanvas)
			{
				gameOverCanvas.gameObject.SetActive(false);
			}
			if (pauseCanvas)
			{
				pauseCanvas.gameObject.SetActive(false);
			}
			// Reads the same key, sceneName plus "HighScore", that GameOver writes.
			highScore = PlayerPrefs.GetFloat(sceneName + "HighScore", 0);
			if (GameObject.FindGameObjectWithTag(soundSourceTag))
			{
				soundSource = GameObject.FindGameObjectWithTag(soundSourceTag);
			}
			blocks = FindObjectsOfType<PTBBlock>();
			if (bubble)
			{
				bubbleSize = bubble.transform.localScale.x;
			}
			Invoke("UpdateLevel", startDelay);
			if (readyGoEffect)
			{
				Instantiate(readyGoEffect);
			}
		}

		void Update()
		{
			// While the delay is positive it only counts down; no aiming, shooting or pausing
			// happens.
			if (startDelay > 0)
			{
				startDelay -= Time.deltaTime;
			}
			else
			{
				if (isGameOver)
				{
					if (Input.GetButtonDown(confirmButton))
					{
						Restart();
					}
					if (Input.GetButtonDown(pauseButton))
					{
						MainMenu();
					}
				}
				else
				{
					if (!isPaused)
					{
						// Any mouse movement, left click or touch switches aiming to the pointer;
						// axis input below switches it back.
						if (Input.GetAxisRaw("Mouse X") != 0 || Input.GetAxisRaw("Mouse Y") != 0 || Input.GetMouseButtonDown(0) || Input.touchCount > 0)
						{
							usingMouse = true;
						}
						if (usingMouse)
						{
							aimPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
							aimPosition.z = 0;
						}
						if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
						{
							usingMouse = false;
						}
						// Axis input nudges the aim: full right at speed 15 and 0.02 s per frame
						// moves it 0.3 units.
						aimPosition += new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), aimPosition.z) * CrosshairSpeed * Time.deltaTime;
						// Clamps the aim to the camera's visible rectangle, converting the screen
						// corners to world space each frame.
						if (aimPosition.x < Camera.main.ScreenToWorldPoint(Vector3.zero).x)
						{
							aimPosition = new Vector3(Camera.main.ScreenToWorldPoint(Vector3.zero).x, aimPosition.y, aimPosition.z);
						}
						if (aimPosition.x > Camera.main.ScreenToWorldPoint(Vector3.right * Screen.width).x)
						{
							aimPosition = new Vector3(Camera.main.ScreenToWorldPoint(Vector3.right * Screen.width).x, aimPosition.y, aimPosition.z);
						}
						if (aimPosition.y < Camera.main.ScreenToWorldPoint(Vector3.zero).y)
						{
							aimPosition = new Vector3(aimPosition.x, Camera.main.ScreenToWorldPoint(Vector3.zero).y, aimPosition.z);
						}
						if (aimPosition.y > Camera.main.ScreenToWorldPoint(Vector3.up * Screen.height).y)
						{
							aimPosition = new Vector3(aimPosition.x, Camera.main.ScreenToWorldPoint(Vector3.up * Screen.height).y, aimPosition.z);
						}
						if (Crosshair)
						{
							Crosshair.position = aimPosition;
						}
						// Clicks or taps on UI elements don't also fire a shot.
						if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
						{

							if (Input.GetButtonDown(shootButton) || Input.touchCount > 0)
							{
								Shoot();
							}

						}
					}
					// Read even while paused, so the same button toggles pause on and off.
					if (Input.GetButtonDown(pauseButton))
					{
						if (isPaused)
						{
							Unpause();
						}
						else
						{
							Pause(true);
						}
					}
				}
			}
		}

		public void CheckBubbles()
		{
			// isGameOver keeps a lost game from rolling into a new level.
			if (!isGameOver && FindObjectsOfType(typeof(PTBBubble)).Length == 0)
			{
				LevelUp();
			}
		}

		void ChangeScore(int changeValue)
		{
			score += changeValue;
			UpdateScore();
		}

		void UpdateScore()
		{
			if (scoreText)
			{
				scoreText.GetComponent<Text>().text = score.ToString();
			}
			if (scoreText.GetComponent<Animator>())
			{
				scoreText.GetComponent<Animator>().SetTrigger("ChangeScore");
			}
		}

		void SetScoreMultiplier(int setValue)
		{
			scoreMultiplier = setValue;
		}

		void LevelUp()
		{
			// With a prefab scale of 1 and the default increase, levels spawn bubbles of scale 1,
			// 1.1, 1.2 and so on.
			bubbleSize += bubbleSizeIncrease;
			UpdateLevel();
			LevelUpEffect();
		}

		void UpdateLevel()
		{
			if (bubble)
			{
				PTBBubble newBubble = Instantiate(bubble, spawnArea.position, Quaternion.identity);
				newBubble.transform.localScale *= bubbleSize;
				// Random sideways speed within plus or minus the bubble's bounceRight, no vertical
				// speed.
				newBubble.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-newBubble.bounceRight, newBubble.bounceRight), 0);
			}
			foreach (PTBBlock block in blocks)
			{
				block.gameObject.SetActive(true);
			}
		}

		void LevelUpEffect()
		{
			if (soundSource && soundLevelUp)
			{
				soundSource.GetComponent<AudioSource>().pitch = 1;
				soundSource.GetComponent<AudioSource>().PlayOneShot(soundLevelUp);
			}
		}

		public void Shoot()
		{
			// With touches, one shot spawns per touch that began this frame at its world position;
			// otherwise one shot goes to the mouse or keyboard aim. Zero deltaTime means paused,
			// so nothing fires.
			if (startDelay <= 0 && shotObject && Time.deltaTime > 0)
			{
				if ((Input.touchCount > 0))
				{
					index = 0;
					while (index < Input.touchCount)
					{
						if (Input.GetTouch(index).phase == TouchPhase.Began)
						{
							Transform shotClone = Instantiate(shotObject);
							aimPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(index).position);

							aimPosition.z = 0;

							shotClone.transform.position = aimPosition;
						}
						index++;
					}
				}
				else
				{
					Transform shotClone = Instantiate(shotObject);
					if (usingMouse)
					{
						aimPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					}
					aimPosition.z = 0;
					shotClone.transform.position = aimPosition;
				}
				if (Crosshair && Crosshair.GetComponent<Animator>())
				{
					Crosshair.GetComponent<Animator>().SetTrigger("Shoot");
				}
			}
		}

		/// <summary>
		/// timeScale 0 stops physics, Invoke timers and deltaTime; showMenu false pauses without
		/// swapping canvases.
		/// </summary>
		public void Pause(bool showMenu)
		{
			if (startDelay <= 0)
			{
				isPaused = true;
				Time.timeScale = 0;
				if (showMenu)
				{
					if (pauseCanvas)
					{
						pauseCanvas.gameObject.SetActive(true);
					}
					if (gameCanvas)
					{
						gameCanvas.gameObject.SetActive(false);
					}
				}
			}
		}

		public void Unpause()
		{
			isPaused = false;
			Time.timeScale = 1;
			if (pauseCanvas)
			{
				pauseCanvas.gameObject.SetActive(false);
			}
			if (gameCanvas)
			{
				gameCanvas.gameObject.SetActive(true);
			}
		}

		public void UnRanking()
		{
			Settlement.gameObject.SetActive(true);
			Settlement.SetEndDate(score, "泡泡射击", true, UGUI_Settlement.GameType.PassLevel, -1);
		}

		/// <summary>
		/// isGameOver is set before the wait, so Update's input and CheckBubbles switch over at
		/// once; the wait runs in scaled time.
		/// </summary>
		IEnumerator GameOver(float delay)
		{
			isGameOver = true;
			yield return new WaitForSeconds(delay);
			if (pauseCanvas)
			{
				pauseCanvas.gameObject.SetActive(false);
			}
			if (gameCanvas)
			{
				gameCanvas.gameObject.SetActive(false);
			}
			if (gameOverCanvas)
			{
				gameOverCanvas.gameObject.SetActive(true);
				gameOverCanvas.Find("Base/TextScore").GetComponent<Text>().text = "分数： " + score.ToString();
				// Only a better score is written back, under the key Start reads.
				if (score > highScore)
				{
					highScore = score;
					PlayerPrefs.SetFloat(sceneName + "HighScore", score);
				}
				gameOverCanvas.Find("Base/TextHighScore").GetComponent<Text>().text = "最佳分数：" + highScore.ToString();
				if (soundSource && soundGameOver)
				{
					soundSource.GetComponent<AudioSource>().pitch = 1;
					soundSource.GetComponent<AudioSource>().PlayOneShot(soundGameOver);
				}
			}
		}

		void Restart()
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}

		void MainMenu()
		{
			SceneManager.LoadScene(mainMenuLevelName);
		}

		void OnDrawGizmos()
		{
			if (spawnArea)
			{
				Gizmos.color = Color.blue;
				// Spans half the spawn area's x on each side of zero, e.g. x = 4 draws from -2 to
				// 2.
				Gizmos.DrawLine(new Vector3(spawnArea.position.x * -0.5f, spawnArea.position.y, 0), new Vector3(spawnArea.position.x * 0.5f, spawnArea.position.y, 0));
			}
			if (fallArea)
			{
				Gizmos.color = Color.red;
				Gizmos.DrawLine(new Vector3(-10f, fallArea.position.y, 0), new Vector3(10f, fallArea.position.y, 0));
			}
		}

	}
}
