using UnityEngine;

/// <summary>
/// Swaps the start canvas for the play canvas and sets gameplayStart, which GUI_Controller waits
/// for.
/// </summary>
public class Game_Controller : MonoBehaviour
{

    public static bool gameplayStart = false;
    public GameObject startObject; //Canvaas Object which is to be destroyed
    public GameObject playObject; //Canvaas Object which is to be appeared

    //bool which tells when to load the play object
    public static bool loadScene;
    private bool loadcalled = true;

    void Awake()
    {
        loadcalled = true;
        loadScene = false;
    }

    // Use this for initialization
    void Start()
    {
        loadcalled = true;
        loadScene = false;
        gameplayStart = false;
        startObject.SetActive(true);
        playObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Any held left button or touch counts. loadcalled limits the swap to once, since
        // startObject is destroyed by it.
        if(Input.GetMouseButton(0))
        {
            loadScene = true;
        }
        if(loadScene && loadcalled)
        {
            startObject.SetActive(false);
            playObject.SetActive(true);
            Destroy(startObject);
            gameplayStart = true;
            loadcalled = false; //The load scene should only be called once thus making it false
        }
    }

    //Start ending Scene when crosssed
    void OnTriggerEnter(Collider col) { 
        if(col.transform.tag == "Player") {
            ScreenFade_New.New_endStarting = true;
        }
    }
}
