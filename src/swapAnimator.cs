/*
 * Flips the material texture through frames at framesPerSecond.
 */
using UnityEngine;

public class swapAnimator : MonoBehaviour
{
    
public Texture2D[] frames;

public float framesPerSecond = 10f;


    
    public void Update()
    {
        int index = (int) (Time.time * framesPerSecond);
        // The frame count wraps around, so at 10 fps with 4 frames a time of 2.35 s gives 23,
        // which becomes 3.
        index = index % frames.Length;
        renderer.material.mainTexture = frames[index];
    }
    
}
