/*
 * Shared helpers for the task generators: colour lookup, an in-place shuffle, mapping between
 * operator codes 1–4 and the symbols + - x /, random number arrays, wrong-answer generation,
 * divisor search and operand correction for one operation. The class has no fields, so calls share
 * no state; randomness comes from UnityEngine.Random. The ranged draw shuffles through
 * MixingIntArray, and the distinct-number and wrong-answer draws reject repeats through
 * CoincidenceCheck.
 */
using UnityEngine;

public class BrainGamesSecondaryFunctions {

	#region Colors for games

	/// <summary>
	/// Unknown names log an error and yield the same colour as "red".
	/// </summary>
	internal Color32 GetColorForGame(string colorName) {
		Color32 equalColor;

		switch (colorName) {
		case "red":
			equalColor = new Color32 (237, 27, 35, 255);
			break;

		case "blue":
			equalColor = new Color32 (82, 212, 255, 255);
			break;

		case "green":
			equalColor = new Color32 (75, 255, 60, 255);
			break;

		case "yellow":
			equalColor = new Color32 (255, 221, 21, 255);
			break;

		case "dark blue":
			equalColor = new Color32 (4, 92, 144, 255);
			break;
		case "dark blue bg":
			equalColor = new Color32 (8, 41, 69, 255);
			break;
		default:
			Debug.LogError ("Unknown color name");
			equalColor = new Color32 (237, 27, 35, 255);
			break;

		}

		return equalColor;
	}

	#endregion

	#region Mixing int Data

	/// <summary>
	/// Each position i is swapped with a random position from i to the end. The argument itself is
	/// shuffled and returned, so the caller's array changes too.
	/// </summary>
	internal int[] MixingIntArray(int[] incomingData) {
		int[] equalIntArray = incomingData;

		for (int i = 0; i < equalIntArray.Length; i++) {
			int storageValue = equalIntArray [i];
			int randomPosition = Random.Range (i, equalIntArray.Length);
			equalIntArray [i] = equalIntArray [randomPosition];
			equalIntArray [randomPosition] = storageValue;
		}

		return equalIntArray;
	}
	#endregion

	#region Work with Operator


	/// <summary>
	/// Any code outside 1–4 logs an error and falls back to "+".
	/// </summary>
	internal string TranslateOperatorCodeToOperatorString(int operatorCode) {
		var operatorString = "";

		switch (operatorCode) {
		case 1:
			operatorString = "+";
			break;
		case 2:
			operatorString = "-";
			break;
		case 3:
			operatorString = "x";
			break;
		case 4:
			operatorString = "/";
			break;
		default:
			Debug.LogError ("Invalid operator code");
			operatorString = "+";
			break;
		}

		return operatorString;
	}

	/// <summary>
	/// An unknown symbol silently becomes 1.
	/// </summary>
	internal int TranslateOperatorStringToOperatorCode(string operatorString) {
		int operatorCode;

		switch (operatorString) {
		case "+":
			operatorCode = 1;
			break;

		case "-":
			operatorCode = 2;
			break;

		case "x":
			operatorCode = 3;
			break;

		case "/":
			operatorCode = 4;
			break;

		default:
			operatorCode = 1;
			break;
		}

		return operatorCode;
	}

	/// <summary>
	/// Reads the first two decimal digits as two operator codes, e.g. 23 gives "-x"; the value
	/// needs at least two digits.
	/// </summary>
	internal string TranslateDoubleOperatorCodeToString(int doubleOperatorCode) {
		string firstOperatorCode = "";
		string secondOperatorCode = "";

		firstOperatorCode = doubleOperatorCode.ToString ().Substring (0, 1);
		secondOperatorCode = doubleOperatorCode.ToString ().Substring (1, 1);

		return TranslateOperatorCodeToOperatorString (int.Parse (firstOperatorCode)) + TranslateOperatorCodeToOperatorString (int.Parse (secondOperatorCode));
	}

	/// <summary>
	/// Draws from 1 up to but excluding maxIndexOperator, so passing 5 gives codes 1–4.
	/// </summary>
	internal string CreateRandomOperator(int minIndexOperator, int maxIndexOperator) {
		int currentOperatorCode = 1;

		currentOperatorCode = Mathf.FloorToInt (Random.Range (1, maxIndexOperator + 0));

		return TranslateOperatorCodeToOperatorString (currentOperatorCode);
	}


	#endregion

	#region Create Random Number

