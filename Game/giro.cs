/*
 * Turns this object with the phone's gyroscope each frame, converting the sensor attitude to
 * Unity's axes and adding a roll for the current screen orientation, while OnGUI prints raw sensor
 * readings.
 */
using UnityEngine;

public class giro : MonoBehaviour
{
    void Start()
    {
        // Phones may start with the gyroscope off; its attitude reads identity until it is enabled.
        Input.gyro.enabled = true;
        }
    void Update()
    {
        transform.rotation = ConvertRotation(Input.gyro.attitude)*GetRotFix();
    }

    void OnGUI()
    {
        GUILayout.BeginArea(new Rect(10, 10, Screen.width, Screen.height));
        GUILayout.Label(Input.acceleration.x+"");
        GUILayout.Label("" + Input.gyro.enabled);
        GUILayout.Label("" + Input.compass.rawVector);

        GUILayout.EndArea();
    }
	
    /// <summary>
    /// Negating z and w gives the same rotation as negating x and y, since a quaternion and its
    /// negative are equal rotations, and so it flips handedness.
    /// </summary>
    static Quaternion ConvertRotation(Quaternion q)
    {
        return new Quaternion(q.x, q.y, -q.z, -q.w); 
    }
	
    Quaternion GetRotFix()
    {
        if (Screen.orientation == ScreenOrientation.Portrait)
            return Quaternion.identity;
		
        // The fix is multiplied on the right, so the roll acts about the device's own axis, and
        // orientations not listed get no roll.
        if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.Landscape)
            return Quaternion.Euler(0, 0, -90);
        if (Screen.orientation == ScreenOrientation.LandscapeRight)
            return Quaternion.Euler(0, 0, 90);
        if (Screen.orientation == ScreenOrientation.PortraitUpsideDown)
            return Quaternion.Euler(0, 0, 180);
        return Quaternion.identity;
    }
}
