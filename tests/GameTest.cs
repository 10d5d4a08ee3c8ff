using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and a fresh run, and builds its objects as a scene would:
/// inactive, fields set, then activated.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        GlobalScore.score = GlobalScore.combo = 0;
        GlobalScore.multiplier = 1;
        GlobalScore.Hit = GlobalScore.GoodHit = GlobalScore.Perfect = GlobalScore.Miss = GlobalScore.Combo = 0;
        Score.points = 0;
        GlobalVar.isPlaying = Death.isPaused = EndPause.isPaused = false;
        LevelConnection.ActiveConnection = null;
        End.Grade = null;
    }

    protected static T Add<T>(string name = null, string tag = "Untagged") where T : Component, new() =>
        SongLevel.Make(name ?? typeof(T).Name, tag).AddComponent<T>();

    /// <summary>Activates the objects and runs a frame, so that their Start has run.</summary>
    protected static void Activate(params Component[] parts)
    {
        foreach (var part in parts) part.gameObject.SetActive(true);
        Host.Frame();
    }

    protected static GameObject Active(string name = "Object")
    {
        var gameObject = SongLevel.Make(name);
        gameObject.SetActive(true);
        return gameObject;
    }

    /// <summary>The 3D exploration player's collider.</summary>
    protected static Collider Player()
    {
        var player = Add<Collider>("Player", "Player");
        player.gameObject.SetActive(true);
        return player;
    }

    protected static string ActiveScene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
}
