/*
 * A component whose Start and Update are empty, so adding it changes nothing at run time.
 */
using UnityEngine;

public class SwipeScriptInHorizontal : MonoBehaviour
{
    void Start()
    {
        
    }
    void Update()
    {
        
    }
}
