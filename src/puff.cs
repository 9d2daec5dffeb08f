/*
 * When a ball touches this object, or any collision is faster than 25, the object counts itself
 * once in the shared counter, destroys itself, plays a sound and spawns a white puff that is
 * removed after 5 seconds.
 */
using UnityEngine;

public class puff : MonoBehaviour
{
    
public GameObject whitePuff;
public AudioClip sound;
public bool amIdone;


    
    void OnCollisionEnter(Collision collision)
    {
        GameObject whitePuff1, whitePuff2;
        if(collision.gameObject.tag == "ball")
        {
            // The amIdone flag keeps one contact that both matches the ball tag and exceeds the
            // speed from counting twice.
            if(!amIdone)
            {
                counter.Counter = counter.Counter + 1;
                amIdone = true;
                // Object.Destroy only takes effect at the end of the frame, so the transform reads
                // and writes below still work.
                Object.Destroy(gameObject);
                AudioSource.PlayClipAtPoint(sound, transform.position);
                Vector3 v = transform.position;
                v.z = 3;
                transform.position = v;
                whitePuff1 = (GameObject) Instantiate(whitePuff, transform.position, transform.rotation);
                Object.Destroy(whitePuff1, 5f);
            }
        }
        if(collision.relativeVelocity.magnitude >25)
        {
            if(!amIdone)
            { 
                counter.Counter = counter.Counter + 1;
                amIdone = true;
                Object.Destroy(gameObject);
                AudioSource.PlayClipAtPoint(sound, transform.position);
                Vector3 v = transform.position;
                v.z = 3;
                transform.position = v;
                whitePuff2 = (GameObject) Instantiate(whitePuff, transform.position, transform.rotation);
                Object.Destroy(whitePuff2, 5f);
            }
        }
    } //onCollisionEnter
    
    
}
