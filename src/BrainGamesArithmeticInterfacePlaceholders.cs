/*
 * Each MonoBehaviour below sets up one round of an arithmetic mini-game on the shared
 * BrainGamesGameManager state. StartWork builds a level object from levelNumberForInterPlaceholder
 * and hands it to a task creator. It then writes the task onto one of the manager's screens, puts
 * the correct result plus three incorrect answers into gameManager.answers, shuffles them with
 * MixingIntArray and writes them onto the four buttons. Every Start clears needStartLevel, and
 * every StartWork raises currentLevelNumber only outside training. The flashing-numbers and
 * moving-numbers variants keep animating in Update after StartWork returns, and the two level
 * classes at the end are plain per-level parameter tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#region Вариант_простой_(арифметические_действия)_1
/// <summary>
/// Shows the task creator's operands one at a time on the simple screen, each for displayTimeSec
/// with a 0.7 s blank gap between them, and only after the last one enables answering and fills the
/// answer buttons.
/// </summary>
public class BrainGamesFlashingNumbersInterfacePlaceholder : MonoBehaviour
{
	public BrainGamesGameManager gameManager;
	private int curentValue;
	/// <summary>
	/// Index into operands of the number being shown or about to be shown; it goes back to 0 when a
	/// sequence ends or is stopped.
	/// </summary>
	private int i_curentValue;
	public GameObject taskText;
	private float timeLimit;
	private float timer = 0;
	private float timeLimitInterval = 0.7f;
	/// <summary>
	/// doTimer gates the whole animation in Update, while notShowNumber picks the phase: false
	/// while a number is visible (counting to timeLimit), true during the blank gap (counting to
	/// timeLimitInterval).
	/// </summary>
	private bool doTimer = false;
	private bool notShowNumber = false;

	private BrainGamesFlashingNumbersLevels currentLevel_FlashingNumbers;
	private BrainGamesFlashingNumbersTaskCreator flashingNumbers_TaskCreator;

	void Start()
	{
		gameManager.needStartLevel = false;
	}

	void Update()
	{
		if (doTimer == true)
		{
			// While the sequence plays, answers are refused and the time bar is paused again every
			// frame, so the player's countdown only begins when ValueOnDisplayUpdate calls
			// StartScrollBar after the last number.
			gameManager.acceptAnswer = false;
			gameManager.timeBar.GetComponent<BrainGamesTimeBar>().PauseBar();
			if (notShowNumber == false)
			{
				timer += Time.deltaTime;

				// With three operands and displayTimeSec of 1, the screen shows operand 0 for 1 s,
				// a blank for 0.7 s, operand 1 for 1 s, a blank for 0.7 s and operand 2 for 1 s,
				// then the answers appear: 4.4 s in total.
				if (timer >= timeLimit)
				{
					ValueOnDisplayUpdate();
					// Setting the timer to 0 rather than subtracting the limit drops the frame's
					// overshoot, so each phase lasts at least its limit, rounded up to whole
					// frames.
					timer = 0;
				}
			}
			else
			{
				timer += Time.deltaTime;

				if (timer >= timeLimitInterval)
				{
					ShowNextValue();
					timer = 0;
				}

			}
		}
	}

	public void StartWork()
	{
		// The level's displayTimeSec becomes the per-number display time, and stepTimer is handed
		// to the time bar for the answer phase.
		currentLevel_FlashingNumbers = new BrainGamesFlashingNumbersLevels(gameManager.levelNumberForInterPlaceholder);
		gameManager.numberOfCorrectAnswers = 1;
		timeLimit = currentLevel_FlashingNumbers.displayTimeSec;
		gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.FlashingNumbers_Assignment;
		gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];
		gameManager.totalLevelsInSelectedGame = currentLevel_FlashingNumbers.totalLevelsInGame;
		gameManager.totalStagesInSelectedGame = currentLevel_FlashingNumbers.totalStagesInGame;
		gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(currentLevel_FlashingNumbers.stepTimer);
		if (gameManager.isTraining == false)
		{
			gameManager.currentLevelNumber++;
		}
		// Writes the progress label as current over total, for example "3/10".
		gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber + "/" + gameManager.totalLevelsInSelectedGame;
		flashingNumbers_TaskCreator = new BrainGamesFlashingNumbersTaskCreator(currentLevel_FlashingNumbers);
		gameManager.SetButtonsText("", "", "", "");

		// Operand 0 is put on screen here, so Update's first phase only counts its display time,
		// and because the index is still 0 the next number shown is operand 1.
		gameManager.screen_SimpleScreen.GetComponentInChildren<Text>().text = flashingNumbers_TaskCreator.operands[0].ToString();
		doTimer = true;
	}
	/// <summary>
	/// StopWork halts the flashing. notShowNumber is left true, so if the timer were resumed it
	/// would start with a blank gap, not a number; the next sequence starts from operand 0 again.
	/// </summary>
	public void StopWork()
	{
		notShowNumber = true;
		timer = 0;
		i_curentValue = 0;
		doTimer = false;
	}

	/// <summary>
	/// Runs at the end of each display phase and increments before testing, so the test asks
	/// whether another operand follows the one just shown. With 3 operands, after operand 2 the
	/// index becomes 3, which is not below 3, so the sequence ends.
	/// </summary>
	private void ValueOnDisplayUpdate()
	{
		i_curentValue++;
		if (i_curentValue < flashingNumbers_TaskCreator.operands.Length)
		{
			notShowNumber = true;
			gameManager.screen_SimpleScreen.GetComponentInChildren<Text>().text = "";
		}
		else
		{
			// Stops Update's timing, resets the index for the next sequence and opens answering
			// with the time bar running.
			doTimer = false;
			i_curentValue = 0;
			gameManager.acceptAnswer = true;
			gameManager.timeBar.GetComponent<BrainGamesTimeBar>().StartScrollBar();
			gameManager.screen_SimpleScreen.GetComponentInChildren<Text>().text = "";
			gameManager.correctAnswerForTask = flashingNumbers_TaskCreator.correctResult;
			// The correct answer goes first and is then shuffled with the three incorrect ones, so
			// a button's position does not reveal it; incorrectAnswers must hold at least three
			// entries.
			gameManager.answers = new int[] {gameManager.correctAnswerForTask,
								            flashingNumbers_TaskCreator.incorrectAnswers[0],
								            flashingNumbers_TaskCreator.incorrectAnswers[1],
								            flashingNumbers_TaskCreator.incorrectAnswers[2]
                                           };
            gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
            gameManager.SetButtonsText(gameManager.answers[0].ToString(),
									    gameManager.answers[1].ToString(),
									    gameManager.answers[2].ToString(),
									    gameManager.answers[3].ToString()
                                        );
        }
    }
	/// <summary>
	/// Ends a blank gap by reading the operand at the index that ValueOnDisplayUpdate already
	/// advanced, and switches Update back to the display phase.
	/// </summary>
	private void ShowNextValue()
	{
		notShowNumber = false;
		curentValue = flashingNumbers_TaskCreator.operands[i_curentValue];
		gameManager.screen_SimpleScreen.GetComponentInChildren<Text>().text = curentValue.ToString();
	}

}
#endregion

#region Вариант_простой_(арифметические_действия)_2
/// <summary>
/// Fills cells of the 6x6 matrix screen with several copies of one primary number mixed with
/// different secondary numbers, and offers four answers for the task creator's correctResult.
/// </summary>
public class BrainGamesGroupCountingInterfacePlaceholder : MonoBehaviour
{
	public BrainGamesGameManager gameManager;
	void Start()
	{
		gameManager.needStartLevel = false;
	}
	public void StartWork()
	{
		BrainGamesGroupCountingLevels currentLevel_GroupCounting = new BrainGamesGroupCountingLevels(gameManager.levelNumberForInterPlaceholder);
		gameManager.numberOfCorrectAnswers = 1;
		gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.GroupCounting_Assignment;
		gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(currentLevel_GroupCounting.stepTimer);
		if (gameManager.isTraining == false)
		{
			gameManager.currentLevelNumber++;
		}
		gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber + "/" + gameManager.totalLevelsInSelectedGame;

		BrainGamesGroupCountingTaskCreator groupCounting_TaskCreator;

		List<int> allValues = new List<int>();
		gameManager.totalLevelsInSelectedGame = currentLevel_GroupCounting.totalLevelsInGame;
		gameManager.totalStagesInSelectedGame = currentLevel_GroupCounting.totalStagesInGame;
		gameManager.correctAnswerForTask = 0;
		gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];



		groupCounting_TaskCreator = new BrainGamesGroupCountingTaskCreator(currentLevel_GroupCounting);
		gameManager.correctAnswerForTask = groupCounting_TaskCreator.correctResult;
		// Переменная allValues содержит в себе примари операнды и секонданри операнды. Затем переводится в массив
		for (int i = 0; i < groupCounting_TaskCreator.numberOfPrimaryOperands; i++)
		{
			allValues.Add(groupCounting_TaskCreator.primaryOperand);
		}
		// Reads the first numberDifferentOperandsOnScreen entries, so secondaryOperands must have
		// at least that many.
		for (int i = 0; i < currentLevel_GroupCounting.numberDifferentOperandsOnScreen; i++)
		{
			allValues.Add(groupCounting_TaskCreator.secondaryOperands[i]);
		}
		// With three copies of 7 and secondary operands 4 and 9, this array is [7, 7, 7, 4, 9]
		// before shuffling.
		int[] mixValuesInTask = allValues.ToArray();
		// перемешиваем все в таске
		mixValuesInTask = gameManager.secondaryFunctions.MixingIntArray(mixValuesInTask);
		// создаем позиции для наших значений
		int[] positionValues = gameManager.secondaryFunctions.CreateRandomNumbersRange((groupCounting_TaskCreator.numberOfPrimaryOperands + currentLevel_GroupCounting.numberDifferentOperandsOnScreen), 1, 35, true);
		// The position count equals the number of values, so positionValues[j] and
		// mixValuesInTask[j] pair up one to one; i_position is the index of the matrix child being
		// visited.
		int i_position = 0;
		// Children are walked in hierarchy order. Every cell is cleared first and then gets
		// mixValuesInTask[j] when its index equals positionValues[j], so unlisted cells stay
		// blank, and if an index were listed twice the value with the later j would be kept.
		foreach (Transform child in gameManager.screen_Matrix6x6.transform)
		{
			child.GetComponent<Text>().text = "";
			for (int j = 0; j <= positionValues.Length - 1; j++)
			{
				if (i_position == positionValues[j])
				{
					child.GetComponent<Text>().text = mixValuesInTask[j].ToString();
				}
			}
			i_position++;
		}
		gameManager.answers = new int[] {groupCounting_TaskCreator.correctResult,
								    groupCounting_TaskCreator.incorrectAnswers[0],
								    groupCounting_TaskCreator.incorrectAnswers[1],
								    groupCounting_TaskCreator.incorrectAnswers[2]
								};
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        gameManager.SetButtonsText(gameManager.answers[0].ToString(),
								    gameManager.answers[1].ToString(),
								    gameManager.answers[2].ToString(),
								    gameManager.answers[3].ToString()
                                   );
    }

	public void StopWork()
	{

	}
}
#endregion

#region Вариант_простой_(арифметические_действия)_3
/// <summary>
/// Puts four numbers on the arms of the cross screen and the operator for the task in its centre,
/// then offers four answers with the task creator's correctResult among them.
/// </summary>
public class BrainGamesMinAndMaxInterfacePlaceholder : MonoBehaviour
{
	public BrainGamesGameManager gameManager;
	void Start()
	{
		gameManager.needStartLevel = false;
	}
	public void StartWork()
	{
		BrainGamesMinAndMaxLevels currentLevel_MinAndMax = new BrainGamesMinAndMaxLevels(gameManager.levelNumberForInterPlaceholder);
		gameManager.numberOfCorrectAnswers = 1;
		gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.MinAndMax_Assignment;
		gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(currentLevel_MinAndMax.stepTimer);
		if (gameManager.isTraining == false)
		{
			gameManager.currentLevelNumber++;
		}
		gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber + "/" + gameManager.totalLevelsInSelectedGame;
		gameManager.totalLevelsInSelectedGame = currentLevel_MinAndMax.totalLevelsInGame;
		gameManager.totalStagesInSelectedGame = currentLevel_MinAndMax.totalStagesInGame;
		gameManager.correctAnswerForTask = 0;
		gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];

		BrainGamesMinAndMaxTaskCreator minAndMax_TaskCreator = new BrainGamesMinAndMaxTaskCreator(currentLevel_MinAndMax);
		gameManager.correctAnswerForTask = minAndMax_TaskCreator.correctResult;
		// Создаем кнопки выбора
		gameManager.answers = new int[] {minAndMax_TaskCreator.correctResult,
								    minAndMax_TaskCreator.incorrectAnswers[0],
								    minAndMax_TaskCreator.incorrectAnswers[1],
								    minAndMax_TaskCreator.incorrectAnswers[2]
								};
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        // Создаем таск
        Transform txt_up;            
		Transform txt_left;          
		Transform txt_right;        
		Transform txt_down;         
		Transform txt_center;

		// Transform.Find returns null when no child has that exact name, so the cross screen needs
		// children named exactly like these for the GetComponent calls below to work.
		txt_up = gameManager.screen_Cross.transform.Find("UP_TXT");
		txt_left = gameManager.screen_Cross.transform.Find("LEFT_TXT");
		txt_right = gameManager.screen_Cross.transform.Find("RIGHT_TXT");
		txt_down = gameManager.screen_Cross.transform.Find("DOWN_TXT");
		txt_center = gameManager.screen_Cross.transform.Find("CENTRE_TXT");

		// numbers[0] to numbers[3] go to the up, left, right and down cells in that order, so the
		// task creator must supply at least four numbers.
		txt_up.GetComponent<Text>().text = minAndMax_TaskCreator.numbers[0].ToString();
		txt_left.GetComponent<Text>().text = minAndMax_TaskCreator.numbers[1].ToString();
		txt_right.GetComponent<Text>().text = minAndMax_TaskCreator.numbers[2].ToString();
		txt_down.GetComponent<Text>().text = minAndMax_TaskCreator.numbers[3].ToString();
		txt_center.GetComponent<Text>().text = gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(minAndMax_TaskCreator.currentOperatorCode);
		gameManager.SetButtonsText(gameManager.answers[0].ToString(),
								    gameManager.answers[1].ToString(),
								    gameManager.answers[2].ToString(),
								    gameManager.answers[3].ToString()
                                    );
    }

	public void StopWork()
	{

	}
}
#endregion

#region Вариант_простой_(арифметические_действия)_4
/// <summary>
/// Shows a two-operand task as three separate text clones (first operand, operator, second operand)
/// that drift around the moving-number panel and bounce off its edges, while the answers are on the
/// buttons.
/// </summary>
public class BrainGamesMovingNumbersInterfacePlaceholder : MonoBehaviour
{
	public BrainGamesGameManager gameManager;
	public RectTransform mainScreen;
	public Transform txt;
	Transform[] txtObjects;
	/// <summary>
	/// Number of clones made from the template; indexes 0, 1 and 2 hold the first operand, the
	/// operator and the second operand.
	/// </summary>
	private int allTxtObjects = 3;
	bool playAnimation = true;
	float screenSizeWidth, screenSizeHeight;
	float txtObjWidth, txtObjHight;
	float screenStartPoint_X_Absolute, screenEndPoint_X_Absolute, screenStartPoint_Y_Absolute, screenEndPoint_Y_Absolute;
	float correctScreenWidth, correctScreenHeight;
	/// <summary>
	/// Per-clone step in local units; each component is -1, 0 or 1 times speed, and its sign flips
	/// when the clone reaches an edge.
	/// </summary>
	float[] directionMulX;
	float[] directionMulY;
	float randomMulX, randomMulY;
	/// <summary>
	/// Movement is applied once per frame and not scaled by Time.deltaTime, so the visible speed
	/// follows the frame rate.
	/// </summary>
	float speed = 1;
	void Start()
	{
		gameManager.needStartLevel = false;
	}
	/// <summary>
	/// Recomputes the bounds every frame from the panel's current rect, so a resized panel is
	/// followed. The allowed area is the panel centred on rect.center and shrunk by one text
	/// object's size: an 800x600 panel centred at (0,0) with a 60x40 text gives x from -370 to 370
	/// and y from -280 to 280.
	/// </summary>
	void Update()
	{
		screenSizeWidth = mainScreen.rect.width;
		screenSizeHeight = mainScreen.rect.height;

		correctScreenWidth = screenSizeWidth - txtObjWidth;
		correctScreenHeight = screenSizeHeight - txtObjHight;

		screenStartPoint_X_Absolute = mainScreen.rect.center.x - correctScreenWidth / 2;
		screenEndPoint_X_Absolute = mainScreen.rect.center.x + correctScreenWidth / 2;
		screenStartPoint_Y_Absolute = mainScreen.rect.center.y - correctScreenHeight / 2;
		screenEndPoint_Y_Absolute = mainScreen.rect.center.y + correctScreenHeight / 2;
		MoveTxtObj(txtObjects);
	}
	public void StartWork()
	{
		gameManager.numberOfCorrectAnswers = 1;
		gameManager.needStartLevel = false;
		mainScreen = gameManager.screen_MovingNumber.GetComponent<RectTransform>();
		// Hides the panel's plain Text child so that only the moving clones are seen.
		gameManager.screen_MovingNumber.transform.Find("Text").gameObject.SetActive(false);
		txt = gameManager.screen_MovingNumber.transform.Find("TextOneSymbol").transform;              //Текст для передвижения
		// The template is made active before cloning so the clones, which copy its active state,
		// are visible; CreateRandomPosition deactivates the template itself afterwards.
		txt.transform.gameObject.SetActive(true);
		txtObjects = new Transform[allTxtObjects];
		directionMulX = new float[txtObjects.Length];
		directionMulY = new float[txtObjects.Length];
		for (int i = 0; i < txtObjects.Length; i++)
		{
			randomMulX = UnityEngine.Random.value;
			randomMulY = UnityEngine.Random.value;
			// Random.value is split into thirds: below 0.33 gives -1, between 0.33 and 0.66 gives
			// 0, and between 0.66 and 1 gives 1. A value exactly at 0.33, 0.66 or 1 matches no
			// test and keeps the new array's default of 0.
			if (randomMulX < 0.33)
			{
				directionMulX[i] = -1;
			}
			if (randomMulX > 0.33 && randomMulX < 0.66)
			{
				directionMulX[i] = 0;
			}
			if (randomMulX > 0.66 && randomMulX < 1)
			{
				directionMulX[i] = 1;
			}

			if (randomMulY < 0.33)
			{
				directionMulY[i] = -1;
			}
			if (randomMulY > 0.33 && randomMulY < 0.66)
			{
				directionMulY[i] = 0;
			}
			if (randomMulY > 0.66 && randomMulY < 1)
			{
				directionMulY[i] = 1;
			}
			// A pair of zeros would leave the clone standing still, so it is replaced by a fixed
			// diagonal heading of (-1, 1).
			if (directionMulX[i] == 0 && directionMulY[i] == 0)
			{
				directionMulX[i] = -1;
				directionMulY[i] = 1;
			}
			directionMulX[i] *= speed;
			directionMulY[i] *= speed;
		}
		for (int i = 0; i < allTxtObjects; i++)
		{
			// The clones become children of the panel, so their localPosition is in the same space
			// as the bounds computed from mainScreen.rect.
			txtObjects[i] = Instantiate(txt, mainScreen);
		}


		screenSizeWidth = mainScreen.rect.width;                                                       //Размер панели для отображения
		screenSizeHeight = mainScreen.rect.height;
		txtObjWidth = txt.GetComponent<RectTransform>().rect.width;                                   //Размер текстового объекта
		txtObjHight = txt.GetComponent<RectTransform>().rect.height;

		correctScreenWidth = screenSizeWidth - txtObjWidth;
		correctScreenHeight = screenSizeHeight - txtObjHight;

		screenStartPoint_X_Absolute = mainScreen.rect.center.x - correctScreenWidth / 2;
		screenEndPoint_X_Absolute = mainScreen.rect.center.x + correctScreenWidth / 2;
		screenStartPoint_Y_Absolute = mainScreen.rect.center.y - correctScreenHeight / 2;
		screenEndPoint_Y_Absolute = mainScreen.rect.center.y + correctScreenHeight / 2;

		CreateRandomPosition(txtObjects);


		playAnimation = true;
		BrainGamesMovingNumbersLevels currentLevel_MovingNumbers = new BrainGamesMovingNumbersLevels(gameManager.levelNumberForInterPlaceholder);
		gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.MovingNumbers_Assignment;
		gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];
		gameManager.totalLevelsInSelectedGame = currentLevel_MovingNumbers.totalLevelsInGame;
		gameManager.totalStagesInSelectedGame = currentLevel_MovingNumbers.totalStagesInGame;
		gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(currentLevel_MovingNumbers.stepTimer);
		if (gameManager.isTraining == false)
		{
			gameManager.currentLevelNumber++;
		}
		gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber + "/" + gameManager.totalLevelsInSelectedGame;

		BrainGamesMovingNumbersTaskCreator movingNumbers_TaskCreator;

		gameManager.currentOperator = "";
		movingNumbers_TaskCreator = new BrainGamesMovingNumbersTaskCreator(currentLevel_MovingNumbers);
		gameManager.currentOperator = gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(movingNumbers_TaskCreator.currentOperatorCode);

		// Texts are assigned after placement, and overlap checks use the rect sizes of the
		// template and clones, not the length of the text.
		txtObjects[0].GetComponent<Text>().text = movingNumbers_TaskCreator.firstOperand.ToString();                   //Создаём три текстовых объекта
		txtObjects[1].GetComponent<Text>().text = gameManager.currentOperator;
		txtObjects[2].GetComponent<Text>().text = movingNumbers_TaskCreator.secondOperand.ToString();
		gameManager.correctAnswerForTask = movingNumbers_TaskCreator.correctResult;
		gameManager.answers = new int[] {gameManager.correctAnswerForTask,
								    movingNumbers_TaskCreator.incorrectAnswers[0],
								    movingNumbers_TaskCreator.incorrectAnswers[1],
								    movingNumbers_TaskCreator.incorrectAnswers[2]
								};
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        gameManager.SetButtonsText(gameManager.answers[0].ToString(),
								    gameManager.answers[1].ToString(),
								    gameManager.answers[2].ToString(),
								    gameManager.answers[3].ToString()
                                   );
    }
	public void StopWork()
	{

	}
	/// <summary>
	/// Destroys the clones made by the last StartWork; the array itself still references the
	/// destroyed objects afterwards.
	/// </summary>
	public void DeleteTxtObjects()
	{
		if (txtObjects != null && txtObjects.Length != 0)
			for (int i = 0; i < txtObjects.Length; i++)
			{
				Destroy(txtObjects[i].gameObject);
			}
	}
	/// <summary>
	/// Gives each clone a random local position within half the reduced width and height of the
	/// panel's origin, retrying while it overlaps another clone.
	/// </summary>
	void CreateRandomPosition(Transform[] txtObjects)
	{
		screenSizeWidth = mainScreen.rect.width;                                                       //Размер панели для отображения
		screenSizeHeight = mainScreen.rect.height;
		txtObjWidth = txt.GetComponent<RectTransform>().rect.width;                                   //Размер текстового объекта
		txtObjHight = txt.GetComponent<RectTransform>().rect.height;

		correctScreenWidth = screenSizeWidth - txtObjWidth;
		correctScreenHeight = screenSizeHeight - txtObjHight;

		for (int i = 0; i < txtObjects.Length; i++)
		{
			int iteration = 0;
			do
			{
				// Z is fixed at 1 here and in MoveTxtObj, so only x and y change.
				txtObjects[i].localPosition = new Vector3(UnityEngine.Random.Range(-(correctScreenWidth / 2), correctScreenWidth / 2), UnityEngine.Random.Range(-(correctScreenHeight / 2), correctScreenHeight / 2), 1);                //Задаем случайные координаты для  трёх текстовых объектов
				iteration++;
			}
			while (iteration <= 100 && CheckCoordinates(txtObjects[i], txtObjects));
		}
		txt.gameObject.SetActive(false);
	}
	/// <summary>
	/// Returns true when any object in the array overlaps currentObj. The array includes currentObj
	/// itself and clones not yet placed, which are tested at their current positions.
	/// </summary>
	bool CheckCoordinates(Transform currentObj, Transform[] objects)
	{
		Transform obj;
		bool findObjectInsideOtherObject = false;
		float currentObjWidth = currentObj.GetComponent<RectTransform>().rect.width;
		float currentObjHight = currentObj.GetComponent<RectTransform>().rect.height;
		for (int i = 0; i < objects.Length; i++)
		{
			obj = objects[i];
			float directionToObj_X = 0;
			float directionToObj_Y = 0;
			// An identical x is treated as no overlap, which skips currentObj itself and any other
			// object that happens to share its exact x.
			if (currentObj.localPosition.x != obj.localPosition.x)
			{
				directionToObj_X = Mathf.Abs(currentObj.localPosition.x - obj.localPosition.x);
				directionToObj_Y = Mathf.Abs(currentObj.localPosition.y - obj.localPosition.y);
			}
			else
			{
				directionToObj_X = currentObjWidth + 1;
				directionToObj_Y = currentObjHight + 1;
			}

			// Both axes use currentObj's own size: for a 60x40 object at (0,0), another at (30,20)
			// gives distances 30 < 60 and 20 < 40, which counts as an overlap and forces a retry.
			if ((directionToObj_X < currentObjWidth) && (directionToObj_Y < currentObjHight))
			{
				findObjectInsideOtherObject = true;
				break;
			}
			else
			{
				findObjectInsideOtherObject = false;
			}
		}
		return findObjectInsideOtherObject;
	}
	/// <summary>
	/// Moves each clone one step per call while playAnimation is set, first flipping any axis whose
	/// position is at or past an edge. With the x bound at 370, a clone at x = 370 moving +1 flips
	/// to -1 and steps to 369.
	/// </summary>
	void MoveTxtObj(Transform[] objectsForAnimation)
	{
		if (playAnimation)
		{
			for (int i = 0; i < objectsForAnimation.Length; i++)				// Цикл для i ого обьекта
			{
				if (objectsForAnimation[i].localPosition.x <= screenStartPoint_X_Absolute
					|| objectsForAnimation[i].localPosition.x >= screenEndPoint_X_Absolute)
				{
					directionMulX[i] *= -1;
				}
				if (objectsForAnimation[i].localPosition.y <= screenStartPoint_Y_Absolute
					|| objectsForAnimation[i].localPosition.y >= screenEndPoint_Y_Absolute)
				{
					directionMulY[i] *= -1;
				}
				objectsForAnimation[i].localPosition = new Vector3(objectsForAnimation[i].localPosition.x + directionMulX[i], objectsForAnimation[i].localPosition.y + directionMulY[i], 1);
			}
		}
	}
}
#endregion

#region Вариант_простой_(арифметические_действия)_5
/// <summary>
/// Passes the task creator's selected numbers to the manager's 3x3 matrix screen and offers four
/// answers with correctResult among them.
/// </summary>
public class BrainGamesShiningNumbersInterfacePlaceholder : MonoBehaviour
{
	public BrainGamesGameManager gameManager;
	void Start()
	{
		gameManager.needStartLevel = false;
	}
	public void StartWork()
	{
		BrainGamesShiningNumbersLevels currentLevel_ShiningNumbers = new BrainGamesShiningNumbersLevels(gameManager.levelNumberForInterPlaceholder);
		gameManager.numberOfCorrectAnswers = 1;
		gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.ShiningNumbers_Assignment;
		gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(currentLevel_ShiningNumbers.stepTimer);
		if (gameManager.isTraining == false)
		{
			gameManager.currentLevelNumber++;
		}
		// This label takes the total directly from the level object, which is also stored in
		// totalLevelsInSelectedGame just below.
		gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber + "/" + currentLevel_ShiningNumbers.totalLevelsInGame;
		gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];
		gameManager.totalLevelsInSelectedGame = currentLevel_ShiningNumbers.totalLevelsInGame;
		gameManager.totalStagesInSelectedGame = currentLevel_ShiningNumbers.totalStagesInGame;

		BrainGamesShiningNumbersTaskCreator shiningNumbers_TaskCreator = new BrainGamesShiningNumbersTaskCreator(currentLevel_ShiningNumbers);
		gameManager.SetScreenMatrix3x3Values(shiningNumbers_TaskCreator.selectedNumbers);


		gameManager.correctAnswerForTask = shiningNumbers_TaskCreator.correctResult;
		int[] notParseArrayWithIncorrectAnswers = shiningNumbers_TaskCreator.incorrectAnswers;
		gameManager.answers = new int[] {shiningNumbers_TaskCreator.correctResult,
								    notParseArrayWithIncorrectAnswers[0],
								    notParseArrayWithIncorrectAnswers[1],
								    notParseArrayWithIncorrectAnswers[2]
								};
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        gameManager.SetButtonsText(gameManager.answers[0].ToString(),
								    gameManager.answers[1].ToString(),
								    gameManager.answers[2].ToString(),
								    gameManager.answers[3].ToString()
                                   );
    }

	public void StopWork()
	{

	}
}
#endregion

#region Вариант_простой_(арифметические_действия)_6
/// <summary>
/// Writes a three-operand expression on the simple screen, such as "3 op 4 op 2 = ?" with the two
/// operator strings between the operands, and offers four answers with correctResult among them.
/// </summary>
public class BrainGamesThreeNumbersInterfacePlaceholder : MonoBehaviour
{
	public BrainGamesGameManager gameManager;
	void Start()
	{
		gameManager.needStartLevel = false;
	}
	public void StartWork()
	{
		BrainGamesThreeNumbersLevels currentLevel_ThreeNumbers = new BrainGamesThreeNumbersLevels(gameManager.levelNumberForInterPlaceholder);
		gameManager.numberOfCorrectAnswers = 1;
		gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.ThreeNumbers_Assignment;

		gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];
		gameManager.totalLevelsInSelectedGame = currentLevel_ThreeNumbers.totalLevelsInGame;
		gameManager.totalStagesInSelectedGame = currentLevel_ThreeNumbers.totalStagesInGame;
		gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(currentLevel_ThreeNumbers.stepTimer);
		if (gameManager.isTraining == false)
		{
			gameManager.currentLevelNumber++;
		}
		gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber + "/" + gameManager.totalLevelsInSelectedGame;

		BrainGamesThreeNumbersTaskCreator threeNumbers_TaskCreator = new BrainGamesThreeNumbersTaskCreator(currentLevel_ThreeNumbers);

		// Each operator code of the task creator is turned into display text separately, one for
		// each gap between the operands.
		string operatorString_1 = gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(threeNumbers_TaskCreator.currentFirstOperatorCode);
		string operatorString_2 = gameManager.secondaryFunctions.TranslateOperatorCodeToOperatorString(threeNumbers_TaskCreator.currentSecondOperatorCode);
		gameManager.screen_SimpleScreen.GetComponentInChildren<Text>().text = threeNumbers_TaskCreator.firstOperand + " " +
													operatorString_1 + " " +
													threeNumbers_TaskCreator.secondOperand + " " +
													operatorString_2 + " " +
													threeNumbers_TaskCreator.thirdOperand + " = ?";

		gameManager.correctAnswerForTask = threeNumbers_TaskCreator.correctResult;
		gameManager.answers = new int[] {gameManager.correctAnswerForTask,
								    threeNumbers_TaskCreator.incorrectAnswers[0],
								    threeNumbers_TaskCreator.incorrectAnswers[1],
								    threeNumbers_TaskCreator.incorrectAnswers[2]
								};
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        gameManager.SetButtonsText(gameManager.answers[0].ToString(),
								    gameManager.answers[1].ToString(),
								    gameManager.answers[2].ToString(),
								    gameManager.answers[3].ToString()
                                   );
    }

	public void StopWork()
	{

	}
}
#endregion

#region Математические_операции_1
/// <summary>
/// Table of parameters per level: the largest operand value, maxOperatorCode and the time-bar step,
/// with ten levels and ten stages in every case.
/// </summary>
public class BrainGamesCalculationLevels
{
	internal int maxValueOperand;
	internal int maxOperatorCode;
	internal int totalLevelsInGame;
	internal int totalStagesInGame;
	int levelNumber;
	internal float stepTimer = 0.006f;

	public BrainGamesCalculationLevels(int levelNumberArgument) // Конструктор класса
	{
		levelNumber = levelNumberArgument;
		CreateLevel();
	}
	private void CreateLevel()
	{
		totalLevelsInGame = 10;
		totalStagesInGame = 10;
		// Levels 1 to 10 have their own cases, and any other number uses the default, which has
		// the same values as levels 1, 9 and 10. Every case sets stepTimer to 0.006, the same as
		// its initializer.
		switch (levelNumber)
		{
			case 1:
				{
					maxValueOperand = 10;
					maxOperatorCode = 2;
					stepTimer = 0.006f;
					break;
				}
			case 2:
				{
					maxValueOperand = 20;
					maxOperatorCode = 2;
					stepTimer = 0.006f;
					break;
				}
			case 3:
				{
					maxValueOperand = 50;
					maxOperatorCode = 4;
					stepTimer = 0.006f;
					break;
				}
			case 4:
				{
					maxValueOperand = 100;
					maxOperatorCode = 2;
					stepTimer = 0.006f;
					break;
				}
			case 5:
				{
					maxValueOperand = 20;
					maxOperatorCode = 4;
					stepTimer = 0.006f;
					break;
				}
			case 6:
				{
					maxValueOperand = 500;
					maxOperatorCode = 2;
					stepTimer = 0.006f;
					break;
				}
			case 7:
				{
					maxValueOperand = 1000;
					maxOperatorCode = 2;
					stepTimer = 0.006f;
					break;
				}
			case 8:
				{
					maxValueOperand = 20;
					maxOperatorCode = 2;
					stepTimer = 0.006f;
					break;
				}
			case 9:
				{
					maxValueOperand = 10;
					maxOperatorCode = 2;
					stepTimer = 0.006f;
					break;
				}
			case 10:
				{
					maxValueOperand = 10;
					maxOperatorCode = 2;
					stepTimer = 0.006f;
					break;
				}
			default:
				{
					maxValueOperand = 10;
					maxOperatorCode = 2;
					stepTimer = 0.006f;
					break;
				}
		}
	}
}
#endregion

#region Математические_операции_2
/// <summary>
/// Table of parameters per level: the largest operand value and a pair of symbols for each of four
/// buttons, with ten levels and five stages.
/// </summary>
public class BrainGamesChoose2SymbolsLevels
{
	internal int maxValueOperand;
	internal string[] leftBtValue;
	internal string[] topBtValue;
	internal string[] rightBtValue;
	internal string[] downBtValue;

	internal int totalLevelsInGame;
	internal int totalStagesInGame;
	int levelNumber;
	internal float stepTimer = 0.006f;

	public BrainGamesChoose2SymbolsLevels(int levelNumberArgument) // Конструктор класса
	{
		levelNumber = levelNumberArgument;
		CreateLevel();
	}
	private void CreateLevel()
	{
		totalLevelsInGame = 10;
		totalStagesInGame = 5;
		// Only levels 1 to 5 have cases, so any other number, 6 to 10 included, gets the default
		// with maxValueOperand 1 and the symbols of level 1. In every case the four buttons
		// together hold all four ordered pairs of the two symbol sets of that level; in level 5,
		// for example, the first symbol comes from x and / and the second from + and -.
		switch (levelNumber)
		{
			case 1:
				{
					maxValueOperand = 20;
					leftBtValue = new string[]{"+","-"};
					topBtValue = new string[] { "+", "+" };
					rightBtValue = new string[] { "-", "+" };
					downBtValue = new string[] { "-", "-" };
					stepTimer = 0.006f;
					break;
				}
			case 2:
				{
					maxValueOperand = 30;
					leftBtValue = new string[] { "x", "/" };
					topBtValue = new string[] { "x", "x" };
					rightBtValue = new string[] { "/", "x" };
					downBtValue = new string[] { "/", "/" };
					stepTimer = 0.006f;
					break;
				}
			case 3:
				{
					maxValueOperand = 50;
					leftBtValue = new string[] { "+", "-" };
					topBtValue = new string[] { "+", "+" };
					rightBtValue = new string[] { "-", "+" };
					downBtValue = new string[] { "-", "-" };
					stepTimer = 0.006f;
					break;
				}
			case 4:
				{
					maxValueOperand = 100;
					leftBtValue = new string[] { "+", "-" };
					topBtValue = new string[] { "+", "+" };
					rightBtValue = new string[] { "-", "+" };
					downBtValue = new string[] { "-", "-" };
					stepTimer = 0.006f;
					break;
				}
			case 5:
				{
					maxValueOperand = 30;
					leftBtValue = new string[] { "x", "-" };
					topBtValue = new string[] { "x", "+" };
					rightBtValue = new string[] { "/", "+" };
					downBtValue = new string[] { "/", "-" };
					stepTimer = 0.006f;
					break;
				}
			default:
				{
					maxValueOperand = 1;
					leftBtValue = new string[] { "+", "-" };
					topBtValue = new string[] { "+", "+" };
					rightBtValue = new string[] { "-", "+" };
					downBtValue = new string[] { "-", "-" };
					stepTimer = 0.006f;
					break;
				}
		}
	}
}
#endregion
