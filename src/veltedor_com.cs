/*
 * Link button: on hover it plays a sound and grows by 30%, on exit it restores its saved scale,
 * and a click opens the welcome page.
 */
using UnityEngine;

public class veltedor_com : MonoBehaviour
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
        Application.OpenURL("http://www.gamesite.example/welcome.html");
    }
    
    
}
