/*
 * Drives the main camera's background colour from three per-channel settings. Each frame, a
 * channel whose blink flag is set ping-pongs between 0 and its colorMax, and any other channel
 * eases toward 0. BlinkBackGround runs before the values are updated, so the colour lags them by
 * one frame.
 */
using UnityEngine;
[System.Serializable ]
public class ColorValues
{
    public float colorVal;
    public colorName _color;
    public float colorMax = 1.0f;
    public float speed = 3;
  
}




public class ColorValue : MonoBehaviour
{
    Vector3 _startPos;

    public ColorValues _red;
    public ColorValues _blue;
    public ColorValues _green;

    public bool blinkBlue;
    public bool blinkRed;
    public bool blinkGreen;

    bool swapBlue;
    bool swapRed;
    bool swapGreen;

    void Start()
    {
        _startPos = transform.position;
    }

    void Update()
    {

        BlinkBackGround();

        if (blinkBlue)
        {
           // Example: with speed 3 and colorMax 1, the value is 0.5 at 1.5 s, 1 at 3 s and 0.5
           // again at 4.5 s. A full cycle takes 2 × colorMax × speed seconds, here 6.
           _blue.colorVal = Mathf.PingPong(Time.time/_blue.speed, _blue.colorMax);
        }
        else {
          // Each frame removes the fraction deltaTime × speed of the value. Lerp clamps that
          // fraction at 1, so a long frame snaps the value to 0.
          _blue.colorVal = Mathf.Lerp(_blue.colorVal, 0, Time.deltaTime * _blue.speed);
        }
        if (blinkRed)
            _red.colorVal = Mathf.PingPong(Time.time / _red.speed, _red.colorMax);
        else
            _red.colorVal = Mathf.Lerp(_red.colorVal,0 , Time.deltaTime * _red.speed);
        if (blinkGreen)
            _green.colorVal = Mathf.PingPong(Time.time / _green.speed, _green.colorMax);
        else
            _green.colorVal = Mathf.Lerp(_green.colorVal, 0, Time.deltaTime * _green.speed);

    }


    void BlinkBackGround()
    {
        Camera.main.backgroundColor = new Color(_red.colorVal, _green.colorVal, _blue.colorVal);
    }
}
