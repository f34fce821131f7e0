/*
 * Plays looping music on this object's AudioSource and short effects on its first child's
 * AudioSources, reachable through a static instance set in Awake. SFX and MUSIC values index the
 * sfxs and musics arrays. Music and effects can be muted separately.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    
    private AudioSource audio;

    public AudioSource[] sfxAudio;
    public AudioClip[] musics;
    public AudioClip[] sfxs;
    int sfxAudioIdx = 0;


    bool musicEnable = true;
    public bool sfxEnable = true;


    public static SoundManager instance
    {
        get;
        private set;
    }

    void Awake()
    {
        instance = this;

        audio = GetComponent<AudioSource>();

        PlayMusic(MUSIC.TITLE);
        sfxAudio = transform.GetChild(0).GetComponents<AudioSource>();
    }



    // Use this for initialization
    void Start()
    {
     
    }

    void PlaySfx(AudioClip clip)
    {
        if (!sfxEnable) return;
        // The index is advanced before use, so with three sources effects play on 1, 2, 0, and so
        // on.
        sfxAudioIdx++;
        sfxAudioIdx %= sfxAudio.Length;
        sfxAudio[sfxAudioIdx].PlayOneShot( clip );
    }
	
    //종류별 효과음
    public void PlaySfx( SFX clip )
    {
        PlaySfx(sfxs[(int)clip] );
    }

    public void PlayMusic(MUSIC music)
    {
        audio.Stop();
        audio.clip = musics[(int)music];
        audio.loop = true;
        audio.Play();

        //사운드가 켜저있지 않다면
        if ( !musicEnable )
        {
          // The clip is loaded and paused, so turning music on later unpauses it.
          audio.Pause();
        }
    }

public void PlayJump()
    {
        PlaySfx(sfxs[(int)SFX.JUMP]);

    }

    public void PlayDead()
    {
        PlaySfx(sfxs[(int)SFX.DEATH]);
    }

    public void PlayButtonOK()
    {
        PlaySfx(sfxs[(int)SFX.CLICK_DOWN]);
    }
    public void PlayButtonCancel()
    {
        PlaySfx(sfxs[(int)SFX.CLICK_UP]);
    }
    public void MusicEnable(bool state)
    {
        musicEnable = state;
        if (!musicEnable)
            audio.Pause();
        else
            audio.UnPause();
    }
    public void SfxEnable(bool state)
    {
        sfxEnable = state;
    }
}
