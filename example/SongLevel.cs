// The start's scene: what the song level's scene holds, built in code as Unity would load it, and
// the host's part of playing one note (the trigger messages and the keys).
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SongLevel
{
    public readonly AudioSource song, hitSound;
    public readonly Animator animator1, animator2;
    public readonly FeverBar fever;
    public readonly GameObject hitMarker;
    public readonly NotePressUp laneF;
    public readonly NotePressDown laneJ;
    public readonly DoubleNoteDown laneFJ;
    public readonly Death fail;
    public readonly HealthBar health;
    public readonly MissPoints missZone;
    public readonly UltAbility ult;
    public readonly Combo combo;
    public readonly EndPause results;
    public readonly End end;

    /// <summary>An inactive object: its fields are set before it is activated, as a scene load does.</summary>
    public static GameObject Make(string name, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.SetActive(false);
        return gameObject;
    }

    /// <summary>The level for a saved game whose slot 1 holds the given character.</summary>
    public SongLevel(int character)
    {
        PlayerPrefs.SetInt("Character1", character);
        var save = Make("SaveSystem").AddComponent<SaveSystem>();
        save.currentSlot = 1;
        save.gameObject.SetActive(true);

        song = Make("Song").AddComponent<AudioSource>();
        animator1 = Make("Character1").AddComponent<Animator>();
        animator2 = Make("Character2").AddComponent<Animator>();
        animator1.enabled = animator2.enabled = false;
        var loader = Make("LoadCharacter").AddComponent<LoadCharacter>();
        (loader.Character1, loader.Character2, loader.Animator1, loader.Animator2) = (animator1.gameObject, animator2.gameObject, animator1, animator2);

        fever = Make("FeverBar").AddComponent<FeverBar>();
        Host.Set(fever, "feverBarFill", fever.gameObject.AddComponent<Image>());
        hitMarker = Make("Hit");
        hitSound = Make("HitSound").AddComponent<AudioSource>();
        var effects = new[] { new GameObject("HitEffect"), new GameObject("GoodEffect"), new GameObject("PerfectEffect") };
        T Lane<T>(string name) where T : MonoBehaviour, new()
        {
            var lane = Make(name).AddComponent<T>();
            foreach (var (field, value) in new (string, object)[] { ("feverBar", fever), ("playSound", hitSound), ("animator", animator1), ("animator2", animator2), ("hitEffect", effects[0]), ("goodEffect", effects[1]), ("perfectEffect", effects[2]), ("hit", hitMarker) })
                Host.Set(lane, field, value);
            return lane;
        }
        laneF = Lane<NotePressUp>("LaneF");
        laneJ = Lane<NotePressDown>("LaneJ");
        laneFJ = Lane<DoubleNoteDown>("LaneFJ");

        fail = Make("FailScreen").AddComponent<Death>();
        (fail.pauseMenu, fail.audio) = (fail.gameObject, song);
        health = Make("HealthBar").AddComponent<HealthBar>();
        health.fail = fail.gameObject;
        Host.Set(health, "healthBarFill", health.gameObject.AddComponent<Image>());
        missZone = Make("MissZone").AddComponent<MissPoints>();
        (missZone.healthBar, missZone.missEffect) = (health, new GameObject("MissEffect"));
        ult = Make("Ult").AddComponent<UltAbility>();
        (ult.healthBar, ult.feverBar) = (health, fever);
        combo = Make("ComboLabel").AddComponent<Combo>();
        combo.ComboText = combo.gameObject.AddComponent<TextMeshProUGUI>();

        results = Make("Results").AddComponent<EndPause>();
        TextMeshProUGUI Label() => results.gameObject.AddComponent<TextMeshProUGUI>();
        (results.pauseMenu, results.audio) = (results.gameObject, song);
        (results.Hit, results.Miss, results.GoodHit, results.Perfect, results.Combo, results.Score, results.Grade) = (Label(), Label(), Label(), Label(), Label(), Label(), Label());
        end = Make("End").AddComponent<End>();
        end.end = results.gameObject;

        foreach (var gameObject in new[] { song.gameObject, hitMarker, hitSound.gameObject, loader.gameObject, fever.gameObject, laneF.gameObject, laneJ.gameObject, laneFJ.gameObject, health.gameObject, missZone.gameObject, ult.gameObject, combo.gameObject, end.gameObject })
            gameObject.SetActive(true);
        Host.Frame();
    }

    /// <summary>
    /// One note: "F", "J" or "FJ" with an optional ":OFFSET" from the hit marker, held for one frame;
    /// or "miss", a note reaching the miss zone. Returns the note, or null for an unknown lane.
    /// </summary>
    public GameObject Play(string arg)
    {
        var parts = arg.Split(':');
        string lane = parts[0];
        float offset = parts.Length > 1 ? float.Parse(parts[1], CultureInfo.InvariantCulture) : 0f;
        GameObject target = lane switch { "F" => laneF.gameObject, "J" => laneJ.gameObject, "FJ" => laneFJ.gameObject, "miss" => missZone.gameObject, _ => null };
        if (target == null) return null;
        var note = Make(arg, lane == "FJ" ? "DoubleNote" : "note");
        note.transform.position = new Vector3(hitMarker.transform.position.x + offset, 0f);
        var collider = note.AddComponent<Collider2D>();
        note.SetActive(true);

        target.SendMessage("OnTriggerEnter2D", collider);
        var keys = lane == "miss" ? new KeyCode[0] : lane == "FJ" ? new[] { KeyCode.F, KeyCode.J } : new[] { lane == "F" ? KeyCode.F : KeyCode.J };
        Array.ForEach(keys, Host.Hold);
        Host.Frame();
        Array.ForEach(keys, Host.Release);
        target.SendMessage("OnTriggerExit2D", collider);
        Host.Frame();
        return note;
    }

    /// <summary>A collider enters End's trigger, and a frame fills the results screen.</summary>
    public void Finish()
    {
        end.gameObject.SendMessage("OnTriggerEnter2D", new GameObject("Player").AddComponent<Collider2D>());
        Host.Frame();
    }
}
