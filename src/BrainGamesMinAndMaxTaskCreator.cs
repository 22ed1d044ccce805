/*
 * Generates one min-and-max task from a level's settings: four numbers, an operator code drawn up
 * to the level's maxOperatorCode, a correct result and three wrong answers. The constructor calls
 * CreateTaskData once, so every internal field is set as soon as the object exists. The result is
 * worked out from the smallest and largest of the sorted numbers, which end up in the first and
 * last slots in the order the operator needs. For multiplication and division the middle two are
 * redrawn between those ends, and the array is shuffled as the last step.
 */
using UnityEngine;

public class BrainGamesMinAndMaxTaskCreator  {

	#region Variables

	private BrainGamesMinAndMaxLevels currentMinAndMaxLevel;
	private BrainGamesSecondaryFunctions secondaryFunctions;

	internal int[] numbers;
	internal int currentOperatorCode;
	internal int correctResult;
	internal int[] incorrectAnswers;

	#endregion

	#region Constructor

	public BrainGamesMinAndMaxTaskCreator (BrainGamesMinAndMaxLevels currentMinAndMaxLevelArgument){

		currentMinAndMaxLevel = currentMinAndMaxLevelArgument;
		secondaryFunctions = new BrainGamesSecondaryFunctions ();

		CreateTaskData ();
	}

	#endregion

	#region Level Build

	private void CreateTaskData()
	{
		// Four distinct values in 1..maxValueOperand; this needs maxValueOperand of at least 4,
		// otherwise the helper stores 1 after 100 rejected draws.
		numbers = secondaryFunctions.CreateRandomNumbers (4, currentMinAndMaxLevel.maxValueOperand, true);

		// Draws from 1 up to but excluding the second argument, so the +1 makes maxOperatorCode
		// itself reachable; the symbol is then mapped back to its code.
		string currentOperatorString = secondaryFunctions.CreateRandomOperator (1, currentMinAndMaxLevel.maxOperatorCode + 1);

		currentOperatorCode = secondaryFunctions.TranslateOperatorStringToOperatorCode (currentOperatorString);

		System.Collections.Generic.List<int> tempArrayList = new System.Collections.Generic.List<int> ();
		for (int i = 0; i < numbers.Length; i++) {
			tempArrayList.Add(numbers [i]);
		}

		// After the ascending sort, numbers[0] is the smallest value and the last slot the
		// largest, so biggestNumber starts as the smallest and littleNumbers as the largest.
		tempArrayList.Sort ();

		numbers = tempArrayList.ToArray ();

		int biggestNumber = numbers [0];
		int littleNumbers = numbers [numbers.Length - 1];

		// For subtraction and division the pair is swapped so biggestNumber holds the larger
		// value; the cases below overwrite both ends again.
		if (currentOperatorCode == 2 || currentOperatorCode == 4) {
			if (biggestNumber < littleNumbers) {
				int tempValue = biggestNumber;
				biggestNumber = littleNumbers;
				littleNumbers = tempValue;
			}

			numbers [0] = biggestNumber;
			numbers [numbers.Length - 1] = littleNumbers;
		}

		switch (currentOperatorCode) {
		case 1:
			// Example: sorted [2, 5, 7, 9] gives 2 + 9 = 11.
			correctResult = biggestNumber + littleNumbers;
			break;

		case 2:
			if (biggestNumber < littleNumbers) {
				int tempValue = biggestNumber;
				biggestNumber = littleNumbers;
				littleNumbers = tempValue;
			}

			numbers [0] = littleNumbers;
			numbers [numbers.Length - 1] = biggestNumber;

			// The pair is already ordered by the swap above, so [2, 5, 7, 9] gives 9 − 2 = 7 with
			// the ends restored to smallest first.
			correctResult = biggestNumber - littleNumbers;
			break;

		case 3:
			// Here biggestNumber is still the smallest sorted value; above 10 the other factor
			// becomes 1..9. Example: [12, 15, 20, 30] with a draw of 4 gives 48 and numbers [4, a,
			// b, 12].
			if (biggestNumber > 10) {
				littleNumbers = Mathf.FloorToInt (Random.Range (1, 10));
			}

			correctResult = biggestNumber * littleNumbers;
			numbers [0] = littleNumbers;
			numbers [numbers.Length - 1] = biggestNumber;
			// The middle slots are redrawn between the two factors with repetition allowed.
			numbers [1] = secondaryFunctions.CreateRandomNumbersRange (1, littleNumbers, biggestNumber, false) [0];
			numbers [2] = secondaryFunctions.CreateRandomNumbersRange (1, littleNumbers, biggestNumber, false) [0];
			break;

		case 4:
			if (biggestNumber > 10) {
				littleNumbers = Mathf.FloorToInt (Random.Range (1, 10));
			}

			// Division is built from a product: the quotient becomes the answer and the product
			// takes the dividend slot. Example: ends 3 and 12, divisor redrawn as 4, give 48 / 4 =
			// 12 and numbers [4, a, b, 48].
			correctResult = biggestNumber * littleNumbers;
			int tempResult = correctResult;
			correctResult = biggestNumber;
			biggestNumber = tempResult;
			numbers [0] = littleNumbers;
			numbers [numbers.Length - 1] = biggestNumber;
			numbers [1] = secondaryFunctions.CreateRandomNumbersRange (1, littleNumbers, biggestNumber, false) [0];
			numbers [2] = secondaryFunctions.CreateRandomNumbersRange (1, littleNumbers, biggestNumber, false) [0];
			break;

		default:
			correctResult = biggestNumber + littleNumbers;
			Debug.LogError ("Error in TaskCreator.cs -> MinAndMax(int levelNumber). Unknown Operator");
			break;
		}

		// A product above maxValueOperand makes the helper widen its own bound around the answer.
		incorrectAnswers = secondaryFunctions.CreateRandomNumbersForWrongAnswer (3, currentMinAndMaxLevel.maxValueOperand, correctResult);

		// The shuffle works on the same array, so divisor and dividend no longer sit at fixed
		// positions.
		numbers = secondaryFunctions.MixingIntArray (numbers);
	}

	#endregion
}
