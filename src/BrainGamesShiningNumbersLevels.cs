/*
 * Picks, from a level number, how many cells may be selected in a shining-numbers game, alongside
 * fixed counts of 10 levels and 5 stages and a stepTimer. The constructor records the number and
 * runs CreateLevel once.
 */
using DG.Tweening;
using UnityEngine;

public class BrainGamesShiningNumbersLevels
{
    /// <summary>
    /// Equals levelNumber + 1 for levels 1 to 5, giving 2 to 6; every other number gets 2.
    /// </summary>
    internal int maxNumberSelectedCells = 0;
    internal int totalLevelsInGame = 0;
    internal int totalStagesInGame = 0;
    internal float stepTimer = 0.006f;

    private int levelNumber;

    /////////////////////// К О Н С Т Р У К Т О Р /////////////////////////////
    public BrainGamesShiningNumbersLevels (int levelNumberArgument)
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
        totalStagesInGame = 5;

        switch (levelNumber)
        {
            case 1:
                maxNumberSelectedCells = 2;
                stepTimer = 0.006f;
                break;

            case 2:
                maxNumberSelectedCells = 3;
                stepTimer = 0.006f;
                break;

            case 3:
                maxNumberSelectedCells = 4;
                stepTimer = 0.006f;
                break;

            case 4:
                maxNumberSelectedCells = 5;
                stepTimer = 0.006f;
                break;

            case 5:
                maxNumberSelectedCells = 6;
                stepTimer = 0.006f;
                break;

            default:
                maxNumberSelectedCells = 2;
                stepTimer = 0.006f;
                break;
        }
    }
    //////////////// К О Н Е Ц     И Г Р Ы /////////////////////////////////////
}
