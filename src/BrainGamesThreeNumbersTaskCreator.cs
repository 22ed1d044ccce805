/*
 * Generates a three-operand task with both operators drawn independently from those the level
 * enables, evaluated with x and / before + and −. A multiplicative first operator evaluates left
 * to right. An additive first with a multiplicative second evaluates the right pair first, and two
 * additive operators go left to right. Operands are redrawn or replaced along the way so every
 * subtraction stays non-negative and every division is exact, and the rewritten operands are what
 * callers read. CreateTaskData runs once, from the constructor.
 */
using System.Collections.Generic;
using UnityEngine;

public class BrainGamesThreeNumbersTaskCreator {

	#region Variables

	private BrainGamesThreeNumbersLevels currentThreeNumbersLevel;
	private BrainGamesSecondaryFunctions secondaryFunctions;

	internal int firstOperand;
	internal int secondOperand;
	internal int thirdOperand;
	internal int currentFirstOperatorCode;
	internal int currentSecondOperatorCode;
	internal int correctResult;
	internal int[] incorrectAnswers;
	#endregion

	#region Constructor

	public BrainGamesThreeNumbersTaskCreator(BrainGamesThreeNumbersLevels currentThreeNumbersLevelArgument) {

		currentThreeNumbersLevel = currentThreeNumbersLevelArgument;
		secondaryFunctions = new BrainGamesSecondaryFunctions ();

		CreateTaskData ();
	}

	#endregion

	#region Level Build

