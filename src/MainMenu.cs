/*
 * Menu button handlers to quit, load a scene by name, or rescale this object, with scale 2 giving
 * 0.5 wide, 2 tall.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenu : MonoBehaviour
    {

        public void scale(float scale)
        {
            transform.localScale = new Vector2(1f/scale , 1f*scale);
        }
        public void exit()
        {
            Application.Quit();
        }

        public void play(string scene_name){
            Application.LoadLevel(scene_name);
        }
    }
