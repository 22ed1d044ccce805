/*
 * Switches off or stops the per-game placeholder components that sit on this same GameObject. One
 * method disables all thirteen placeholder components at once. The other takes a game's display
 * name, picks the one matching component, and calls its StopWork method.
 */
using UnityEngine;

public class BrainGamesInterfacePlaceholderManager : MonoBehaviour
{
    /// <summary>
    /// Every lookup uses GetComponent on this GameObject, so all thirteen placeholder components
    /// must be attached here. If one is missing, GetComponent returns null and setting enabled
    /// throws, which leaves the later components in the list still enabled. Setting enabled to
    /// false stops Unity from calling that component's Update-style callbacks.
    /// </summary>
    public void DisableAllPlaceholders()
    {
        GetComponent<BrainGamesCalculationInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesChooseASymbolInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesChooseANumberInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesCountingPicturesInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesMovingNumbersInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesFlashingNumbersInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesColorfulNumbersInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesShiningNumbersInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesMinAndMaxInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesGroupCountingInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesThreeNumbersInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesEquationInterfacePlaceholder>().enabled = false;
        GetComponent<BrainGamesChoose2SymbolsInterfacePlaceholder>().enabled = false;
    }

    /// <summary>
    /// Matches namePlaceholder against exact, case-sensitive display names, so "Min and Max"
    /// reaches BrainGamesMinAndMaxInterfacePlaceholder, while "min and max" or "MinAndMax" falls
    /// through to the default case. Only the one matched component is stopped, and its enabled
    /// state is not changed here.
    /// </summary>
    public void PlaceholderStopWork(string namePlaceholder)
    {
        switch (namePlaceholder)
        {
            case "Calculation":
                GetComponent<BrainGamesCalculationInterfacePlaceholder>().StopWork();
                break;

            case "Choose a symbol":
                GetComponent<BrainGamesChooseASymbolInterfacePlaceholder>().StopWork();
                break;

            case "Choose a number":
                GetComponent<BrainGamesChooseANumberInterfacePlaceholder>().StopWork();
                break;

            case "Counting pictures":
                GetComponent<BrainGamesCountingPicturesInterfacePlaceholder>().StopWork();
                break;

            case "Moving numbers":
                GetComponent<BrainGamesMovingNumbersInterfacePlaceholder>().StopWork();
                break;

            case "Flashing numbers":
                GetComponent<BrainGamesFlashingNumbersInterfacePlaceholder>().StopWork();
                break;

            case "Colorful numbers":
                GetComponent<BrainGamesColorfulNumbersInterfacePlaceholder>().StopWork();
                break;

            case "Shining numbers":
                GetComponent<BrainGamesShiningNumbersInterfacePlaceholder>().StopWork();
                break;

            case "Min and Max":
                GetComponent<BrainGamesMinAndMaxInterfacePlaceholder>().StopWork();
                break;

            case "Group counting":
                GetComponent<BrainGamesGroupCountingInterfacePlaceholder>().StopWork();
                break;

            case "Three numbers":
                GetComponent<BrainGamesThreeNumbersInterfacePlaceholder>().StopWork();
                break;

            case "Equation":
                GetComponent<BrainGamesEquationInterfacePlaceholder>().StopWork();
                break;

            case "Choose 2 symbols":
                GetComponent<BrainGamesChoose2SymbolsInterfacePlaceholder>().StopWork();
                break;

            // A null or unknown name only logs an error. No placeholder is stopped, and the caller
            // gets no return value to detect the miss.
            default:
                Debug.LogError("PlaceholderStopWork: incorrect value namePlaceholder");
                break;
        }
    }
}
