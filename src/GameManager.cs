using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Com.LudumDare.Sacrifice{
// Story/Funny game script
public class GameManager : MonoBehaviour
{
    // Each action we did
    public static List<bool> actions = new List<bool>();

    // Timer informations
    public static float generalTimer;
    /// <summary>
    /// Copied into generalTimer on each new day.
    /// </summary>
    public float initialTimer;

    // Joker informations
    public static int dailyJoker;
    /// <summary>
    /// Daily joker count before the late-day reduction; the result is always clamped to 0-4.
    /// </summary>
    public int initialJoker;

    // Money informations
    public static int currentMoney;
    public int loseMoney;
    public int gainMoney;

    // Days informations
    public static int day;

    // Can we beign a new session
    public static bool timerLaunched;

    // is steve arrived
    public static bool isStevePassed;

    // Panels references
    public GameObject gamePanel;
    public GameObject storyPanel;
    public GameObject gameoverPanel;

    // Is the tutorial passed
    public static bool tutorialPassed;

    // Current type of object the player is holding
    public enum ObjectType {None, Weapon, Part, Balm}
    public static ObjectType currentType;

    // Which one is selected
    public static int objectID;

    // All jokers references
    public GameObject[] jokerList;

    // All pople models
    public GameObject[] bodies;

    // The person who is displayed
    public GameObject currentBody;

    // The manual model
    public GameObject tutoMan;
    public GameObject spawnParent;

    // Reference to blood particle
    public GameObject bloodImpact;

    // Will coroutine be done multiple time
    public static Coroutine bodyCoroutine;

    // Awake is called before the first frame update
    void Awake()
    {
        NewGame();
    }

    /// <summary>
    /// Desactivate all jokers
    /// </summary>
    void Start()
    {
        // Replaces any array set in the inspector with every object tagged "joker"; only active
        // objects are found.
        jokerList = GameObject.FindGameObjectsWithTag("joker");

        foreach(GameObject go in jokerList)
        {
            go.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The session is launched by the player
        if(timerLaunched)
        {
            // Counts down only after the player starts the day; the tutorial keeps it frozen.
            generalTimer -= Time.deltaTime;
        }

        // Timer is finished, it's the end of the day
        if(generalTimer < 0)
        {
            // Reset before NewDay, which also resets it to initialTimer, so the check does not
            // fire again on the next frame.
            generalTimer = 0; // Force clamp timer
            NewDay();
            gamePanel.SetActive(false);
            storyPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Use CoRotine...
    /// </summary>
    public void NextBody()
    {
        // Guards against judging the same person twice while a judgement is already running; every
        // path sets it back to null.
        if(bodyCoroutine == null)
        bodyCoroutine = StartCoroutine(BodyFinished());
    }

    /// <summary>
    /// The current person has been judged
    /// </summary>
    /// <returns></returns>
    public IEnumerator BodyFinished()
    {
        // Can't do that when tutorail passed
        if(!currentBody.GetComponent<BodySettings>().tutorialMan)
        {
            // If we did something wrong for this person
            if(actions.Contains(false) ||
                currentBody.GetComponent<BodySettings>().actionNeeded != actions.Count)
            {
                // Then we need a joker point
                if(dailyJoker > 0)
                {
                    dailyJoker--;
                }
                else // Or lose money
                {
                    currentMoney -= loseMoney;

                    // Game over only on money below zero; exactly zero still plays on.
                    if(currentMoney < 0)
                    {
                        gameoverPanel.SetActive(true);
                        timerLaunched = false;
                    }
                }
                
            }
            else // Or obtain money if we did something right's
            {
                currentMoney += gainMoney;
            }

            // A zero wait only pushes the destroy and spawn to the next frame.
            yield return new WaitForSeconds(0);

            Destroy(currentBody);
            NewBody();

        }
        else // Manage the tutorial person
            {
                // Only a correct action ends the tutorial; otherwise the same person stays and may
                // be tried again.
                if(actions.Contains(true)) // Le test vient de finir donc on récompense si le joueur à rempli son objectif
                {
                    currentMoney += gainMoney;

                    bodyCoroutine = null;
                    tutorialPassed = true;
                    timerLaunched = true;
                    Destroy(currentBody);
                    NewBody();
                }
                else // On attend que le joueur appuie sur le bouton
                {
                    bodyCoroutine = null;
                }
            }
    }

    /// <summary>
    /// Spawn a new person
    /// </summary>
    public void NewBody()
    {
        int id = 0;

        // Story construction
        if(isStevePassed) // we are killing steve
        {
            // Excludes the last two bodies, so Steve (the last one) never comes again once he has
            // passed.
            id = Random.Range(0, bodies.Length - 2);
        }
        else if(day <= 6) // we are in a progression time
        {
            // The range grows with the day: on day 3 ids are 0-5, and the clamp keeps the index
            // inside the array.
            id = Mathf.Clamp(Random.Range(0, day * 2), 0, bodies.Length - 1);
        }
        else // were are in the last step of the story
        {
            // Excludes only the last index, so Steve cannot come through this branch and appears
            // only during the early-day range.
            id = Random.Range(0, bodies.Length - 1);
        }

        // The person spawn
        if(tutorialPassed)
        {
            // The index is picked first, even in the tutorial, and can still set isStevePassed
            // below.
            currentBody = Instantiate(bodies[id], spawnParent.transform);
        }
        else
        {
            currentBody = Instantiate(tutoMan, spawnParent.transform);
        }

        // Reset actions
        actions = new List<bool>();

        // Reset selectable items the player can get
        currentType = ObjectType.None;
        objectID = 0;

        // Reaching the final body marks Steve as having passed, which changes the range of later
        // picks.
        if(id == bodies.Length - 1)
        {
            isStevePassed = true;
        }
        bodyCoroutine = null;
    }

    /// <summary>
    /// A new game beign and reseted
    /// </summary>
    public void NewGame()
    {
        // The statics live beyond scene reloads, so every one that matters has to be reset here.
        tutorialPassed = false;
        isStevePassed = false;
        day = 0;
        currentMoney = 0;
        NewDay();
    }

    /// <summary>
    /// The day is finishing
    /// </summary>
    public void NewDay()
    {
        day ++;
        Destroy(currentBody);
        currentType = ObjectType.None;
        objectID = 0;
        timerLaunched = false;
        generalTimer = initialTimer;
        // Jokers drop by one per day after day 6; for example initialJoker 3 on day 8 gives 3 - 2
        // = 1, and the value always stays between 0 and 4.
        dailyJoker = (int) Mathf.Clamp(initialJoker - Mathf.Clamp(day-6, 0, Mathf.Infinity), 0, 4);
        // On the first call from Awake this is still the inspector array, because Start has not
        // filled it yet.
        foreach(GameObject joker in jokerList)
        {
            joker.SetActive(false);
        }
        bodyCoroutine = null;
        NewBody();
    }

    /// <summary>
    /// Called from StartButton when tutorial beign passed
    /// </summary>
    public void TimerLauncher()
    {
        if(tutorialPassed)
        timerLaunched = true;
    }
}
}
