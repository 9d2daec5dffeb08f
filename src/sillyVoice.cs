/*
 * Plays the sound once at this object's position, 25 seconds after Start launches the coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class sillyVoice : MonoBehaviour
{
    
public AudioClip sound;


    
    public void Start()
    {
        StartCoroutine(pauseSillyVoice());
    }
    
    
    public IEnumerator pauseSillyVoice()
    {
        yield return new WaitForSeconds(25f);
        AudioSource.PlayClipAtPoint(sound, transform.position);
    }
    
}
