/*
 * Wraps two AudioSources. One plays a chosen background track with a set volume and looping, and
 * the other layers one-shot effects. The scene scripts share it by finding the SoundManager
 * object.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public AudioSource bgmSource;
    public AudioSource seSource;
    public AudioClip[] bgmtrack = new AudioClip[1];
    public AudioClip[] setrack = new AudioClip[10];
    public bool[] bgmloopf = new bool[] {
        true
    };

    void Start () {
        
    }

    public void bgmPlay(int track,float vol) {
        bgmSource.clip = bgmtrack[track];
        bgmSource.volume = vol;
        // Looping is looked up per track, so bgmloopf needs an entry for every index used in
        // bgmtrack.
        bgmSource.loop = bgmloopf[track];
        bgmSource.Play();
    }

    public void bgmVolC(float vol) {
        bgmSource.volume = vol;
    }

    public void bgmStop() {
        bgmSource.Stop();
    }
    
    public bool bgmCheck() {
        return bgmSource.isPlaying;
    }

    public void sePlay(int track,float vol) {
        seSource.PlayOneShot(setrack[track],vol);
    }
}
