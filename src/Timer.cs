/*
 * Counts a game timer down in whole seconds while active, shows it as minutes and seconds, and on
 * reaching zero shows the game-over panel and stops. Other scripts can reach it through the static
 * instance and clear GameAktif to pause it.
 */
using UnityEngine.UI;
using UnityEngine;

public class Timer : MonoBehaviour
{
    public static Timer instance;
    public float timeValue = 60;
    public Text timerText;
    public bool GameAktif = true;
    public GameObject GameOverPanel;

    private float countDelta;


    void Awake(){
        instance = this;
    }

    void SetText()
    {
        int minutes = Mathf.FloorToInt (timeValue /60);
        int seconds = Mathf.FloorToInt (timeValue %60);
        timerText.text = minutes.ToString("00")+":"+seconds.ToString("00");
    }

    // Update is called once per frame
    void Update()
    {
        if(GameAktif){
            countDelta += Time.deltaTime;

            if(countDelta >= 1){
                timeValue -= 1;
                countDelta -= 1;
            }
        }

        if(GameAktif && timeValue <=0){
            GameOverPanel.SetActive(true);
            GameAktif = false;
        }
        
        SetText();
    }
}
