using UnityEngine;
using System.Collections;

/// <summary>
/// In-game overlay. Every Rect is laid out on a 1024 by 728 canvas and scaled to the real screen in
/// OnGUI. The static flags are shared with other scripts and keep their values across scene loads,
/// so they are reset on every load.
/// </summary>
public class GUI_Controller : MonoBehaviour
{
    public Vector3 scale;
    public float originalWidth = 1024; //Giving the scale size or actually know the pixel width of the phone
    public float originalHeight = 728; //Giving the scale size or actually know the pixel height of the phone
    //Gui Style have to declare for use
    public GUIStyle empty;       //For giving the null style
    public static bool pause;   //For checking wether the pause is open or not
    public static bool resume;  //For checking wether the resume button is active or not
    public static bool gameover = true;  //For checking wether the gameover button is active or not
    public static bool gamestart = true; //For checking wether the start button is active or not
    public static bool saveMe = true; //For checking whether the save me offer is still open
    public static bool missionfailed; //For checking whether the mission is failed or not
    public static bool treeCollision; //For checking whether to show Shop gameover or Tree gameover
    /// <summary>
    /// Holds the new cash total after the payout, not only what this run earned.
    /// </summary>
    private int earnedcash; // To know how much cash is eared by the user in the gameplay
    public GUIStyle pausebtnstyle; // if the pause button is clicked
    public GUIStyle homestyle; // if the home button is clicked
    public GUIStyle resumestyle; // if the resume button is clicked
    public GUIStyle retrystyle; // if the retry button is clicked
    public GUIStyle buystyle; // if the buy button is clicked
    public GUIStyle textstyle; //for displaying text values
    public GUIStyle cashStyle; //for dispaying the cash earned
    public Texture gameOverBG; //Game Over Banner
    public Texture gameOverWarning; //Warning Banner
    public Texture gameOverTreeWarning; //Tre Banner
    public Texture pauseBG; // Pause Banner
    public Texture counterbg; //left top counter banner
    public GUIText Timer; // Creating Timer
    private float startTime; // Time at which the level started
    private int time; //For displaying the time
    public static int KilledAnimals; //For displaying the enemy kills

    public static int safeCollision; //For displaying the enemy accesssoris

    public Texture helmat;
    public Texture jacket;
    public Texture shoes;

    private int highscore;
    private int newscore;

    private int TotalKills;
    private int newkills;

    public GameObject runningSound; // Sound when the game is started to play
    public GameObject pauseSound; // Sound when paused

    public static bool gameplayLevel; //Playing a sound for gameplay
    public static bool saveMeReloaded; //Called when using save me button
    private GameObject deadPlayer; //Finding the deadplayer for destroying
    public GameObject Player;
    public CharacterController PlayerCC;

    private int aTime;
    public Texture saveMeTexture;
    /// <summary>
    /// True until the death payout has run. OnGUI is called several times per frame, so without
    /// this flag the payout would repeat.
    /// </summary>
    private bool payoutPending = true;
    public GUIStyle saveMEStyle;
    /// <summary>
    /// True when the next death should stamp a new countdown start into aTime.
    /// </summary>
    private bool atimestart = true;
    public static bool savePlayerDeath;
    private string treeaccess = string.Empty;

    public GameObject screamSound; //For Run
    public GameObject DogEatingSound; //For Run
    public GameObject Ad; //Shown while paused or dead

