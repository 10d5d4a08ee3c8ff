using UnityEngine;

/// <summary>
/// Dream points: the pickups change them and the dream triggers read them to pick the next scene.
/// </summary>
public class Score : MonoBehaviour
{
    /// <summary>
    /// Static, so the points outlive scene loads, as GlobalScore's counters do.
    /// </summary>
    public static int points;
}
