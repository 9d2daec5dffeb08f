/*
 * On the first collision faster than 25 units, the pig swaps to its hurt texture and adds 100 to
 * the shared static score; the hit flag blocks any later scoring.
 */
using UnityEngine;

[System.Serializable]
public class piggy : MonoBehaviour
{
    
bool hit = false;
public Texture2D hurtPigImage;


    void OnCollisionEnter(Collision collision)
    {    
        if(collision.relativeVelocity.magnitude >25)
        {
            if(!hit)
            {
                hit = true;
                renderer.material.mainTexture = hurtPigImage;
                score.points = score.points + 100;
            }
        }
    } //onCollisionEnter
    
    
}
