/*
 * An empty component that Grab looks up by type in its Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftHand : MonoBehaviour
{
    
}
