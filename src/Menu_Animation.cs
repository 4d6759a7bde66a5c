/*
 * Plays an intro flythrough for the menu scene, moving this object toward point1 through point5 in
 * turn while a typewriter caption reveals three messages one letter per frame. Update drives both:
 * the stage counter no picks the target point, and on arrival a wait coroutine hides that stage's
 * dogs or zombies and advances no, sometimes also switching textno to the next message. OnGUI
 * draws the growing caption only while menuGUI is false. A click, a touch, reaching point5, or
 * entering from a scene whose static flag is set makes menuGUI true, which ends the flythrough.
 */
using UnityEngine;
using System.Collections;
public class Menu_Animation : MonoBehaviour {

    private Vector3 scale;
    private float originalWidth = 1024; //With Of Screen
    private float originalHeight = 768; //Height of Screen
    /// <summary>
    /// Static, so it keeps its value across scene loads; Start resets it before checking the other
    /// scenes' flags.
    /// </summary>
    public static bool menuGUI = false; //True if needed to disable particular things in the scene
    public Transform point1; //the transform which has to be moved
    public Transform point2; //the transform which has to be moved
    public Transform point3; //the transform which has to be moved
    public Transform point4; //the transform which has to be moved
    public Transform point5; //the Tranform which has to be moved
    private float distance;
    /// <summary>
    /// Stage counter from 1 to 5; each value selects which point Update steers toward.
    /// </summary>
    private int no = 1; //the True one to check which is going to move
    public GameObject point2dog1;
    public GameObject point2dog2;
    public GameObject point3dog1;
    public GameObject point3dog2;
    public GameObject point3dog3;
    public GameObject point4zombie1;
    public GameObject point4zombie2;
    public GameObject point4zombie3;
    public GameObject point4zombie4;

    public GUIStyle Tesxtstyles;

    private string message1 = "Your Jungle Camp is in \ndanger.";
    private string message2 = "Infected Dogs and Zombies \nknow you are here.";
    private string message3 = "Run if you can!";
    private string currentWord = string.Empty;
    public float letterPause = 0.001f;
    /// <summary>
    /// Selects which message Update types next; isCalled keeps each message's coroutine from
    /// starting more than once.
    /// </summary>
    private int textno = 1;
    private bool textshow = true;
    private bool textshow2 = true;
    private bool isCalled;

    // Use this for initialization
    void Start()
    {
        no = 1;
        textno = 1;
        menuGUI = false;
        textshow = true;
        textshow2 = true;
        // Any of these static flags marks a return from shop, gameplay or settings, so the intro
        // is skipped and the camera goes straight to point1.
        if (Shop_Controller.shopLevel)
        {
            menuGUI = true;
        }
        else if (GUI_Controller.gameplayLevel)
        {
            menuGUI = true;
        }
        else if (Setting_Controller.settingLevel)
        {
            menuGUI = true;
        }
        else
        {
            menuGUI = false;
        }
    }

    IEnumerator TypeText1()
    {
        // Appends to currentWord rather than replacing it, so the caption grows letter by letter
        // until the message is complete.
        foreach (char letter in message1.ToCharArray())
        {
            currentWord += letter;
            // Yielding 0 waits one frame, so typing speed follows frame rate: 23 characters take
            // 23 frames, about 0.4 seconds at 60 fps.
            yield return 0;
        }
    }
    IEnumerator TypeText2()
    {
        foreach (char letter in message2.ToCharArray())
        {
            currentWord += letter;
            yield return 0;
        }
    }
    IEnumerator TypeText3()
    {
        foreach (char letter in message3.ToCharArray())
        {
            currentWord += letter;
            yield return 0;
        }
    }

    void OnGUI()
    {
        // Layout uses a virtual 1024 by 768 canvas; on a 2048 by 1536 screen the scale is 2, so
        // the label at x 15, y 434 lands at 30, 868 in pixels.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight; // Calculating scaleY
        scale.z = 1;
        var svMat = GUI.matrix; // Saving current matrix
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        if (!menuGUI)
        {
            GUI.Label(new Rect(15, (originalHeight / 2) + 50, 200, 30), currentWord, Tesxtstyles);
        }

        GUI.matrix = svMat; // Restoring the matrix

    }

