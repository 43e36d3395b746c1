// Stand-in for Master Audio: there is no sound device here, so PlaySound plays nothing and logs
// the sound's name. PersistentAudioSettings keeps the volumes in the stand-in PlayerPrefs.
using UnityEngine;

public class MasterAudio : MonoBehaviour
{
    public static void PlaySound(string sType, float volumePercentage = 1, float? pitch = null, float delaySoundTime = 0)
    {
        Debug.Log("Sound: " + sType);
    }
}

public static class PersistentAudioSettings
{
    /// <summary>The stored volume, or null when none was stored.</summary>
    public static float? MixerVolume { get { return Get("MixerVolume"); } set { PlayerPrefs.SetFloat("MixerVolume", (float)value); } }
    public static float? MusicVolume { get { return Get("MusicVolume"); } set { PlayerPrefs.SetFloat("MusicVolume", (float)value); } }

    static float? Get(string key)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : (float?)null;
    }
}
