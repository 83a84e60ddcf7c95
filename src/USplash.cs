/*
 * Declares an empty component with a Start method that does nothing.
 */
using UnityEngine;

public class USplash : MonoBehaviour {

    void Start()
    {

    }
}
