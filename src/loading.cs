/*
 * Button handler that loads the scene named MainMenu.
 */
using UnityEngine;

public class loading : MonoBehaviour
{
    public void load()
    {
        Application.LoadLevel("MainMenu");
    }
}
