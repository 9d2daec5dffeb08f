using UnityEngine;

[System.Serializable]
public class stackUp : MonoBehaviour
{
    
    void Start()
    {
        GameObject Box = null;
        int Height = 9;
        int Row = 9;
        // Builds a 9 by 9 wall of 81 cubes spaced 2 units apart, with x and y running from 2 to
        // 18. z keeps its default.
        for (int i=1; i<=Height;  i++) { // For all boxes to be placed Vertical to the base plate
            for (int j=1; j<=Row;  j++) { // For all boxes to be placed on left to right base plate
                Box = GameObject .CreatePrimitive(PrimitiveType.Cube);
                Vector3 boxPosition = Box.transform.position;
                boxPosition.x = j  * 2;
                boxPosition.y = i  * 2;
                Box.transform.position = boxPosition;
            }
        }
    }
    
    
}
