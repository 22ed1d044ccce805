/*
 * Sets up a level in which numbers in up to four colours fill children of mainScreen and the
 * player answers about one named colour. StartWork clears every child Text, builds the task from a
 * levels object and sets the assignment text for the chosen colour. It then fills the answer
 * buttons, writes each number and its colour into randomly chosen children, and shows the screen.
 * Update keeps the screen size and the usable area current each frame. CreateRandomPosition and
 * CheckCoordinates try to place Transforms so they do not overlap, and DeleteTxtObjects destroys
 * those held in txtObjects.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class BrainGamesColorfulNumbersInterfacePlaceholder : MonoBehaviour
{
    public BrainGamesGameManager gameManager;

    public Transform txt;
    /// <summary>
    /// txtObjects holds the Transforms that DeleteTxtObjects destroys. It is set to null
    /// afterwards, so a second call does nothing.
    /// </summary>
    private Transform[] txtObjects;
    /// <summary>
    /// allTxtObjects counts the numbers shown in the current level and decides how many child
    /// indices are drawn.
    /// </summary>
    private int allTxtObjects = 0;

    public RectTransform mainScreen;
    private float screenSizeWidth;
    private float screenSizeHeight;
    private float txtObjWidth;
    private float txtObjHight;
    /// <summary>
    /// correctScreenWidth and correctScreenHeight are the screen size minus one text object's size,
    /// the span that random positions are drawn from.
    /// </summary>
    private float correctScreenWidth;
    private float correctScreenHeight;

    void Start()
    {
        gameManager.needStartLevel = false;
    }

    private void Update()
    {
        // The size is read every frame so a changed layout is picked up. txtObjWidth and
        // txtObjHight keep their last values from CreateRandomPosition and are zero before it
        // runs.
        screenSizeWidth = mainScreen.rect.width;
        screenSizeHeight = mainScreen.rect.height;

        correctScreenWidth = screenSizeWidth - txtObjWidth;
        correctScreenHeight = screenSizeHeight - txtObjHight;
    }

    public void StartWork()
    {
        // Clearing all texts first removes numbers left from the previous level, since only the
        // chosen children are rewritten below.
        resetScreen();

        gameManager.needStartLevel = false;
        // The count starts again at zero because each colour block below adds to it.
        allTxtObjects = 0;
        
        BrainGamesColorfulNumbersLevels brainGamesColorfulNumbersLevels = new BrainGamesColorfulNumbersLevels(gameManager.levelNumberForInterPlaceholder);

        //params for each levels
        gameManager.numberOfCorrectAnswers = 1;
        //set response data type
        gameManager.currentResponseDataType = gameManager.responseDataType["integer type"];
        //Set total levels in current game
        gameManager.totalLevelsInSelectedGame = brainGamesColorfulNumbersLevels.totalLevelsInGame;
        //Set total stages in current game
        gameManager.totalStagesInSelectedGame = brainGamesColorfulNumbersLevels.totalStagesInGame;
        //Set step timer for time-bar
        gameManager.timeBar.GetComponent<BrainGamesTimeBar>().SetStep(brainGamesColorfulNumbersLevels.stepTimer);

        if (!gameManager.isTraining)
        {
            gameManager.currentLevelNumber++;
        }
        //Show current level number
        gameManager.txt_currenLevelNumberInGame.GetComponent<Text>().text = gameManager.currentLevelNumber.ToString() + "/" + gameManager.totalLevelsInSelectedGame;

        BrainGamesColorfulNumbersTaskCreator taskCreator = new BrainGamesColorfulNumbersTaskCreator(brainGamesColorfulNumbersLevels);

        // An unrecognised colour name shows an error text rather than leaving the last assignment
        // in place.
        switch (taskCreator.selectedColorForCountingName)
        {
            case "red":
                gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.ColorfulNumbers_Assignment_Red;
                break;
            case "yellow":
                gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.ColorfulNumbers_Assignment_Yellow;
                break;
            case "green":
                gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.ColorfulNumbers_Assignment_Green;
                break;
            case "blue":
                gameManager.txt_Assignment.GetComponentInChildren<Text>().text = gameManager.txtResourceForGame.ColorfulNumbers_Assignment_Blue;
                break;
            default:
                gameManager.txt_Assignment.GetComponentInChildren<Text>().text = "Error: incorrect value";
                break;
        }
       
        List<int> numbersOnScreen = new List<int>();
        List<string> selectedColorNameOfNumbersOnScrnen = new List<string>();

        // Each colour array may be null, meaning that colour is absent. Its length is added to
        // allTxtObjects; for example, 3 red and 2 blue give 5.
        if (taskCreator.redNumbers != null)
        {
            for (int i = 0; i < taskCreator.redNumbers.Length; i++)
            {
                numbersOnScreen.Add(taskCreator.redNumbers[i]);
                selectedColorNameOfNumbersOnScrnen.Add("red");
            }
            allTxtObjects += taskCreator.redNumbers.Length;
        }
        if (taskCreator.yellowNumbers != null)
        {
            for(int i = 0; i < taskCreator.yellowNumbers.Length; i++)
            {
                numbersOnScreen.Add(taskCreator.yellowNumbers[i]);
                selectedColorNameOfNumbersOnScrnen.Add("yellow");
            }
            allTxtObjects += taskCreator.yellowNumbers.Length;
        }
        if (taskCreator.greenNumbers != null)
        {
            for (int i = 0; i < taskCreator.greenNumbers.Length; i++)
            {
                numbersOnScreen.Add(taskCreator.greenNumbers[i]);
                selectedColorNameOfNumbersOnScrnen.Add("green");
            }
            allTxtObjects += taskCreator.greenNumbers.Length;
        }
        if (taskCreator.blueNumbers != null)
        {            
            for (int i = 0; i < taskCreator.blueNumbers.Length; i++)
            {
                numbersOnScreen.Add(taskCreator.blueNumbers[i]);
                selectedColorNameOfNumbersOnScrnen.Add("blue");
            }
            allTxtObjects += taskCreator.blueNumbers.Length;
        }

        gameManager.correctAnswerForTask = taskCreator.correctResult;
        gameManager.answers = new int[] { gameManager.correctAnswerForTask, taskCreator.incorrectAnswers[0], taskCreator.incorrectAnswers[1], taskCreator.incorrectAnswers[2] };
        gameManager.answers = gameManager.secondaryFunctions.MixingIntArray(gameManager.answers);
        gameManager.SetButtonsText(gameManager.answers[0].ToString(), gameManager.answers[1].ToString(), gameManager.answers[2].ToString(), gameManager.answers[3].ToString());

        // Draws allTxtObjects indices with 23 as the upper argument. These choose which children
        // of mainScreen receive numbers, so each drawn value must exist as a child index.
        int[] uniqInts = gameManager.secondaryFunctions.CreateRandomNumbers(allTxtObjects, 23, true);


        // step runs on across all four colour loops, so the colours claim consecutive entries of
        // uniqInts in red, yellow, green, blue order. With 3 red and 2 blue, red uses entries 0 to
        // 2 and blue uses entries 3 and 4.
        int step = 0;
        if (taskCreator.redNumbers != null)
        {
            for (int i = 0; i < taskCreator.redNumbers.Length; i++, step++)
            {              
                mainScreen.GetChild(uniqInts[step]).transform.GetComponent<Text>().text = (taskCreator.redNumbers[i]).ToString();
                mainScreen.GetChild(uniqInts[step]).transform.GetComponent<Text>().color = gameManager.secondaryFunctions.GetColorForGame("red");
            }
        }

        if (taskCreator.yellowNumbers != null)
        {
            for (int i = 0; i < taskCreator.yellowNumbers.Length; i++, step++)
            {
                mainScreen.GetChild(uniqInts[step]).transform.GetComponent<Text>().text = (taskCreator.yellowNumbers[i]).ToString();
                mainScreen.GetChild(uniqInts[step]).transform.GetComponent<Text>().color = gameManager.secondaryFunctions.GetColorForGame("yellow");
            }
        }

        if (taskCreator.greenNumbers != null)
        {
            for (int i = 0; i < taskCreator.greenNumbers.Length;i++, step++)
            {
                mainScreen.GetChild(uniqInts[step]).transform.GetComponent<Text>().text = (taskCreator.greenNumbers[i]).ToString();
                mainScreen.GetChild(uniqInts[step]).transform.GetComponent<Text>().color = gameManager.secondaryFunctions.GetColorForGame("green");
            }
        }

        if (taskCreator.blueNumbers != null)
        {
            for (int i = 0; i < taskCreator.blueNumbers.Length; i++, step++)
            {
                mainScreen.GetChild(uniqInts[step]).transform.GetComponent<Text>().text = (taskCreator.blueNumbers[i]).ToString();
                mainScreen.GetChild(uniqInts[step]).transform.GetComponent<Text>().color = gameManager.secondaryFunctions.GetColorForGame("blue");
            }
        }

        // The screen is shown only after every text and colour is set.
        mainScreen.gameObject.SetActive(true);
    }

    public void StopWork()
    {

    }

    /// <summary>
    /// Empties the text of every direct child of mainScreen. Each child needs a Text component.
    /// </summary>
    private void resetScreen()
    {
        for (int i = 0; i < mainScreen.transform.childCount; i++)
        {
            mainScreen.GetChild(i).gameObject.GetComponent<Text>().text = "";
        }
    }


    /// <summary>
    /// Does nothing when txtObjects is null or empty. Otherwise it destroys each object's
    /// GameObject and clears both the count and the array.
    /// </summary>
    public void DeleteTxtObjects()
    {
        if (txtObjects != null && txtObjects.Length > 0)
        {
            for (int i = 0; i < txtObjects.Length; i++)
            {
                Destroy(txtObjects[i].gameObject);
            }
            allTxtObjects = 0;
            txtObjects = null;
        }
    }
    /// <summary>
    /// Measures the screen and the txt template, then gives each object a random local position
    /// with z 1, within half the usable span on either side of zero. It retries while
    /// CheckCoordinates reports an overlap, capped by the counter at 101 tries per object; after
    /// that the last position is kept even if it overlaps. The txt template is hidden at the end.
    /// </summary>
    private void CreateRandomPosition(Transform[] txtObjects)
    {
        screenSizeWidth = mainScreen.rect.width;
        screenSizeHeight = mainScreen.rect.height;
        txtObjWidth = txt.GetComponent<RectTransform>().rect.width;
        txtObjHight = txt.GetComponent<RectTransform>().rect.height;

        correctScreenWidth = screenSizeWidth - txtObjWidth;
        correctScreenHeight = screenSizeHeight - txtObjHight;

        for (int i = 0; i < txtObjects.Length; i++)
        {
            int counter = 0; //to don't loop

            do
            {
                txtObjects[i].localPosition = new Vector3(Random.Range(-correctScreenWidth / 2, correctScreenWidth / 2),
                                               Random.Range(-correctScreenHeight / 2, correctScreenHeight / 2),
                                               1);
                counter += 1;
            }
            while (counter <= 100 && CheckCoordinates(txtObjects[i], txtObjects));
        }

        txt.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Returns true at the first object whose distance from currentObj is below currentObj's width
    /// on x and its height on y. With width 100 and height 40, offsets of 60 and 30 are a conflict,
    /// while 60 and 50 are not. An object with exactly the same x, including currentObj itself, is
    /// skipped by forcing both distances past the limit.
    /// </summary>
    private bool CheckCoordinates(Transform currentObj, Transform[] objects)
    {
        Transform obj;
        bool isConflict = false;

        float currentObjWidth = currentObj.GetComponent<RectTransform>().rect.width;
        float currentObjHeigth = currentObj.GetComponent<RectTransform>().rect.height;

        float tempObjWidth;
        float tempObjHeight;

        for (int i = 0; i < objects.Length; i++)
        {
            obj = objects[i];
            tempObjWidth = obj.GetComponent<RectTransform>().rect.width;
            tempObjHeight = obj.GetComponent<RectTransform>().rect.height;

            float diffX = 0, diffY = 0;

            if (currentObj.localPosition.x != obj.localPosition.x)
            {
                diffX = Mathf.Abs(currentObj.localPosition.x - obj.localPosition.x);
                diffY = Mathf.Abs(currentObj.localPosition.y - obj.localPosition.y);                
            }
            else
            {
                diffX = currentObjWidth + 1;
                diffY = currentObjHeigth + 1;
            }

            if (diffX < currentObjWidth && diffY < currentObjHeigth)
            {
                isConflict = true;
                break;
            }
            isConflict = false;
        }

        return isConflict;
    }

}
