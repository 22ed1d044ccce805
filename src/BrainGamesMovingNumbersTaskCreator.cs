/*
 * Generates one two-operand arithmetic task: two operands from 1 to maxValueOperand, one operator
 * chosen among those the level enables, the correct result and three wrong answers. CreateTaskData
 * runs once from the constructor, and the operands are rewritten per operator so the shown
 * expression always has a whole, non-negative answer.
 */
using UnityEngine;

public class BrainGamesMovingNumbersTaskCreator  {

	#region Variables

	private BrainGamesMovingNumbersLevels currentMovingNumbersLevel;
	private BrainGamesSecondaryFunctions secondaryFunctions;

	internal int firstOperand;
	internal int secondOperand;
	internal int currentOperatorCode;
	internal int correctResult;
	internal int[] incorrectAnswers;

	#endregion

	#region Constructor

	public BrainGamesMovingNumbersTaskCreator(BrainGamesMovingNumbersLevels currentMovingNumbersLevelArgument) {

		currentMovingNumbersLevel = currentMovingNumbersLevelArgument;
		secondaryFunctions = new BrainGamesSecondaryFunctions ();

		CreateTaskData ();
	}

	#endregion

	#region Level Build

	private void CreateTaskData()
	{
		// Integer Random.Range excludes its upper bound, hence the +1 to include maxValueOperand.
		firstOperand = Mathf.FloorToInt (Random.Range (1, currentMovingNumbersLevel.maxValueOperand + 1));
		secondOperand = Mathf.FloorToInt (Random.Range (1, currentMovingNumbersLevel.maxValueOperand + 1));

		// Enabled operator codes in fixed order 1–4; at least one flag must be set for the lookup
		// below to find an entry.
		var operatorsArray = new System.Collections.Generic.List<int> ();
		if (currentMovingNumbersLevel.usePlusOperator) {
			operatorsArray.Add (1);
		}
		if (currentMovingNumbersLevel.useMinusOperator) {
			operatorsArray.Add (2);
		}
		if (currentMovingNumbersLevel.useMultiplyOperator) {
			operatorsArray.Add (3);
		}
		if (currentMovingNumbersLevel.useDivideOperator) {
			operatorsArray.Add (4);
		}

		int[] currentOperatorCodeArray = operatorsArray.ToArray ();

		int numberOfOperator = 0;
		// A single draw from 1 to the number of enabled operators, used as a 1-based index, hence
		// the − 1 below.
		numberOfOperator = secondaryFunctions.CreateRandomNumbers (1, currentOperatorCodeArray.Length, true) [0];

		currentOperatorCode = currentOperatorCodeArray [numberOfOperator - 1];

		var currentOperatorString = secondaryFunctions.TranslateOperatorCodeToOperatorString (currentOperatorCode);

		switch (currentOperatorString) {

		case "+":
			correctResult = firstOperand + secondOperand;

			currentOperatorCode = 1;

			break;
		case "-":
			// Swapping keeps the difference non-negative.
			if (firstOperand < secondOperand) {
				int tempValue = firstOperand;
				firstOperand = secondOperand;
				secondOperand = tempValue;
			}

			correctResult = firstOperand - secondOperand;

			currentOperatorCode = 2;

			break;
		case "x":
			// A first operand above 10 gets a second factor from 1 to 9.
			if (firstOperand > 10) {
				secondOperand = Mathf.FloorToInt (Random.Range (1, 10));
			}

			correctResult = firstOperand * secondOperand;

			currentOperatorCode = 3;

			break;
		case "/":
			if (firstOperand > 10) {
				secondOperand = Mathf.FloorToInt (Random.Range (1, 10));

			}

			if (firstOperand < secondOperand) {
				int tempValue = firstOperand;
				firstOperand = secondOperand;
				secondOperand = tempValue;
			}

			// Division is built from a product: the larger operand becomes the answer and the
			// product the dividend. Example: 7 and 3 give 21 / 3 = 7, so firstOperand is 21 and
			// correctResult 7.
			correctResult = firstOperand * secondOperand;

			int temporalVariavle = correctResult;
			correctResult = firstOperand;
			firstOperand = temporalVariavle;

			currentOperatorCode = 4;

			break;
		default:
			correctResult = firstOperand + secondOperand;

			currentOperatorCode = 1;

			break;
		}

		// Products above maxValueOperand make the helper raise its bound so the wrong answers can
		// surround the result.
		incorrectAnswers = secondaryFunctions.CreateRandomNumbersForWrongAnswer (3, currentMovingNumbersLevel.maxValueOperand, correctResult);
	}

	#endregion
}
