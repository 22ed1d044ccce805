/*
 * A Unity component that shrinks a Scrollbar's size from 1 toward 0 while startTimer is set. Each
 * time the size passes a threshold, it switches one of five star images off and lowers the game
 * manager's currentScoreLevel. Start/Stop and Pause/PauseOff share startTimer, and Pause/PauseOff
 * also use the saved size in currentValueBar. SetStep changes the drain speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrainGamesTimeBar : MonoBehaviour
{
	/// <summary>
	/// This is the size lost per second. At 0.006, a full bar empties in about 167 seconds.
	/// </summary>
	private float step = 0.006f;

	private int currentStarInBar = 5;

	private float currentValueBar = 0;

	private bool startTimer;

	private bool starRemoved;

	[SerializeField] private GameObject starBar;

	[SerializeField] private Sprite starImageOn;

	[SerializeField] private Sprite starImageOff;

	[SerializeField] private BrainGamesGameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		ResetScrollBar();
	}

	// Update is called once per frame
	void Update () 
	{
		if (GetComponent<Scrollbar>().size > 0)
		{
			if (startTimer)
			{
				GetComponent<Scrollbar>().size -= Time.deltaTime*step;

			    // The bands 0.8, 0.64, 0.48 and 0.32 each fire only while currentStarInBar
			    // matches, so each band removes one star once. The last star goes below 0.01.
			    if (GetComponent<Scrollbar>().size < 0.8f && GetComponent<Scrollbar>().size > 0.64f &&
                    currentStarInBar == 5)
			    {
                    // The flag is cleared here so that TakeOfStar acts. It is set again after one
                    // star is removed.
                    starRemoved = false;
			        TakeOfStar();
			    }
			    if (GetComponent<Scrollbar>().size < 0.64f && GetComponent<Scrollbar>().size > 0.48f &&
			        currentStarInBar == 4)
			    {
			        starRemoved = false;
			        TakeOfStar();
			    }
			    if (GetComponent<Scrollbar>().size < 0.48f && GetComponent<Scrollbar>().size > 0.32f &&
			        currentStarInBar == 3)
			    {
			        starRemoved = false;
			        TakeOfStar();
			    }
			    if (GetComponent<Scrollbar>().size < 0.32f && GetComponent<Scrollbar>().size > 0.16f &&
			        currentStarInBar == 2)
			    {
			        starRemoved = false;
			        TakeOfStar();
			    }
			    if (GetComponent<Scrollbar>().size < 0.01f && currentStarInBar == 1)
			    {
			        starRemoved = false;
			        TakeOfStar();
			    }
			}
		}
	}

	//Reset the scrollbar back to the full size
	public void ResetScrollBar()
	{
        // This restores size, speed and counters, but leaves the star sprites and startTimer
        // unchanged.
        GetComponent<Scrollbar>().size = 1;
		step = 0.006f;
		currentStarInBar = 5;
		currentValueBar = 0;
	}

	public void StartScrollBar()
	{
		// A size saved by PauseBar is restored only when it is above zero, and is then cleared.
		if (currentValueBar > 0)
		{
			GetComponent<Scrollbar>().size = currentValueBar;
			currentValueBar = 0;
		}
		startTimer = true;
	}

	public void StopScrollBar()
	{
		startTimer = false;
	}

	public void PauseBar()
	{
		startTimer = false;
		currentValueBar = GetComponent<Scrollbar>().size;
	}

	public void PauseOff()
	{
        GetComponent<Scrollbar>().size = currentValueBar;
		startTimer = true;
	}

	//remove one of the 5 stars
	private void TakeOfStar()
	{
		if (!starRemoved)
		{
			Transform[] stars = new Transform[5];
			var i = 0;

			foreach (var star in starBar.transform)
			{
				stars[i] = star as Transform;
				i++;
			}
			// The loop walks backward, so the last lit child star turns off first. starRemoved
			// stops it after one star.
			for(var x = stars.Length-1; x >= 0; x--)
			{
				if (stars[x].GetComponent<Image>().sprite == starImageOn && starRemoved == false)
				{
					stars[x].GetComponent<Image>().sprite = starImageOff;
					currentStarInBar--;
					starRemoved = true;

					//Save number of starts
					if (gameManager.playerDataManager.currentScoreLevel > 0)
					{
						gameManager.playerDataManager.currentScoreLevel--;
					}

				}
			}
		}
	}

	//Increase the shpeed of the bar
	public void SetStep(float stepValue)
	{
		step = stepValue;
	}

}
