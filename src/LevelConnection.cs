/*
 * Asset used as a shared identity between scenes; the static property keeps the last one used
 * across loads.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Levels/Connection")]
public class LevelConnection : ScriptableObject
{   
    public static LevelConnection ActiveConnection { get; set; }
}
