using UnityEngine;

/// <summary>
/// Plays the interface sounds through one AudioSource.
/// </summary>
public class SoundController : MonoBehaviour
{
    public AudioSource ref_AudioSource;
    public AudioClip btn_Clip;

    public void _BtnSound()
    {
        ref_AudioSource.PlayOneShot(btn_Clip);
    }
}
