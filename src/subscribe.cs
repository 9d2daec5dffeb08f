/*
 * Link button: on hover it plays a sound and grows by 5%, on exit it restores its saved scale, and
 * a click opens the subscribe page in the browser.
 */
using UnityEngine;

public class subscribe : MonoBehaviour
{
    
public AudioClip myClip;
public object oldScale;


    public void OnMouseEnter()
    {
        audio.PlayOneShot(myClip);
        oldScale = transform.localScale;
        transform.localScale = (transform.localScale + (transform.localScale * 0.05f));
    }
    
    public void OnMouseExit()
    {
        transform.localScale = ((Vector3) oldScale);
    }
    
    public void OnMouseDown()
    {
        Application.OpenURL("http://www.gamesite.example/subscribe.html");
    }
    
    
}
