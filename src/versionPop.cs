/*
 * Button handler that logs a message and quits the application.
 */
using UnityEngine;

public class VersionPop : MonoBehaviour {

	public void click()
    {
        Debug.Log("退出");
        Application.Quit();
    }
}
