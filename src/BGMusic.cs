using UnityEngine;

public class BGMusic : MonoBehaviour
{
    public static BGMusic instance;

    /// <summary>
    /// Keeps a single music object alive across scene loads.
    /// </summary>
    void Awake () 
    {
        //check if there is already an instance of BGMusic
        if(instance != null && instance != this)
        {
            //destroy this instance
            Destroy(gameObject);
            // Returning here stops a duplicate from replacing the surviving instance.
            return;
        }
        else
            //set instance to this
            instance = this;
        
        //don't destroy this class on load
        DontDestroyOnLoad (this);
    }
}
