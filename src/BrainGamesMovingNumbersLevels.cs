/*
 * Turns a level number into settings for a moving-numbers game: an operand ceiling, how many
 * operands appear, four operator flags, an object speed and a stepTimer. The constructor stores
 * the number and calls CreateLevel, which sets 10 levels and 9 stages and fills all seven
 * level-specific fields from nine cases. In this table only the ceiling and the operator flags
 * vary between levels. numberOperandsOnScreen is 2, speedObjects is 1 and stepTimer is 0.006f in
 * every branch.
 */
using DG.Tweening;
using UnityEngine;

public class BrainGamesMovingNumbersLevels
{
    internal int maxValueOperand = 0;
    /// <summary>
    /// Assigned 2 in every branch, so the level never changes it.
    /// </summary>
    internal int numberOperandsOnScreen = 0;
    /// <summary>
    /// Every branch reassigns the flags. Plus is off only at levels 5 and 8, which enable multiply
    /// and divide alone.
    /// </summary>
    internal bool usePlusOperator = false;
    internal bool useMinusOperator = false;
    internal bool useMultiplyOperator = false;
    internal bool useDivideOperator = false;
    /// <summary>
    /// An int set to 1 in every branch, so the level choice never changes it.
    /// </summary>
    internal int speedObjects = 0;
    internal int totalLevelsInGame = 0;
    internal int totalStagesInGame = 0;
    internal float stepTimer = 0.006f;

    private int levelNumber;

    /////////////////////// К О Н С Т Р У К Т О Р /////////////////////////////
    public BrainGamesMovingNumbersLevels (int levelNumberArgument)
    {
        // Stored before CreateLevel because the switch reads it; with the order reversed, every
        // level would resolve as 0 and get the default values.
        levelNumber = levelNumberArgument;
        CreateLevel ();        
    }

    /////////////////////// Н А Ч А Л О     ИГРЫ///////////////////////////////
    private void CreateLevel()
    {
        totalLevelsInGame = 10;
        totalStagesInGame = 9;

        // Example: level 1 gives operands up to 20 with addition only; level 2 raises the ceiling
        // to 100 and adds subtraction.
        switch (levelNumber)
        {
            case 1:
                maxValueOperand = 20;
                numberOperandsOnScreen = 2;
                usePlusOperator = true;
                useMinusOperator = false;
                useMultiplyOperator = false;
                useDivideOperator = false;
                speedObjects = 1;
                stepTimer = 0.006f;
                break;

            // Levels 2, 3, 4 and 7 hold identical values, as do levels 5 and 8, and levels 6 and
            // 9. Editing one of these cases does not change its twins.
            case 2:
                maxValueOperand = 100;
                numberOperandsOnScreen = 2;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                speedObjects = 1;
                stepTimer = 0.006f;
                break;

            case 3:
                maxValueOperand = 100;
                numberOperandsOnScreen = 2;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                speedObjects = 1;
                stepTimer = 0.006f;
                break;

            case 4:
                maxValueOperand = 100;
                numberOperandsOnScreen = 2;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                speedObjects = 1;
                stepTimer = 0.006f;
                break;

            case 5:
                maxValueOperand = 100;
                numberOperandsOnScreen = 2;
                usePlusOperator = false;
                useMinusOperator = false;
                useMultiplyOperator = true;
                useDivideOperator = true;
                speedObjects = 1;
                stepTimer = 0.006f;
                break;

            case 6:
                maxValueOperand = 100;
                numberOperandsOnScreen = 2;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = true;
                useDivideOperator = true;
                speedObjects = 1;
                stepTimer = 0.006f;
                break;

            case 7:
                maxValueOperand = 100;
                numberOperandsOnScreen = 2;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                speedObjects = 1;
                stepTimer = 0.006f;
                break;

            case 8:
                maxValueOperand = 100;
                numberOperandsOnScreen = 2;
                usePlusOperator = false;
                useMinusOperator = false;
                useMultiplyOperator = true;
                useDivideOperator = true;
                speedObjects = 1;
                stepTimer = 0.006f;
                break;

            case 9:
                maxValueOperand = 100;
                numberOperandsOnScreen = 2;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = true;
                useDivideOperator = true;
                speedObjects = 1;
                stepTimer = 0.006f;
                break;

            // Catches 0, negatives and every number from 10 up with the level 1 values: addition
            // only, operands up to 20.
            default:
                maxValueOperand = 20;
                numberOperandsOnScreen = 2;
                usePlusOperator = true;
                useMinusOperator = false;
                useMultiplyOperator = false;
                useDivideOperator = false;
                speedObjects = 1;
                stepTimer = 0.006f;
                break;
        }
    }
    //////////////// К О Н Е Ц     И Г Р Ы /////////////////////////////////////
}
