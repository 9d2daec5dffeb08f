/*
 * Logs the x position each frame, and moves the object back to x = 40 whenever Update finds it
 * past that point.
 */
using UnityEngine;

public class xBallLimit : MonoBehaviour
{
    
    public void Start()
    {
    }
    
    
    public void Update()
    {
        print(transform.position.x);
        if(transform.position.x > 40)
        {
            Vector3 v = transform.position;
            v.x = 40;
            transform.position = v;
        }
    }
    
}
