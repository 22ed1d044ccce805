/*
 * Converts a level number into settings for a flashing-numbers game: the largest value shown, how
 * many numbers appear, a display time in whole seconds, and a stepTimer. The constructor stores
 * the number and runs CreateLevel, which sets 10 levels and 9 stages and selects among nine cases.
 * maxValueOperand is 9 in every branch, so only the count and the display time vary.
 */
using DG.Tweening;
using UnityEngine;

public class BrainGamesFlashingNumbersLevels {

    internal int maxValueOperand = 0;
    /// <summary>
    /// Between 3 and 7 across all branches.
    /// </summary>
    internal int totalNumbers = 0;
    /// <summary>
    /// An int, so it holds only whole seconds. The table uses 2 while totalNumbers is at most 5,
    /// and 1 once totalNumbers reaches 6.
    /// </summary>
    internal int displayTimeSec = 0;
    internal int totalLevelsInGame = 0;
    internal int totalStagesInGame = 0;
    internal float stepTimer = 0.006f;

    private int levelNumber;

    /////////////////////// К О Н С Т Р У К Т О Р /////////////////////////////
    public BrainGamesFlashingNumbersLevels (int levelNumberArgument)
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
        totalStagesInGame = 9;

        switch (levelNumber)
        {
            case 1: // несложно
                maxValueOperand = 9;
                totalNumbers = 3;
                displayTimeSec = 2;
                stepTimer = 0.006f;
                break;

            case 2: // несложно
                maxValueOperand = 9;
                totalNumbers = 4;
                displayTimeSec = 2;
                stepTimer = 0.006f;
                break;

            case 3: // несложно
                maxValueOperand = 9;
                totalNumbers = 5;
                displayTimeSec = 2;
                stepTimer = 0.006f;
                break;

            case 4: // несложно
                maxValueOperand = 9;
                totalNumbers = 6;
                displayTimeSec = 1;
                stepTimer = 0.006f;
                break;

            case 5: // несложно
                maxValueOperand = 9;
                totalNumbers = 7;
                displayTimeSec = 1;
                stepTimer = 0.006f;
                break;

            // Level 6 falls back to 5 numbers for 2 seconds after level 5 reached 7 numbers for 1
            // second. Levels 6 to 8 then repeat the values of levels 3 to 5.
            case 6: // несложно
                maxValueOperand = 9;
                totalNumbers = 5;
                displayTimeSec = 2;
                stepTimer = 0.006f;
                break;

            case 7: // несложно
                maxValueOperand = 9;
                totalNumbers = 6;
                displayTimeSec = 1;
                stepTimer = 0.006f;
                break;

            case 8: // несложно
                maxValueOperand = 9;
                totalNumbers = 7;
                displayTimeSec = 1;
                stepTimer = 0.006f;
                break;

            case 9: // несложно
                maxValueOperand = 9;
                totalNumbers = 7;
                displayTimeSec = 1;
                stepTimer = 0.006f;
                break;

            // Catches 0, negatives and every number from 10 up, giving the level 1 values.
            default: // несложно
                maxValueOperand = 9;
                totalNumbers = 3;
                displayTimeSec = 2;
                stepTimer = 0.006f;
                break;
        }
    }
    //////////////// К О Н Е Ц     И Г Р Ы /////////////////////////////////////
}