    /// <summary>
    /// Static fields, stored preferences and Time.timeScale survive Application.LoadLevel. Retry
    /// from the pause screen leaves timeScale at 0 and "startrunning" at 1, so these resets keep a
    /// retry from starting paused, failed, on the game over screen or with the dogs running.
    /// </summary>
    void Awake()
    {
        atimestart = true;
        aTime = 0;
        savePlayerDeath = false;
        saveMe = true;
        saveMeReloaded = false;
        gameplayLevel = false;
        highscore = PlayerPrefs.GetInt("HighScore");
        newscore = 0;
        newkills = 0;
        TotalKills = PlayerPrefs.GetInt("TotalKills");
        treeCollision = false;
        startTime = Time.time;
        time = 0;
        KilledAnimals = 0;
        payoutPending = true;
        earnedcash = 0; //Setting the cash earned as 0
        gamestart = true;
        PlayerPrefs.SetInt("startrunning", 0);
        gameover = false;
        Time.timeScale = 1;
        pause = false;
        resume = true;
        missionfailed = false;
        treeaccess = PlayerPrefs.GetString("access");
        // The owned-gear string is copied to "access_", and its length is kept in safeCollision.
        // The HUD checks that copy for the letters h, j and s. An empty string gives 0 and hides
        // every gear icon.
        PlayerPrefs.SetString("access_", treeaccess);
        safeCollision = treeaccess.Length;
        Timer.gameObject.SetActive(true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    // Use this for initialization
    void Start()
    {
        highscore = PlayerPrefs.GetInt("HighScore");
        newscore = 0;
        newkills = 0;
        TotalKills = PlayerPrefs.GetInt("TotalKills");
        treeCollision = false;
        startTime = Time.time; //Getting the start Time
        time = 0;
        KilledAnimals = 0; //Killed animals set to 0
        payoutPending = true;
        earnedcash = 0; //Setting the cash earned as 0
        gamestart = true;
        gameover = false;
        Time.timeScale = 1; //Time should always be 1
        pause = false;
        resume = true;
        missionfailed = false;
        treeaccess = PlayerPrefs.GetString("access");
        PlayerPrefs.SetString("access_", treeaccess);
        safeCollision = treeaccess.Length;
        Timer.gameObject.SetActive(true);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Update is called once per frame
    void Update()
    {
        // Acts only after Game_Controller has switched to the play canvas. The first such frame
        // hides the Timer and clears gamestart, and gameover being true holds this step back.
        // After that, "startrunning" is written every frame, as 1 while gamestart is false.
        if(Game_Controller.gameplayStart)
        {
            if (!gameover && gamestart) //For displaying the timer
            {
                Timer.gameObject.SetActive(false);
                gamestart = false;
            }

            if (!gamestart) //Calling the startrunning state to make the animals start running
            {
                PlayerPrefs.SetInt("startrunning", 1);
            }
            else if (gamestart)
            {
                PlayerPrefs.SetInt("startrunning", 0);
            }
        }
        
    }

    void OnGUI() //Gui calling functions where go are designed according to the phones screen height and width
    {
        // Float division: a 2048 by 1456 screen gives a scale of (2, 2), so a Rect at x = 100
        // lands at pixel 200.
        scale.x = Screen.width / originalWidth; // Calculating ScaleX
        scale.y = Screen.height / originalHeight; // Calculating scaleY
        scale.z = 1;
        // GUI.matrix is shared by all OnGUI calls, so it is put back at the end for other scripts.
        var svMat = GUI.matrix; // Saving current matrix
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

        // Nothing is drawn before gameplay starts, or once retry, home or a shop has set gamestart
        // for the reload.
        if (!gamestart)
        {
            if (resume)
            {
                GUI.DrawTexture(new Rect(0, 70, 200, 150), counterbg); //Showing counter banner at the top left
                GUI.Label(new Rect(70, 93, 200, 50), KilledAnimals.ToString(), textstyle); //Label or counter for the killedanimals
                GUI.Label(new Rect(70, 173, 200, 50), Controller.travelleddistance.ToString(), textstyle); //Counter for the travelled distance
                
                if (safeCollision > 0) //If save collisions is greater than 0
                {
                    if (PlayerPrefs.GetString("access_").Contains("h"))
                    {
                        GUI.DrawTexture(new Rect(10, 230, 60, 65), helmat); //showing helmet
                    }

                    if (PlayerPrefs.GetString("access_").Contains("j"))
                    {
                        GUI.DrawTexture(new Rect(70, 230, 60, 65), jacket); // showing jacket
                    }

                    if (PlayerPrefs.GetString("access_").Contains("s"))
                    {
                        GUI.DrawTexture(new Rect(130, 230, 60, 65), shoes); //showing shoes or tags
                    }
                }


                if (!missionfailed)
                {
                    // Hidden once the player is dead, so the pause screen can't open over the
                    // revive offer or the game over screen.
                    if (GUI.Button(new Rect(originalWidth - 100, 100, 71f, 71f), "", pausebtnstyle)) //pause button
                    {
                        runningSound.SetActive(false);
                        pauseSound.SetActive(true);
                        gameover = true;
                        // A timeScale of 0 freezes scaled time. Setting gameover to true keeps
                        // Update from touching gamestart while paused.
                        Time.timeScale = 0;
                        resume = false;
                        pause = true;
                        Ad.SetActive(true);
                    }
                }
            }

            if (pause) //if pause button is clicked
            {
                GUI.DrawTexture(new Rect((originalWidth / 2) - 275.5f, (originalHeight / 2) - 212.5f, 551, 425), pauseBG); //Display the pause screen banner
                if (GUI.Button(new Rect((originalWidth / 2) - 139, (originalHeight / 2) - 50, 278, 58), "", resumestyle)) //If resume button is clicked
                {
                    gameover = false;
                    Time.timeScale = 1;
                    resume = true;
                    pause = false;
                    Ad.SetActive(false);
                    runningSound.SetActive(true);
                    pauseSound.SetActive(false);
                }

                // Leaving from pause only saves the distance as high score when it is higher. This
                // run's cash and kills are not paid out.
                if (GUI.Button(new Rect((originalWidth / 2) - 139, (originalHeight / 2) + 30, 278, 58), "", retrystyle)) //If retry button is clicked
                {
                    gamestart = true;
                    newscore = Controller.travelleddistance;
                    if (newscore > highscore)
                    {
                        highScore(newscore);
                    }
                    Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                    Handheld.StartActivityIndicator();
                    // The reloaded scene runs Awake again, which puts timeScale back to 1.
                    Application.LoadLevel(Application.loadedLevel);
                }

                if (GUI.Button(new Rect((originalWidth / 2) - 100.5f, (originalHeight / 2) + 110, 201, 61), "", homestyle)) //If home button is clicked
                {
                    gamestart = true;
                    gameplayLevel = true;
                    newscore = Controller.travelleddistance;
                    if (newscore > highscore)
                    {
                        highScore(newscore);
                    }
                    Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                    Handheld.StartActivityIndicator();
                    // Menu has no GUI_Controller to undo the pause, so time restarts here.
                    Time.timeScale = 1;
                    Application.LoadLevel("Menu");
                }
            }

            if (missionfailed) //If mission failed/Player is Dead
            {
                Ad.SetActive(true);

                if (saveMe)
                {
                    // The start is stamped once per death. A revive sets atimestart again, so a
                    // later death gets a fresh countdown.
                    if (atimestart)
                    {
                        aTime = (int)Time.time;
                        atimestart = false;
                    }
                    // Whole seconds left, shown while more than 1 remains. With aTime at 100, a
                    // Time.time of 105.4 leaves 3. At 107.0 it leaves 1, and the offer closes for
                    // good, about seven seconds in all.
                    int time = (int)Time.time - aTime;
                    time = 8 - time;
                    if (time > 1)
                    {
                        GUI.DrawTexture(new Rect((originalWidth / 2) - 225, (originalHeight / 2) - 150, 450, 300), saveMeTexture); //Showing Gameover bg
                        // The button is drawn on every pass, but a click only counts with more
                        // than 800 cash. The revive costs exactly 800, so the balance stays above
                        // zero.
                        if (GUI.Button(new Rect((originalWidth / 2) - 140, (originalHeight / 2) - 20, 280, 120), "", saveMEStyle) && PlayerPrefs.GetInt("cash") > 800) //if save me button is clicked
                        {
                            PlayerDeath.deadplayer = false;
                            gameover = false;
                            gamestart = false;
                            PlayerCC.enabled = true;
                            // Expects one object tagged DeadPlayer to exist here. It is destroyed
                            // after the live Player is re-enabled and set back 4 units along z.
                            deadPlayer = GameObject.FindGameObjectWithTag("DeadPlayer");
                            saveMeReloaded = true;
                            Player.SetActive(true);
                            Player.transform.position = new Vector3(Player.transform.position.x, Player.transform.position.y, Player.transform.position.z - 4);
                            Destroy(deadPlayer.gameObject);
                            PlayerPrefs.SetInt("startrunning", 1);
                            SceneFadeInOut.endStarting = false;
                            SceneFadeInOut.sceneStarting = true;
                            SceneFadeInOut.savemeCalled = true;
                            atimestart = true;
                            // Stays true for four seconds of scaled time after the revive, until
                            // waitForDeathEnabled clears it.
                            savePlayerDeath = true;
                            StartCoroutine(waitForDeathEnabled());
                            screamSound.SetActive(false);
                            DogEatingSound.SetActive(false);
                            int currentCash = PlayerPrefs.GetInt("cash");
                            currentCash = currentCash - 800;
                            PlayerPrefs.SetInt("cash", currentCash);
                            // Clearing missionfailed ends this block. saveMe stays true, so a
                            // later death gets the offer again.
                            missionfailed = false;
                            Ad.SetActive(false);
                        }
                    }
                    else
                    {
                        saveMe = false;
                    }
                }

                if (!saveMe)
                {
                    gameover = true;
                    // Pays out once per scene load. Cash gains kills × 5 + distance × 2, so 12
                    // kills and 300 distance add 660. Total kills and any higher distance are
                    // saved in the same pass.
                    if(payoutPending)
                    {
                        runningSound.SetActive(false);
                        earnedcash = PlayerPrefs.GetInt("cash") + ((KilledAnimals * 5) + (Controller.travelleddistance * 2)); //Getting the total of cash till now and adding the cash earned on the gameplay
                        PlayerPrefs.SetInt("cash", earnedcash); //Adding the cash earned
                        newkills = KilledAnimals;
                        TotalKills = TotalKills + newkills;
                        EnemyKilled(TotalKills);
                        newscore = Controller.travelleddistance;
                        if (newscore > highscore)
                        {
                            highScore(newscore);
                        }
                        payoutPending = false;
                    }
                    // The cash label reads PlayerPrefs after the payout, so it shows the new
                    // total.
                    GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), gameOverBG); //Showing Gameover bg
                    GUI.Label(new Rect(originalWidth / 2 + 30, (originalHeight / 2) - 147, 100, 50), KilledAnimals.ToString(), cashStyle); //Adding text for the enemies killed banner
                    GUI.Label(new Rect(originalWidth / 2 + 30, (originalHeight / 2) - 84, 100, 50), Controller.travelleddistance.ToString(), cashStyle); //Adding text to browsed distance banner
                    GUI.Label(new Rect(originalWidth / 2 + 30, (originalHeight / 2) - 20, 100, 50), PlayerPrefs.GetInt("cash").ToString(), cashStyle); //Adding text to total cash banner

                    // treeCollision picks both the warning banner and the shop the buy button
                    // opens: WeaponShop when false, AccessShop when true.
                    if (!treeCollision)
                    {
                        GUI.DrawTexture(new Rect((originalWidth / 2) - 212, (originalHeight / 2) + 50, 424, 124), gameOverWarning); //Showing warning button
                        if (GUI.Button(new Rect((originalWidth / 2) - 166, (originalHeight / 2) + 180, 332, 88), "", buystyle)) //if Buy button is clicked
                        {
                            gamestart = true;
                            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                            Handheld.StartActivityIndicator();
                            Application.LoadLevel("WeaponShop");
                        }
                    }
                    else if (treeCollision)
                    {
                        GUI.DrawTexture(new Rect((originalWidth / 2) - 212, (originalHeight / 2) + 50, 424, 124), gameOverTreeWarning); //Showing warning tree button
                        if (GUI.Button(new Rect((originalWidth / 2) - 166, (originalHeight / 2) + 180, 332, 88), "", buystyle)) //if Buy button is clicked
                        {
                            gamestart = true;
                            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                            Handheld.StartActivityIndicator();
                            Application.LoadLevel("AccessShop");
                        }
                    }

                    if (GUI.Button(new Rect(5, originalHeight - 78, 278, 58), "", retrystyle)) //if retry button is clicked
                    {
                        gamestart = true;
                        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                        Handheld.StartActivityIndicator();
                        Application.LoadLevel(Application.loadedLevel);
                    }

                    if (GUI.Button(new Rect(originalWidth - 206, originalHeight - 80, 201, 61), "", homestyle)) //if home button is clicked
                    {
                        // gameplayLevel makes Menu_Animation skip the intro story on the menu.
                        gameplayLevel = true;
                        gamestart = true;
                        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                        Handheld.StartActivityIndicator();
                        Application.LoadLevel("Menu");
                    }
                }
            }
        }

        GUI.matrix = svMat; // Restoring the matrix
    }

    private void highScore(int newhigh)
    {
        PlayerPrefs.SetInt("HighScore", newhigh); //Setting the highscore
    }

    private void EnemyKilled(int newtotal)
    {
        PlayerPrefs.SetInt("TotalKills", newtotal); //Setting the total kills
    }

    IEnumerator waitForSaveMe()
    {
        yield return new WaitForSeconds(3);
        saveMe = false;
    }

    IEnumerator waitForDeathEnabled()
    {
        yield return new WaitForSeconds(4);
        savePlayerDeath = false;
    }
}
