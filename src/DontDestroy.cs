/*
 * Keeps this object across scene loads unless dontDes is set, sets global volume from the sound
 * flag, and removes every AudioSource-tagged object after the first.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
     public bool dontDes;
    void Awake()
    {
        if (!dontDes) {
            DontDestroyOnLoad(gameObject);        
        }
    }
    void Start()
    {
		AudioListener.volume = System.Convert.ToInt32(!StaticVariables.soundOff);
	    GameObject[] objs = GameObject.FindGameObjectsWithTag("AudioSource");
	    if (objs.Length > 1){	
	    	for (int i = 0; i<objs.Length ; i++ ){
	    		if (i != 0) {
	    			Destroy(objs[i]);
	    		}
	    	}
	    }
    }
}
