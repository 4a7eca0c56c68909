/*
 * Keeps the sound icon and the global volume in step with StaticVariables.soundOff. Start applies
 * the flag once, and ChangeTexture reapplies it after the click manager toggles the flag.
 */
using UnityEngine;

public class SoundTextureChanger : MonoBehaviour {

    public Texture _soundOFF;
    public Texture _soundON;
    public GUITexture _target;

    void Start() {
        // Convert.ToInt32 turns true into 1 and false into 0, so the volume is either full or
        // muted.
        AudioListener.volume = System.Convert.ToInt32(!StaticVariables.soundOff);
        ChangeTexture();
    
    }

    public void ChangeTexture()
    {
        if (!StaticVariables.soundOff)
        {
            _target.texture = _soundOFF;
        }
        else
        {
            _target.texture = _soundON;
        }
        AudioListener.volume = System.Convert.ToInt32(!StaticVariables.soundOff);
    }
}