	internal int[] CreateRandomNumbersRange(int numberOfElements, int minValue, int maxValue, bool differentValues) {
		int[] equalIntArray = new int[numberOfElements];

		if (differentValues) { //Create data array without repetition
			// Lists every value from minValue to maxValue, shuffles them and takes the first
			// numberOfElements, which must not exceed maxValue − minValue + 1.
			int[] tempIntArray = new int[maxValue - minValue + 1];

			for (int i = 0; i < tempIntArray.Length; i++) {
				tempIntArray [i] = minValue + i;
			}

			tempIntArray = MixingIntArray (tempIntArray);

			for (int i = 0; i < numberOfElements; i++) {
				equalIntArray [i] = tempIntArray [i];
			}

		} else { //Create data array with repetition possibility
			for (int i = 0; i < equalIntArray.Length; i++) {
				// Each element is drawn on its own, maxValue included.
				equalIntArray [i] = Random.Range (minValue, maxValue + 1);
			}
		}

		return equalIntArray;
	}

	internal int[] CreateRandomNumbers(int numberOfElements, int maxValueOperand, bool differentValues) {
		int[] equalIntArray;
		int currentValue = 0;

		// Zero elements returns the array {1} rather than an empty one.
		if (numberOfElements != 0) {
			equalIntArray = new int[numberOfElements];
		} else {
			return new int[] { 1 };
		}

		int i = 0;
		int limitToCheck = 0;

		if (differentValues) { //Create data array without repetition
			// CoincidenceCheck scans the whole array, whose unfilled slots hold 0, which no draw
			// from 1 upward can match. After 100 rejected draws in a row, 1 is stored even if
			// present; the counter restarts after each stored value.
			while (i < numberOfElements) {
				currentValue = Mathf.FloorToInt (Random.Range (1, maxValueOperand + 1));
				limitToCheck++;

				if (limitToCheck > 100) {
					currentValue = 1;
				} else if (CoincidenceCheck (currentValue, equalIntArray, -1)) {
					continue;
				}

				equalIntArray [i] = currentValue;

				limitToCheck = 0;

				i++;
			}
		} else { //Create data array with repetition
			// One draw fills every element, so this mode returns identical values.
			currentValue = Mathf.FloorToInt (Random.Range (1, maxValueOperand + 1));

			for (; i < numberOfElements; i++) {
				equalIntArray [i] = currentValue;
			}
		}

		return equalIntArray;
	}

	internal int[] CreateRandomNumbersForWrongAnswer(int numberOfValues, int maxValue, int notRepeatValue) {

		// A correct answer above the operand limit means a product, so the limit is squared (or,
		// for a larger product, raised above the answer) to keep the range around it.
		if (notRepeatValue > maxValue) {
			maxValue = Mathf.Max (maxValue * maxValue, notRepeatValue + 9);
		}

		int[] equalIntArray;
		int currentValue = 0;

		int minRndValue = 0;
		int maxRndValue = 0;

		// The window is the answer ±5 below 10 and ±9 otherwise.
		if (notRepeatValue < 10) {
			minRndValue = notRepeatValue - 5;
			maxRndValue = notRepeatValue + 5;
		} else {
			minRndValue = notRepeatValue - 9;
			maxRndValue = notRepeatValue + 9;

		}

		// A negative lower end shifts the window up: answer 3 gives −2..8, then 0..10. The upper
		// end is then clamped to maxValue.
		if (minRndValue < 0) {
			maxRndValue += (minRndValue * -1);
			minRndValue = 0;
		}

		if (maxRndValue > maxValue) {
			maxRndValue = maxValue;
		}

		// Only an answer of 0 can sit on the lower edge; the lower end stays 0 and the top grows
		// by one. An answer on the clamped top edge extends it by one only within maxValue.
		if (minRndValue == notRepeatValue) {
			minRndValue = notRepeatValue - 1 ;
			if (minRndValue < 0) {
				maxRndValue += (minRndValue * -1);
				minRndValue = 0;
			}
		} else if (maxRndValue == notRepeatValue) {
			maxRndValue = notRepeatValue + 1;
			if (maxRndValue > maxValue) {
				maxRndValue = maxValue;
			}
		}

		int i = 0;

		equalIntArray = new int[numberOfValues];

		// A window four wide or less is filled with the smallest values skipping the answer:
		// answer 1 gives 0, 2, 3; answer 5 gives 0, 1, 2.
		if ((maxRndValue - minRndValue) <= 4) {

			int myTemp;
			for (myTemp = 0; myTemp < equalIntArray.Length; myTemp++) {
				equalIntArray [myTemp] = (myTemp < notRepeatValue) ? myTemp : myTemp + 1;
			}
		} else {
			// Draws rejecting the answer and stored values; empty slots hold 0, so 0 is rejected
			// too. After 200 rejections 1 is stored unchecked. Example: answer 48, maxValue 10
			// raises the bound to 100 and draws from 39..57.
			while (i < numberOfValues) {
				int limitToCheck = 0;
				do {
					currentValue = Random.Range (minRndValue, maxRndValue + 1);
					limitToCheck++;
					if (limitToCheck > 200) {
						currentValue = 1;
						break;
					}
				} while (CoincidenceCheck (currentValue, equalIntArray, notRepeatValue));

				equalIntArray [i] = currentValue;

				i++;
			}
		}

		return equalIntArray;
	}

