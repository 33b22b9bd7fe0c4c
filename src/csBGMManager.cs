/*
 * Static background-music tracker around AudioController: it remembers one current key and an
 * enable flag, so pausing stops that key and resuming replays it, while effect calls bypass this
 * state entirely.
 */
using UnityEngine;

public class csBGMManager
{
    static string mCurrentPlaySound = string.Empty;
    static bool mEnable = true;

    public static void PlayBGM( string _itemKey = "" )
    {
        // Asking again for the key already playing does nothing, so the track is not restarted
        // from the beginning.
        if( mCurrentPlaySound == _itemKey && AudioController.IsPlaying( mCurrentPlaySound ) )
        {
            return;
        }

        if( AudioController.IsPlaying( mCurrentPlaySound ) )
        {
            AudioController.Stop( mCurrentPlaySound );
        }

        // The key is stored even while disabled, so ResumePlay can start it later.
        mCurrentPlaySound = _itemKey;

        if( !mEnable )
        {
            return;
        }

        AudioController.Play( mCurrentPlaySound );
    }

    public static void PauseTimer( float _time = 0f )
    {
        mEnable = false;
        AudioController.Stop( mCurrentPlaySound );
    }

    public static void ResumePlay()
    {
        mEnable = true;

        // An empty key means no BGM was requested or CompusionStopBGM cleared it.
        if( mCurrentPlaySound != string.Empty )
        {
            AudioController.Play( mCurrentPlaySound );
        }
    }

    public static void CompusionStopBGM()
    {
        if( AudioController.IsPlaying( mCurrentPlaySound ) )
        {
            AudioController.Stop( mCurrentPlaySound );
        }

        mCurrentPlaySound = string.Empty;
    }

    public static void PlayEffect( string _itemKey )
    {
        AudioController.Play( _itemKey );
    }

    public static void StopEffect( string _itemkey )
    {
        AudioController.Stop( _itemkey );
    }

    public static string GetCurrentBgmKey()
    {
        return mCurrentPlaySound;
    }
}
