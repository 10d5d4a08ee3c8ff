using UnityEngine;

/// <summary>
/// Run-wide static state shared by every scene. LoadCharacter resets it when a run starts.
/// </summary>
public class GlobalScore : MonoBehaviour
{
    public static float score;
    /// <summary>
    /// combo is shown and cleared on a miss; Combo is a separate counter.
    /// </summary>
    public static float combo;
    public static float multiplier = 1;
    public static int GoodHit;
    public static int Miss;
    public static int Hit;
    public static int Perfect;
    public static int Combo;
}
