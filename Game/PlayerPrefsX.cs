using UnityEngine;

public class PlayerPrefsX : MonoBehaviour
{
	// to save a bool
    public static void SetBool(string name, bool booleanValue) {
        PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
    }
	
    // read a bool from player prefs
    public static bool GetBool(string name) {
        // Any stored value other than 1, including a missing key, reads as false.
        return PlayerPrefs.GetInt(name) == 1 ? true : false;
    }
	
    public static bool GetBool(string name, bool defaultValue) {
        if (PlayerPrefs.HasKey(name))
            return GetBool(name);
        return defaultValue;
    }
}
