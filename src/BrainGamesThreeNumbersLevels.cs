/*
 * Derives the settings for a three-numbers game from a level number: an operand ceiling, four
 * operator flags and a stepTimer. The constructor saves the number and runs CreateLevel, which
 * fixes 10 levels and 7 stages and chooses among seven cases. Every branch writes all five
 * level-specific fields.
 */
using DG.Tweening;
using UnityEngine;

public class BrainGamesThreeNumbersLevels {

    /// <summary>
    /// 20 or 100 in this table. Level 4 keeps 20 while it switches to multiply and divide.
    /// </summary>
    internal int maxValueOperand = 0;
    internal bool usePlusOperator = false;
    internal bool useMinusOperator = false;
    internal bool useMultiplyOperator = false;
    internal bool useDivideOperator = false;
    internal int totalLevelsInGame = 0;
    internal int totalStagesInGame = 0;
    internal float stepTimer = 0.006f;

    private int levelNumber;

    /////////////////////// К О Н С Т Р У К Т О Р /////////////////////////////
    public BrainGamesThreeNumbersLevels (int levelNumberArgument)
    {
        // Stored before CreateLevel because the switch reads it; otherwise the switch would see 0
        // and take the default branch.
        levelNumber = levelNumberArgument;
        CreateLevel ();        
    }

    /////////////////////// Н А Ч А Л О     ИГРЫ///////////////////////////////
    private void CreateLevel()
    {
        totalLevelsInGame = 10;
        totalStagesInGame = 7;

        // This table matches the equation game's table except at level 4, where the ceiling is 20
        // instead of 100.
        switch (levelNumber)
        {
            case 1:
                maxValueOperand = 20;
                usePlusOperator = true;
                useMinusOperator = false;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;

            case 2:
                maxValueOperand = 20;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;

            case 3:
                maxValueOperand = 100;
                usePlusOperator = true;
                useMinusOperator = false;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;

            case 4:
                maxValueOperand = 20;
                usePlusOperator = false;
                useMinusOperator = false;
                useMultiplyOperator = true;
                useDivideOperator = true;
                stepTimer = 0.006f;
                break;

            case 5:
                maxValueOperand = 100;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;

            // Cases 5 and 6 assign the same values, so levels 5 and 6 receive identical settings.
            case 6:
                maxValueOperand = 100;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;

            case 7:
                maxValueOperand = 100;
                usePlusOperator = true;
                useMinusOperator = true;
                useMultiplyOperator = true;
                useDivideOperator = true;
                stepTimer = 0.006f;
                break;

            // Catches 0, negatives and every number from 8 up with the level 1 values: addition
            // only, operands up to 20.
            default:
                maxValueOperand = 20;
                usePlusOperator = true;
                useMinusOperator = false;
                useMultiplyOperator = false;
                useDivideOperator = false;
                stepTimer = 0.006f;
                break;
        }
    }
    //////////////// К О Н Е Ц     И Г Р Ы /////////////////////////////////////
}
