/*
 * Labels the screen "Level" plus the inspector number, using 45-point text when the screen is
 * taller than 550 pixels and 35-point text otherwise.
 */
using UnityEngine;

[System.Serializable]
public class showLevel : MonoBehaviour
{
    
public float levelNumber;


    
    void Update()
    {
        if(Screen.height > 550)
        {
            guiText.fontSize=45;
        }
        else
        {
            guiText.fontSize=35;
        }
    }
    
    
    public void Start()
    {
        guiText.text = ("Level " + levelNumber);
    }
    
    
}
