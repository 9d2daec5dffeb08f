/*
 * Level 13 menu button: the saved unlock flag, read once at start, shows or hides the lock overlay
 * each frame; hovering enlarges it, with a sound only when unlocked, and a click loads level13
 * after 0.4 seconds only while the lock is hidden.
 */
using UnityEngine;
using System.Collections;

public class Level13Button : MonoBehaviour
{
    
public GameObject Level13Lock;
object level13Unlocked;
public AudioClip myClip;
public object oldScale;


    
    public void Start()
    {
        level13Unlocked = PlayerPrefs.GetInt("level13Unlocked");
    }
    
    
    public void Update()
    {
        if(object.Equals(level13Unlocked, 1))
        {
            Level13Lock.gameObject.SetActive(false);
        }
        else
        {
            // Stored values other than 0 or 1 leave the lock overlay in whatever state it already
            // had.
            if(level13Unlocked == null || object.Equals(level13Unlocked, 0))
            {
                Level13Lock.gameObject.SetActive(true);
            }
        }
    }
    
    
    public void OnMouseEnter()
    {
        if(object.Equals(level13Unlocked, 1))
        {
            audio.PlayOneShot(myClip);
        }
        oldScale = transform.localScale;
        transform.localScale = (transform.localScale + (transform.localScale * 0.2f));
    }
    
    
    public void OnMouseExit()
    {
        transform.localScale = ((Vector3) oldScale);
    }
    
    
    public IEnumerator OnMouseDown()
    {
        if(!Level13Lock.gameObject.activeInHierarchy)
        {
            yield return new WaitForSeconds(0.4f);
            Application.LoadLevel("level13");
        }
    }
    
    
}
