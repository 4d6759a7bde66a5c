/*
 * Loads a StartApp ad on start, and on Escape quits the application unless StartApp's
 * onBackPressed handles it.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
    void Start()
    {
        StartApp.StartAppWrapper.loadAd();
    }
    void Update ()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {    
            // onBackPressed gets this object's name; a false result means StartApp did not handle
            // the back press.
            if (StartApp.StartAppWrapper.onBackPressed(gameObject.name) == false)
            {
                exit();
            }
        }
    }

    private void exit()
    {
        Application.Quit ();
    }
}
