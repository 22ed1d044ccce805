/*
 * Gives a min-and-max game its settings for a level number: an operand ceiling, an operator code
 * limit and a stepTimer. The constructor stores the number, and CreateLevel sets 10 levels and 6
 * stages and applies one of six cases.
 */
using DG.Tweening;
using UnityEngine;

public class BrainGamesMinAndMaxLevels
{
    internal int maxValueOperand = 0;
    /// <summary>
    /// 2 for levels 1 to 4 and the default, 4 for levels 5 and 6.
    /// </summary>
    internal int maxOperatorCode = 0;
    internal int totalLevelsInGame = 0;
    internal int totalStagesInGame = 0;
    internal float stepTimer = 0.006f;

    private int levelNumber;

    /////////////////////// К О Н С Т Р У К Т О Р /////////////////////////////
    public BrainGamesMinAndMaxLevels (int levelNumberArgument)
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
        totalStagesInGame = 6;

        switch (levelNumber)
        {
            case 1:
                maxValueOperand = 10;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;
            
            case 2:
                maxValueOperand = 20;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 3:
                maxValueOperand = 50;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            case 4:
                maxValueOperand = 100;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;

            // When the code rises to 4, the ceiling drops from 100 at level 4 to 30 at level 5,
            // then rises to 50 at level 6.
            case 5:
                maxValueOperand = 30;
                maxOperatorCode = 4;
                stepTimer = 0.006f;
                break;

            case 6:
                maxValueOperand = 50;
                maxOperatorCode = 4;
                stepTimer = 0.006f;
                break;

            // Catches 0, negatives and every number from 7 up with the level 1 values.
            default:
                maxValueOperand = 10;
                maxOperatorCode = 2;
                stepTimer = 0.006f;
                break;
        }
    }
    //////////////// К О Н Е Ц     И Г Р Ы /////////////////////////////////////
}