    // Update is called once per frame
    void Update()
    {
        if (!menuGUI)
        {
            if (textno == 1)
            {
                if (!isCalled)
                {
                    isCalled = true;
                    StartCoroutine(TypeText1());
                }
            }
            else if (textno == 2)
            {
                if (!isCalled)
                {
                    isCalled = true;
                    StartCoroutine(TypeText2());
                }
            }
            else if (textno == 3)
            {
                if (!isCalled)
                {
                    isCalled = true;
                    StartCoroutine(TypeText3());
                }
            }
        }
        // Either a mouse click or a touch skips the intro; both set the same flag.
        if (Input.GetMouseButtonDown(0))
        {
            menuGUI = true;
        }
        if (Input.touchCount > 0)
        {
            menuGUI = true;
        }

        // Runs every frame while skipped, so the object stays pinned at point1 and every dog and
        // zombie stays hidden.
        if (menuGUI)
        {
            transform.position = point1.position;
            transform.rotation = point1.rotation;
            point2dog1.SetActive(false);
            point2dog2.SetActive(false);
            point3dog1.SetActive(false);
            point3dog2.SetActive(false);
            point3dog3.SetActive(false);
            point4zombie1.SetActive(false);
            point4zombie2.SetActive(false);
            point4zombie3.SetActive(false);
            point4zombie4.SetActive(false);
        }

        if (!menuGUI)
        {
            if (no == 1)
            {
                distance = (point1.position - transform.position).magnitude;
                if (distance > 2f)
                {

                    // The object turns only partway each frame (Slerp by 2 × deltaTime) and always
                    // moves along its current facing, so it travels a curve instead of a straight
                    // line toward the point.
                    Vector3 pos = point1.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pos), 2f * Time.deltaTime);
                    transform.position += transform.forward * 3.5f * Time.deltaTime;
                }
                else
                {
                    // Arrival at point1 is within 2 units; stages 2 to 4 use 5 units and point5
                    // uses 1 unit before the next step.
                    StartCoroutine(waitforone());
                }
            }

            if (no == 2)
            {
                distance = (point2.position - transform.position).magnitude;
                if (distance > 5f)
                {
                    Vector3 pos = point2.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pos), 2f * Time.deltaTime);
                    transform.position += transform.forward * 3.5f * Time.deltaTime;
                }
                else
                {
                    StartCoroutine(waitfortwo());
                }
            }
            if (no == 3)
            {
                distance = (point3.position - transform.position).magnitude;
                if (distance > 5f)
                {
                    Vector3 pos = point3.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pos), 2f * Time.deltaTime);
                    transform.position += transform.forward * 4.5f * Time.deltaTime;
                }
                else
                {
                    StartCoroutine(waitforthree());
                }
            }
            if (no == 4)
            {
                distance = (point4.position - transform.position).magnitude;
                if (distance > 5f)
                {
                    Vector3 pos = point4.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pos), 2f * Time.deltaTime);
                    transform.position += transform.forward * 4.5f * Time.deltaTime;
                }
                else
                {
                    StartCoroutine(waitforfour());
                }
            }
            if (no == 5)
            {
                distance = (point5.position - transform.position).magnitude;
                // Reaching point5 is the final stage: it sets menuGUI, which stops the caption and
                // all further movement.
                if (distance > 1f)
                {
                    Vector3 pos = point5.position - transform.position;
                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(pos), 2f * Time.deltaTime);
                    transform.position += transform.forward * 4.5f * Time.deltaTime;
                }
                else
                {
                    menuGUI = true;
                    point4zombie1.SetActive(false);
                    point4zombie2.SetActive(false);
                    point4zombie3.SetActive(false);
                    point4zombie4.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// After a 3 second wait, clears the caption and switches to message 2 once, guarded by
    /// textshow, then moves on to stage 2.
    /// </summary>
    IEnumerator waitforone()
    {
        yield return new WaitForSeconds(3);
        if (textshow)
        {
            currentWord = string.Empty;
            textno = 2;
            isCalled = false;
            textshow = false;
        }
        no = 2;
    }

    IEnumerator waitfortwo()
    {
        yield return new WaitForSeconds(2);
        no = 3;
    }

    /// <summary>
    /// Hides the point2 dogs at once, before the wait, then after 2 seconds switches once to
    /// message 3, guarded by textshow2, and moves on to stage 4.
    /// </summary>
    IEnumerator waitforthree()
    {
        point2dog1.SetActive(false);
        point2dog2.SetActive(false);
        yield return new WaitForSeconds(2);
        if (textshow2)
        {
            currentWord = string.Empty;
            textno = 3;
            isCalled = false;
            textshow2 = false;
        }
        no = 4;
    }

    /// <summary>
    /// Hides the point3 dogs at once, then after 3 seconds starts the last leg toward point5.
    /// </summary>
    IEnumerator waitforfour()
    {
        point3dog1.SetActive(false);
        point3dog2.SetActive(false);
        point3dog3.SetActive(false);
        yield return new WaitForSeconds(3);
        no = 5;
    }

}
