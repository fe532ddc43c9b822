/*
 * Runs a race clock with a start countdown, an Escape pause menu and an end screen that keeps the
 * best time in PlayerPrefs. Start launches GameStart, which counts down, sets start and lets the
 * car drive through its Drivetrain component. Update advances pastTime only between GO! and the
 * finish. OnTriggerEnter sets the static isFinished flag, and OnGUI reads the shared flags to draw
 * the result, the record entry and the buttons.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class Timer : MonoBehaviour
{
    public string levelToLoad;
    public float pastTime = 0.0F;
    [NonSerialized]
    public static bool isFinished = false;
    public GUIText guiTime;
    public GUIText highScore;
    public GUISkin customSkin;
    public bool showMoreGui = false;
    public bool isVisible = true;
    public bool showTextField = true;
    public bool labelEnable = true;
    public bool start;
    public bool OnMenu = false;
    public Transform Checkpoint;
    public GUIText guiCountDown;
    public int countMax;
    int countDown = 0;
    public void Start()
    {
        guiCountDown.enabled = true;
        StartCoroutine(GameStart());
    }

    public virtual IEnumerator GameStart()
    {
        // Each step waits one scaled second, so pausing with timeScale 0 also halts the countdown;
        // a countMax of zero or less goes straight to GO!.
        countDown = countMax;
        while (countDown > 0)
        {
            guiCountDown.text = countDown.ToString();
            yield return new WaitForSeconds(1);
            countDown--;
        }

        guiCountDown.text = "GO!";
        yield return new WaitForSeconds(1);
        guiCountDown.enabled = false;
        start = true;
        // CanGO is set by name through the runtime, so this script needs no Drivetrain type.
        GameObject car = GameObject.FindWithTag("Car");
        Component drivingScript = car.GetComponent("Drivetrain");
        RuntimeServices.SetProperty(drivingScript, "CanGO", true);
    }

    public virtual void OnTriggerEnter(Collider trigger)
    {
        // The collider argument is ignored; any trigger entry ends the race once Checkpoint has
        // the Checked tag.
        if (Checkpoint.tag == "Checked")
        {
            isFinished = true;
            OnMenu = false;
        }
    }

    public virtual void Update()
    {
        // Holding Escape stops the clock, freezes scaled time and audio, and shows the button
        // panel with the OK button and labels hidden.
        if (Input.GetKey(KeyCode.Escape))
        {
            OnMenu = true;
            start = false;
            showMoreGui = true;
            isVisible = false;
            labelEnable = false;
            Time.timeScale = 0;
            AudioListener.pause = true;
        }

        if (!isFinished && start)
            pastTime += Time.deltaTime;
        guiTime.text = "Time elapsed\n" + pastTime.ToString();
    }

    public virtual void Awake()
    {
        // GetFloat gives 0 when no best time is stored yet.
        float score = PlayerPrefs.GetFloat("BestTime96");
        highScore.text = "Best Time\nTime: " + score + "\nName: " + PlayerPrefs.GetString("PlayerName");
    }

    public virtual void OnGUI()
    {
        GUI.skin = customSkin;

        if (isFinished || OnMenu)
        {
            // The high default makes the first finished run a record when nothing is stored.
            float OldScore = 9999.99F;
            string name = "Player";
            if (PlayerPrefs.HasKey("BestTime96"))
                OldScore = PlayerPrefs.GetFloat("BestTime96");
            if (PlayerPrefs.HasKey("PlayerName"))
                name = PlayerPrefs.GetString("PlayerName");
            // Ties count as a record, which keeps this branch steady: a 42.5 s run beats a stored
            // 50 and is written, and on the next GUI event 42.5 is not greater than 42.5.
            if (!(pastTime > OldScore) && !OnMenu)
            {
                PlayerPrefs.SetFloat("BestTime96", pastTime);
                if (labelEnable)
                {
                    GUI.Label(new Rect(((Screen.width / 2) - 240), (Screen.height - 400), 1000, 50), "New record! You completed the race in " + pastTime + " seconds.");
                    GUI.Label(new Rect(((Screen.width / 2) - 120), (Screen.height - 380), 1000, 50), "Please enter your name below:");
                }

                if (showTextField)
                {
                    // The name is capped at 25 characters and saved on every GUI event while the
                    // field shows; Return hides the field.
                    name = GUI.TextField(new Rect(((Screen.width / 2) - 90), (Screen.height - 350), 200, 30), name, 25);
                    PlayerPrefs.SetString("PlayerName", name);
                    if (Event.current.keyCode == KeyCode.Return)
                        showTextField = false;
                }
            }
            else
                if (labelEnable)
                    GUI.Label(new Rect(((Screen.width / 2) - 190), (Screen.height - 380), 1000, 50), "You completed the race in " + pastTime + " seconds!");
            if (isVisible)
            {
                // OK swaps the result labels for the button panel.
                if (GUI.Button(new Rect(((Screen.width / 2) - 130), (Screen.height - 300), 300, 40), "OK"))
                {
                    showMoreGui = true;
                    isVisible = false;
                    labelEnable = false;
                }
            }

            if (showMoreGui)
            {
                // RETURN only appears in the Escape menu.
                if (OnMenu) if (GUI.Button(new Rect(((Screen.width / 2) - 130), 160, 300, 40), "RETURN"))
                {
                    OnMenu = false;
                    // The clock runs again only once the countdown has finished and hidden itself.
                    start = !guiCountDown.enabled;
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                }

                if (GUI.Button(new Rect(((Screen.width / 2) - 130), 200, 300, 40), "TO MENU"))
                {
                    // Time scale and audio pause are global and survive a scene load, so both are
                    // reset before loading.
                    isFinished = false;
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    Application.LoadLevel(levelToLoad);
                }

                if (GUI.Button(new Rect(((Screen.width / 2) - 130), 240, 300, 40), "PLAY AGAIN"))
                {
                    isFinished = false;
                    Time.timeScale = 1;
                    AudioListener.pause = false;
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
        }
    }
}
