/*
 * Loads a random build-index scene for the chosen difficulty; the integer Random.Range excludes
 * its upper bound, so easy picks 3 to 9, medium 11 to 14, hard 16 to 19.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;


public class RandomLevel : MonoBehaviour
{
    public int levelGeneratemudah;
    public void LevelMudah()
    {
        levelGeneratemudah = Random.Range(3,10);
        SceneManager.LoadScene(levelGeneratemudah);
    }
    public void LevelSedang()
    {
        levelGeneratemudah = Random.Range(11,15);
        SceneManager.LoadScene(levelGeneratemudah);
    }
    public void LevelSusah()
    {
        levelGeneratemudah = Random.Range(16,20);
        SceneManager.LoadScene(levelGeneratemudah);
    }
}
