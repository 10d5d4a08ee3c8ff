/*
 * Static flag set by DialogueTrigger when a dialogue starts and cleared by DialogueManager when it
 * ends.
 */
using UnityEngine;

public class GlobalVar : MonoBehaviour
{

    public static bool isPlaying;
    
}
