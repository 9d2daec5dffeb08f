/*
 * Reset button: on hover it plays a sound and grows by 30%, on exit it restores the saved scale,
 * and a click reloads the current scene.
 */
using UnityEngine;

public class resetButton : MonoBehaviour
{
    
public AudioClip myClip;
public object oldScale;


    public void OnMouseEnter()
    {
        audio.PlayOneShot(myClip);
        oldScale = transform.localScale;
        transform.localScale = (transform.localScale + (transform.localScale * 0.3f));
    }
    
    public void OnMouseExit()
    {
        transform.localScale = ((Vector3) oldScale);
    }
    
    public void OnMouseDown()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    
    
}
