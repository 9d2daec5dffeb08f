/*
 * Draws the shared static points total in a top-left label on each GUI pass.
 */
using UnityEngine;

[System.Serializable]
public class score : MonoBehaviour
{
    

[System.NonSerialized]
public static int points = 0;


    public void OnGUI()
    {
        GUI.Label(new Rect(10, 10, 200, 30), "Points: "+points);
    }
    
}
