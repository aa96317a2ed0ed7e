/*
 * Awake adds two AudioSource components to this object, a looping one for music and a plain one
 * for effects, and every public method hands a clip field to one of them. The sources exist only
 * after Awake, so no Play or Stop call may come before it. The clip fields are filled from
 * outside, and a null one is passed on as it is.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds: background music on a looping source, effects as one-shots.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public AudioClip backgroundSound;
    public AudioClip buttonClickSound;
    public AudioClip celebrationSound;
    public AudioClip runningOutOfTimeSound;
    public AudioClip targetDoneSound;
    public AudioClip wrongOptionSound;
    public AudioClip trashSound;
    public AudioClip timeoutSound;
    public AudioClip coinsSound;
    public AudioClip scoreSound;
    public AudioClip scoreCountSound;
    public AudioClip levelFailSound;
    // One clip per item id, at index id - 1.
    public AudioClip[] iceCreamItemSounds;

    private AudioSource musicSource;
    private AudioSource effectsSource;

    void Awake()
    {
        musicSource = gameObject.AddComponent<AudioSource>();
        // Looping keeps isPlaying true after Play, which is what lets PlayBackgroundSound skip a
        // restart.
        musicSource.loop = true;
        effectsSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBackgroundSound()
    {
        // Music already playing goes on from where it is.
        if (musicSource.isPlaying) return;
        musicSource.clip = backgroundSound;
        musicSource.Play();
    }

    /// <summary>
    /// Both stop methods halt the same music source; effects already sent as one-shots go on.
    /// </summary>
    public void StopOneShotGameLoop()
    {
        musicSource.Stop();
    }

    public void StopInGameLoop()
    {
        musicSource.Stop();
    }

    public void PlayButtonClickSound() { effectsSource.PlayOneShot(buttonClickSound); }
    public void PlayCelebrationSound() { effectsSource.PlayOneShot(celebrationSound); }
    public void PlayRunningOutofTimeSound() { effectsSource.PlayOneShot(runningOutOfTimeSound); }
    /// <summary>
    /// index is the item id minus one, so item 20 is index 19; an index outside the array throws.
    /// </summary>
    public void PlayIceCreamItemSound(int index) { effectsSource.PlayOneShot(iceCreamItemSounds[index]); }
    public void PlayTargetDoneSound() { effectsSource.PlayOneShot(targetDoneSound); }
    public void PlayWrongOptionSound() { effectsSource.PlayOneShot(wrongOptionSound); }
    public void PlayTrashSound() { effectsSource.PlayOneShot(trashSound); }
    public void PlayTimeoutSound() { effectsSource.PlayOneShot(timeoutSound); }
    public void PlayCoinsSound() { effectsSource.PlayOneShot(coinsSound); }
    public void PlayScoreSound() { effectsSource.PlayOneShot(scoreSound); }
    public void PlayScoreCountSound() { effectsSource.PlayOneShot(scoreCountSound); }
    public void PlayLevelFailSound() { effectsSource.PlayOneShot(levelFailSound); }
}
