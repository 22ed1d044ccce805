/*
 * Drives a step-by-step tutorial with one proceed button whose click listeners are replaced at
 * every step. Each step method starts one random event or power-up. It then rewires the button so
 * the next click shows the next instruction, removes this step's effect and starts the next step.
 * A toggle hides the button on each click, and a delayed toggle shows it again 0.5 s later. The
 * first step instead waits in Update for the player's first tap or mouse click, and the chain ends
 * by loading the Menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperiorTrialPlayerLoadingManager = SuperiorTrialPlayer.LoadingManager;

public class SuperiorTrialPlayerTutorialManager : MonoBehaviour, SuperiorTrialPlayerIStartable
{
    /// <summary>
    /// Only Shooting is read, by Update; the other values just record which step is running.
    /// </summary>
    private enum TutorialState {None, Shooting, RandomWalls, NoWalls, BouncyBullets, RandomExplosions, Volcano, DamageIncrease, HealthRegen, CooldownReduction, TripleShooting, Shield}
    private TutorialState tutorialState;
    /// <summary>
    /// Set on the first tap or click so the Shooting branch in Update runs its transition only
    /// once.
    /// </summary>
    private bool alreadyShot;

    [Header("UI")]
    [SerializeField] private Text instructionText;
    [SerializeField] private Button proceedButton;
    
    [Header("Instructions")]
    [SerializeField] private string[] instructions;
    /// <summary>
    /// Index of the shown instruction. Proceed runs 13 times over the whole chain: once for each
    /// listener set that contains it, plus the delayed call in Update. Starting from 0, the
    /// instructions array therefore needs at least 14 entries.
    /// </summary>
    private int instructionNum;

    [Header("Other Systems")]
    [SerializeField] private SuperiorTrialPlayerRandomEvents randomEvents;
    [SerializeField] private SuperiorTrialPlayerPowerUpManager powerUps;

    public void StartGame()
    {
        tutorialState = TutorialState.None;
        // The button starts hidden; the delayed ChangeProceedButton call below flips it to visible
        // after 1.5 s.
        proceedButton.gameObject.SetActive(false);
        instructionText.text = instructions[instructionNum].ToUpper();
        proceedButton.onClick.RemoveAllListeners();
        // UnityEvent listeners run in the order they were added, so a click enables the player,
        // shows the next instruction and then hides the button.
        proceedButton.onClick.AddListener(()=>StartShooting());
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        Invoke("ChangeProceedButton", 1.5f);
        // After 1 s the scene's random events and power-ups are halted, so from then on only the
        // step methods below start them.
        Invoke("StopRandomEvents", 1f);
        Invoke("StopPowerUps", 1f);
    }
    void StopRandomEvents()
    {
        randomEvents.StopEventsForTutorial();
    }
    void StopPowerUps()
    {
        powerUps.StopPowerUps();
    }
    public void ChangeProceedButton()
    {
        // This toggles rather than sets. Every step relies on the click hiding the button and a
        // delayed second call showing it, so one extra call leaves the button inverted for the
        // rest of the chain.
        proceedButton.gameObject.SetActive(!proceedButton.gameObject.activeInHierarchy);
    }
    public void Proceed()
    {
        instructionNum ++;
        instructionText.text = instructions[instructionNum].ToUpper();
    }
    public void StartShooting()
    {
        FindObjectOfType<SuperiorTrialPlayerPlayer>().isEnabled = true;
        // The state changes only after 0.2 s. By then the frame of the click that pressed the
        // button has passed, so that click's GetKeyDown is not counted as the first shot.
        Invoke("ChangeToShooting", 0.2f);
    }
    void ChangeToShooting()
    {
        tutorialState = TutorialState.Shooting;
    }
    void Update()
    {
        if (tutorialState == TutorialState.Shooting && !alreadyShot)
        {
            // A left mouse press or any touch counts; touchCount is read every frame, so a touch
            // already held when the state changes also triggers it.
            if (Input.touchCount > 0 || Input.GetKeyDown(KeyCode.Mouse0))
            {
                alreadyShot = true;
                tutorialState = TutorialState.RandomWalls;
                // The next instruction appears after 2 s and the button after 0.5 s; clicking the
                // button shows one more instruction and starts the wall step.
                Invoke("Proceed", 2f);
                
                proceedButton.onClick.RemoveAllListeners();
                proceedButton.onClick.AddListener(()=>Proceed());
                proceedButton.onClick.AddListener(()=>StartRandomWalls());
                proceedButton.onClick.AddListener(()=>ChangeProceedButton());
                Invoke("ChangeProceedButton", 0.5f);
            }
        }

        // Every bullet in the scene, new ones included, has its damage set to 0 each frame, so
        // tutorial shots deal no damage; an empty array skips the loop.
        SuperiorTrialPlayerBullet[] bullets = FindObjectsOfType<SuperiorTrialPlayerBullet>();
        if (bullets.Length != 0)
        {
            foreach(SuperiorTrialPlayerBullet b in bullets)
            {
                b.damage = 0;
            }
        }
    }
    public void StartRandomWalls()
    {
        // Each step method from here on follows the same pattern: start its effect, then wire the
        // next click to advance the text, remove this effect, start the next step and hide the
        // button.
        randomEvents.SpawnWalls();
        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>DestroyRandomWalls());
        proceedButton.onClick.AddListener(()=>NoWalls());
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        Invoke("ChangeProceedButton", 0.5f);
    }
    public void DestroyRandomWalls()
    {
        randomEvents.DestroySpawnedWalls();
    }
    public void NoWalls()
    {
        tutorialState = TutorialState.NoWalls;
        randomEvents.TeleportWalls();

        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>DestroyTeleportWalls());
        proceedButton.onClick.AddListener(()=>BouncyBullets());
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        Invoke("ChangeProceedButton", 0.5f);
    }
    public void DestroyTeleportWalls()
    {
        randomEvents.DestroyTeleportWalls();
    }
    public void BouncyBullets()
    {
        tutorialState = TutorialState.BouncyBullets;
        randomEvents.BouncyBullets();

        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>DestroyBouncyBullets());
        proceedButton.onClick.AddListener(()=>RandomExplosions());
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        Invoke("ChangeProceedButton", 0.5f);
    }
    public void DestroyBouncyBullets()
    {
        randomEvents.DestroyBouncyBullets();
    }
    public void RandomExplosions()
    {
        tutorialState = TutorialState.RandomExplosions;
        randomEvents.RandomExplosionsForTutorial();

        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>DestroyRandomExplosions());
        proceedButton.onClick.AddListener(()=>Volcano());
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        Invoke("ChangeProceedButton", 0.5f);
    }
    public void DestroyRandomExplosions()
    {
        randomEvents.DestroyRandomExplosions();
    }
    public void Volcano()
    {
        tutorialState = TutorialState.Volcano;
        randomEvents.Volcano();

        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>DestroyVolcano());
        proceedButton.onClick.AddListener(()=>DamageIncrease());
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        Invoke("ChangeProceedButton", 0.5f);
    }
    public void DestroyVolcano()
    {
        randomEvents.DestroyVolcano();
    }
    public void DamageIncrease()
    {
        tutorialState = TutorialState.DamageIncrease;
        // Power-up steps end their effect through CancelPowerUp on the next click rather than
        // through a separate destroy method.
        powerUps.StartPowerUp("DamageIncrease");

        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>powerUps.CancelPowerUp());
        proceedButton.onClick.AddListener(()=>HealthRegeneration());
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        Invoke("ChangeProceedButton", 0.5f);
    }
    public void HealthRegeneration()
    {
        tutorialState = TutorialState.HealthRegen;
        powerUps.StartPowerUp("HealthRegeneration");

        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>powerUps.CancelPowerUp());
        proceedButton.onClick.AddListener(()=>CooldownReduction());
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        Invoke("ChangeProceedButton", 0.5f);
    }
    public void CooldownReduction()
    {
        tutorialState = TutorialState.CooldownReduction;
        powerUps.StartPowerUp("CooldownReduction");

        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>powerUps.CancelPowerUp());
        proceedButton.onClick.AddListener(()=>TripleShooting());
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        Invoke("ChangeProceedButton", 0.5f);
    }
    public void TripleShooting()
    {
        tutorialState = TutorialState.TripleShooting;
        powerUps.StartPowerUp("TripleShooting");

        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>powerUps.CancelPowerUp());
        // The hide toggle is added before Shield here. Shield only schedules the show toggle, so
        // the button still ends up hidden and then shown.
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        proceedButton.onClick.AddListener(()=>Shield());
        Invoke("ChangeProceedButton", 0.5f);
    }

    public void Shield()
    {
        tutorialState = TutorialState.Shield;
        powerUps.StartPowerUp("Shield");

        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Proceed());
        proceedButton.onClick.AddListener(()=>powerUps.CancelPowerUp());
        proceedButton.onClick.AddListener(()=>ChangeProceedButton());
        proceedButton.onClick.AddListener(()=>ExitTutorial());
        Invoke("ChangeProceedButton", 0.5f);
    }
    public void ExitTutorial()
    {
        proceedButton.onClick.RemoveAllListeners();
        proceedButton.onClick.AddListener(()=>Exit());
        // The click that led here already hid the button, so this call shows it again, now wired
        // only to Exit.
        Invoke("ChangeProceedButton", 0.5f);
    }
    public void Exit()
    {
        // Looks up the loading manager at click time and loads the Menu scene.
        FindObjectOfType<SuperiorTrialPlayerLoadingManager>().Load("Menu");
    }
}
