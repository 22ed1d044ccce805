/*
 * Generates a shining-numbers task: distinct cell values from 1 to 9, one per selected cell, whose
 * sum is the correct answer, plus three wrong answers near it. CreateTaskData runs once from the
 * constructor, so the sum builds on correctResult's default of 0.
 */
using UnityEngine;

public class BrainGamesShiningNumbersTaskCreator  {

	#region Variables
	private BrainGamesShiningNumbersLevels currentShiningNumbersLevel;
	private BrainGamesSecondaryFunctions secondaryFunctions;

	internal int[] selectedNumbers;
	internal int[] incorrectAnswers;
	internal int correctResult;
	#endregion

	#region Constructor

	public BrainGamesShiningNumbersTaskCreator(BrainGamesShiningNumbersLevels currentShiningNumbersLevelArgument){
		currentShiningNumbersLevel = currentShiningNumbersLevelArgument;
		secondaryFunctions = new BrainGamesSecondaryFunctions ();

		CreateTaskData ();
	}

	#endregion

	#region Level Build

	private void CreateTaskData()
	{
		// Distinctness needs maxNumberSelectedCells of at most 9.
		selectedNumbers = secondaryFunctions.CreateRandomNumbers (currentShiningNumbersLevel.maxNumberSelectedCells, 9, true);

		for (int i = 0; i < selectedNumbers.Length; i++) {
			correctResult += selectedNumbers [i];
		}

		incorrectAnswers = secondaryFunctions.CreateRandomNumbersForWrongAnswer (3, 54, correctResult);
	}

	#endregion
}
