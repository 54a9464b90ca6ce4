using UnityEngine;

public class SoundController : MonoBehaviour
{
    public AudioSource musicSource, soundSource;
    public AudioClip menuMusic, ingameMusic, buttonClip, gameOverClip, levelCompleteClip, carCrashClip;

    public void MenuMusicPlay()
    {
        MusicPlay(menuMusic);
    }

    public void IngameMusicPlay()
    {
        MusicPlay(ingameMusic);
    }

    void MusicPlay(AudioClip clip)
    {
        if (Constants.isMusicOn())
        {
            musicSource.clip = clip;
            musicSource.loop = true;
            musicSource.Play();
        }
    }

    public void StopMusicCheck()
    {
        if (!Constants.isMusicOn())
        {
            musicSource.Stop();
        }
    }

    public void ButtonSoundPlay()
    {
        SoundPlay(buttonClip);
    }

    public void GameOverSound()
    {
        SoundPlay(gameOverClip);
    }

    public void LevelCompleteSound()
    {
        SoundPlay(levelCompleteClip);
    }

    public void CarCrashSoundPlay()
    {
        SoundPlay(carCrashClip);
    }

    void SoundPlay(AudioClip clip)
    {
        if (Constants.isSoundOn())
        {
            soundSource.PlayOneShot(clip);
        }
    }
}