	/// <summary>
	/// Matches the excluded value or any element, including unfilled zero slots; callers pass −1 to
	/// check the array only.
	/// </summary>
	private bool CoincidenceCheck(int value, int[] valueArray, int notRepeatValue) {
		if (value == notRepeatValue) {
			return true;
		}

		foreach(int value2 in valueArray) {
			if (value == value2) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Two operators give codes 1 and 2 twice each; any other count gives all four codes.
	/// </summary>
	internal int[] CreateRandomOperatorsForWrongAnswer(int numberOperators) {
		int[] equalIntArray;

		if (numberOperators == 2) {
			equalIntArray = new int[] { 1, 1, 2, 2 };
		} else {
			equalIntArray = new int[] { 1, 2, 3, 4 };
		}
		return equalIntArray;
	}

	/// <summary>
	/// i is incremented before the test, so 2 to value + 1 are checked: 12 gives {2, 3, 4, 6, 12},
	/// without 1. A value of 1 or less finds none and gets {1}.
	/// </summary>
	internal int[] SearchForIntegerDivisors(int value) {
		var equalIntList = new System.Collections.Generic.List<int>();

		int[] equalIntArray;
		int i = 1;

		while (i <= value) {
			i++;
			if (value % i == 0) {
				equalIntList.Add (i);
			}
		}

		equalIntArray = equalIntList.ToArray ();

		if (equalIntArray.Length == 0) {
			equalIntArray = new int[] { 1 };

		}

		return equalIntArray;
	}
	#endregion

	#region Make Operands Correction and Calculation

	/// <summary>
	/// Returns [result, firstValue, secondValue] after correction, so callers read the possibly
	/// changed operands from slots 1 and 2.
	/// </summary>
	internal int[] CalculationAnCorrectionOperandsBasic(string operatorSymbol, int firstValue, int secondValue, int maxValueForCorrection) {

		int[] equalIntArray = new int[3];

		switch (operatorSymbol) {

		case "+":
			equalIntArray[0] = firstValue + secondValue;
			break;
		case "-":
			if (firstValue < secondValue) {
				int tempValue = firstValue;
				firstValue = secondValue;
				secondValue = tempValue;
			}

			equalIntArray[0] = firstValue - secondValue;
			break;
		case "x":
			// A first value above maxValueForCorrection gets a second factor from 1 to
			// maxValueForCorrection − 1.
			if (firstValue > maxValueForCorrection) {
				secondValue = Mathf.FloorToInt (Random.Range (1,maxValueForCorrection));
			}

			equalIntArray[0] = firstValue * secondValue;
			break;
		case "/":
			if (firstValue > maxValueForCorrection) {
				secondValue = Mathf.FloorToInt (Random.Range (1, maxValueForCorrection));

			}

			if (firstValue < secondValue) {
				int tempValue = firstValue;
				firstValue = secondValue;
				secondValue = tempValue;
			}

			// The larger operand becomes the quotient in slot 0 and the product the dividend in
			// slot 1: "/" with 6 and 4 under a limit of 10 returns [6, 24, 4].
			equalIntArray[0] = firstValue * secondValue;

			int temporalValue = equalIntArray[0];
			equalIntArray[0] = firstValue;
			firstValue = temporalValue;

			break;
		default:
			// An unknown symbol is treated as addition.
			equalIntArray[0] = firstValue + secondValue;
			break;
		}

		equalIntArray[1] = firstValue;
		equalIntArray[2] = secondValue;

		return equalIntArray;
	}
	#endregion
}
