/*
 * Plays one-shot sounds by spawning a prefab loaded from Resources, giving it the clip, playing it
 * and destroying it after the clip's length.
 */
using UnityEngine;

namespace SDFrame
{
    public class DisposableAudio : MonoBehaviour
    {
        private static string audioResourceName = "DisposableAudio";

        public static void playSound(string clipName, Transform pos = null)
        {
            // A name Resources.Load cannot find yields null, which the other overload ignores.
            playSound((AudioClip)Resources.Load(clipName), pos);
        }

        public static void playSound(AudioClip clip, Transform pos = null, bool follow = false, int? priority = null, float? volume = null)
        {
            if (clip == null)
            {
                return;
            }
            // Without a transform the sound spawns at the main camera; the prefab must have an
            // AudioSource.
            var go = (GameObject)Instantiate(Resources.Load(audioResourceName), pos == null ?
                                                                                Camera.main.transform.position
                                                                              :
                                                                                pos.position, 
                                                                                Quaternion.identity);
            go.audio.clip = clip;
            go.audio.Play();
            Destroy(go, go.audio.clip.length);
        }
    }
}
