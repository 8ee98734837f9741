/*
 * Quits the player when called; inside the Unity editor, Application.Quit has no effect.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
    public void ExitApplication()
    {
        Application.Quit();
    }
}