	private void CreateTaskData()
	{
		// The first operand starts at 5, so the redraw range 1..firstOperand − 1 used for
		// subtraction in the additive branch is never empty.
		firstOperand = Mathf.FloorToInt (Random.Range (5, currentThreeNumbersLevel.maxValueOperand + 1));
		secondOperand = Mathf.FloorToInt (Random.Range (1, currentThreeNumbersLevel.maxValueOperand + 1));
		thirdOperand = Mathf.FloorToInt (Random.Range (1, currentThreeNumbersLevel.maxValueOperand + 1));

		var operatorsArray = new List<int> ();

		// Enabled codes in fixed order 1–4; at least one flag must be set for the lookups below.
		if (currentThreeNumbersLevel.usePlusOperator) {
			operatorsArray.Add (1);
		}
		if (currentThreeNumbersLevel.useMinusOperator) {
			operatorsArray.Add (2);
		}
		if (currentThreeNumbersLevel.useMultiplyOperator) {
			operatorsArray.Add (3);
		}
		if (currentThreeNumbersLevel.useDivideOperator) {
			operatorsArray.Add (4);
		}

		int[] currentOperatorCodeArray = operatorsArray.ToArray ();

		int numberOfFirstOperator = 0;
		int numberOfSecondOperator = 0;

		// Two independent 1-based draws, so both operators may be the same.
		numberOfFirstOperator = secondaryFunctions.CreateRandomNumbers (1, currentOperatorCodeArray.Length, true) [0];
		numberOfSecondOperator = secondaryFunctions.CreateRandomNumbers (1, currentOperatorCodeArray.Length, true) [0];

		currentFirstOperatorCode = currentOperatorCodeArray [numberOfFirstOperator - 1];
		currentSecondOperatorCode = currentOperatorCodeArray [numberOfSecondOperator - 1];

		var currentFirstOperator = secondaryFunctions.TranslateOperatorCodeToOperatorString (currentFirstOperatorCode);
		var currentSecondOperator = secondaryFunctions.TranslateOperatorCodeToOperatorString (currentSecondOperatorCode);

		int tempResult = 0;
		int resultWithOutOperator = 0;

		// Codes above 2 are x and /; with one of them first, the first pair is evaluated first
		// whatever the second operator is.
		if (currentFirstOperatorCode > 2) {

			if (currentSecondOperatorCode > 2) {
				switch (currentFirstOperator) {
				case "+":
					tempResult = firstOperand + secondOperand;

					break;
				case "-":
					if (firstOperand < secondOperand) {
						int tempValue = firstOperand;
						firstOperand = secondOperand;
						secondOperand = tempValue;
					}

					tempResult = firstOperand - secondOperand;

					break;
				case "x":
					if (firstOperand > 10) {
						secondOperand = Mathf.FloorToInt (Random.Range (1, 10));
					}

					tempResult = firstOperand * secondOperand;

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

					// Division is built from a product: the larger operand becomes tempResult and
					// the product firstOperand. Example: 8 and 3 give firstOperand 24,
					// secondOperand 3, tempResult 8.
					tempResult = firstOperand * secondOperand;

					int temporalVariavle = tempResult;
					tempResult = firstOperand;
					firstOperand = temporalVariavle;

					break;
				default:
					tempResult = firstOperand + secondOperand;

					break;
				}

				switch (currentSecondOperator) {
				case "+":
					resultWithOutOperator = tempResult + thirdOperand;

					break;
				case "-":
					// A third operand larger than tempResult is redrawn from 1 to tempResult − 1
					// (just 1 when tempResult is 1), so the result is never negative.
					if (thirdOperand > tempResult) {
						thirdOperand = Mathf.FloorToInt (Random.Range (1, tempResult));
					}

					resultWithOutOperator = tempResult - thirdOperand;

					break;
				case "x":
					// A tempResult above 10 gets a third factor from 1 to 9.
					if (tempResult > 10) {
						thirdOperand = Mathf.FloorToInt (Random.Range (1, 10));
					}

					resultWithOutOperator = tempResult * thirdOperand;

					break;
				case "/":
					// The divisor is a random entry of tempResult's divisors, picked by an index
					// from 0 to the last position, so the division is exact. Example: 12 has {2,
					// 3, 4, 6, 12}; index 2 picks 4 and gives 3.
					int[] integerDivisors = secondaryFunctions.SearchForIntegerDivisors (tempResult);

					thirdOperand = integerDivisors [secondaryFunctions.CreateRandomNumbersRange (1, 0, integerDivisors.Length - 1, false) [0]];

					resultWithOutOperator = tempResult / thirdOperand;
					break;
				default:
					resultWithOutOperator = tempResult + thirdOperand;

					break;
				}

			} else {
				// With + or − second, the first pair is still evaluated first, with the same
				// corrections as above.
				switch (currentFirstOperator) {
				case "+":
					tempResult = firstOperand + secondOperand;

					break;
				case "-":
					if (firstOperand < secondOperand) {
						int tempValue = firstOperand;
						firstOperand = secondOperand;
						secondOperand = tempValue;
					}

					tempResult = firstOperand - secondOperand;

					break;
				case "x":
					if (firstOperand > 10) {
						secondOperand = Mathf.FloorToInt (Random.Range (1, 10));
					}

					tempResult = firstOperand * secondOperand;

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

					tempResult = firstOperand * secondOperand;

					int temporalVariavle = tempResult;
					tempResult = firstOperand;
					firstOperand = temporalVariavle;



					break;
				default:
					tempResult = firstOperand + secondOperand;

					break;
				}

				switch (currentSecondOperator) {
				case "+":
					resultWithOutOperator = tempResult + thirdOperand;

					break;
				case "-":
					if (thirdOperand > tempResult) {
						thirdOperand = Mathf.FloorToInt (Random.Range (1, tempResult));
					}

					resultWithOutOperator = tempResult - thirdOperand;

					break;
				case "x":
					if (tempResult > 10) {
						thirdOperand = Mathf.FloorToInt (Random.Range (1, 10));
					}

					resultWithOutOperator = tempResult * thirdOperand;

					break;
				case "/":
					int[] integerDivisors = secondaryFunctions.SearchForIntegerDivisors (tempResult);

					thirdOperand = integerDivisors [secondaryFunctions.CreateRandomNumbersRange (1, 0, integerDivisors.Length - 1, false) [0]];

					resultWithOutOperator = tempResult / thirdOperand;
					break;
				default:
					resultWithOutOperator = tempResult + thirdOperand;

					break;
				}
			}

		} else if (currentSecondOperatorCode > 2) {

			// First operator + or −, second x or /: the right pair is evaluated first, then
			// combined with firstOperand.
			switch (currentSecondOperator) {
			case "+":
				tempResult = secondOperand + thirdOperand;
				break;
			case "-":
				if (thirdOperand > secondOperand) {
					thirdOperand = Mathf.FloorToInt (Random.Range (1, secondOperand));
				}

				tempResult = secondOperand - thirdOperand;

				break;
			case "x":
				// A secondOperand above 10 gets a third factor from 1 to 9.
				if (secondOperand > 10) {
					thirdOperand = Mathf.FloorToInt (Random.Range (1, 10));
				}

				tempResult = secondOperand * thirdOperand;

				break;
			case "/":
				// thirdOperand becomes a random divisor of secondOperand, so tempResult is whole.
				// Example: 12 / 4 = 3, then 7 + 3 gives 10.
				int[] integerDivisors = secondaryFunctions.SearchForIntegerDivisors (secondOperand);

				thirdOperand = integerDivisors [secondaryFunctions.CreateRandomNumbersRange (1, 0, integerDivisors.Length - 1, false) [0]];

				tempResult = secondOperand / thirdOperand;

				break;
			default:
				tempResult = secondOperand + thirdOperand;

				break;
			}

			switch (currentFirstOperator) {
			case "+":
				resultWithOutOperator = firstOperand + tempResult;

				break;
			case "-":
				// A firstOperand below tempResult is redrawn from tempResult to tempResult + 49,
				// keeping the difference non-negative.
				if (firstOperand < tempResult) {
					firstOperand = Mathf.FloorToInt (Random.Range (tempResult, tempResult + 50));
				}

				resultWithOutOperator = firstOperand - tempResult;

				break;
			case "x":
				if (tempResult > 10) {
					firstOperand = Mathf.FloorToInt (Random.Range (1, 10));
				}

				resultWithOutOperator = firstOperand * tempResult;

				break;

			case "/":
				int temporalVariable = Mathf.FloorToInt (Random.Range (1, 500));

				firstOperand = temporalVariable * tempResult;

				resultWithOutOperator = firstOperand / tempResult;

				break;
			default:
				resultWithOutOperator = firstOperand + tempResult;

				break;
			}
		} else {
			// Both operators are + or −, evaluated left to right.
			switch (currentFirstOperator) {
			case "+":
				tempResult = firstOperand + secondOperand;

				break;
			case "-":
				// Example: first 6, second 9 redraws second from 1..5; a draw of 4 gives 2, so the
				// difference is at least 1.
				if (secondOperand >= firstOperand) {
					secondOperand = Mathf.FloorToInt (Random.Range (1, firstOperand));
				}

				tempResult = firstOperand - secondOperand;

				break;
			case "x":
				if (firstOperand > 10) {
					secondOperand = Mathf.FloorToInt (Random.Range (1, 10));
				}

				tempResult = firstOperand * secondOperand;

				break;
			case "/":
				int temporalVariable = Mathf.FloorToInt (Random.Range (1, 500));

				firstOperand = temporalVariable * tempResult;

				tempResult = firstOperand / secondOperand;

				break;
			default:
				tempResult = firstOperand + secondOperand;

				break;
			}

			switch (currentSecondOperator) {
			case "+":
				resultWithOutOperator = tempResult + thirdOperand;

				break;
			case "-":
				// A larger third operand is redrawn below tempResult, so the result is at least 0.
				if (thirdOperand > tempResult) {
					thirdOperand = Mathf.FloorToInt (Random.Range (1, tempResult));
				}

				resultWithOutOperator = tempResult - thirdOperand;

				break;
			case "x":
				if (tempResult > 10) {
					thirdOperand = Mathf.FloorToInt (Random.Range (1, 10));
				}

				resultWithOutOperator = tempResult * thirdOperand;

				break;
			case "/":
				int[] integerDivisors = secondaryFunctions.SearchForIntegerDivisors (tempResult);

				thirdOperand = integerDivisors [secondaryFunctions.CreateRandomNumbersRange (1, 0, integerDivisors.Length - 1, false) [0]];

				resultWithOutOperator = tempResult / thirdOperand;
				break;
			default:
				resultWithOutOperator = tempResult + thirdOperand;

				break;
			}
		}

		correctResult = resultWithOutOperator;

		// Results above maxValueOperand, as products give, make the helper raise that bound around
		// the answer.
		incorrectAnswers = secondaryFunctions.CreateRandomNumbersForWrongAnswer (3, currentThreeNumbersLevel.maxValueOperand, correctResult);
	}

	#endregion
}
