/*
 * Forwards a PlaySoundButton message to PlayMgr's static instance so the button clip plays.
 */
using UnityEngine;

public class SoundEffectPlay : MonoBehaviour {

    void PlaySoundButton()
    {
        PlayMgr._playMgr.PlaySoundButton();
    }
}
