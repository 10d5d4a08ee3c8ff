/*
 * Drives the rhythm scripts through SongLevel, whose fields expose the lanes, fever and health
 * bars, hit sound, two character animators and the fail and results screens. Play takes a note
 * spec such as "F", "J:0.25", "FJ:0.35" or "miss" and returns the note. The assertions pin down
 * the scoring held in GlobalScore: the hit grade by offset, the multiplier's growth, combo and
 * miss rules, fever and health, long notes that shrink while held, and the pause screens. GameTest
 * resets GlobalScore, so each test starts at score 0 and multiplier 1.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RhythmTests : GameTest
{
    [Fact]
    public void FLaneScoresAPerfectHit()
    {
        var level = new SongLevel(1);
        // A perfect F hit at multiplier 1 scores 100 and raises the multiplier by 0.25. It fills
        // 5% of the fever bar, plays the hit sound and triggers only the first character's
        // animator.
        var note = level.Play("F");
        Assert.True(note == null);
        Assert.Equal((100f, 1f, 1, 1), (GlobalScore.score, GlobalScore.combo, GlobalScore.Combo, GlobalScore.Perfect));
        Assert.Equal(1.25f, GlobalScore.multiplier);
        Assert.Equal(0.05f, level.fever.GetComponent<Image>().fillAmount);
        Assert.True(level.hitSound.isPlaying);
        Assert.Equal(new[] { "HitTrigger" }, level.animator1.triggers);
        Assert.Empty(level.animator2.triggers);
        Assert.NotNull(GameObject.Find("PerfectEffect(Clone)"));
    }

    [Fact]
    public void JLaneScoresAGoodHitAndCountsItInCombo()
    {
        // An offset of 0.25 grades as Good: still 100 points, but the multiplier rises by only
        // 0.1.
        new SongLevel(1).Play("J:0.25");
        Assert.Equal((100f, 1f, 1, 1), (GlobalScore.score, GlobalScore.combo, GlobalScore.Combo, GlobalScore.GoodHit));
        Assert.Equal(1.1f, GlobalScore.multiplier);
        Assert.NotNull(GameObject.Find("GoodEffect(Clone)"));
    }

    [Fact]
    public void DoubleNoteScoresOnlyWithBothKeysHeld()
    {
        var level = new SongLevel(1);
        var note = SongLevel.Make("Double", "DoubleNote");
        note.SetActive(true);
        // A double note with only F held scores nothing; its exit then takes it out of the lane
        // before the next play.
        level.laneFJ.gameObject.SendMessage("OnTriggerEnter2D", note.AddComponent<Collider2D>());
        Host.Hold(KeyCode.F);
        Host.Frame();
        Assert.Equal(0f, GlobalScore.score);
        Host.Release(KeyCode.F);
        level.laneFJ.gameObject.SendMessage("OnTriggerExit2D", note.GetComponent<Collider2D>());

        // FJ at 0.35 is a plain Hit: 100 points, with the multiplier up 0.05 to 1.05.
        level.Play("FJ:0.35");
        Assert.Equal((100f, 1, 1), (GlobalScore.score, GlobalScore.Hit, GlobalScore.Combo));
        Assert.Equal(1.05f, GlobalScore.multiplier);

        // Holding both keys over a fresh double note scores 100 × 1.05 = 105, for 205 in all.
        var held = SongLevel.Make("Held", "DoubleNote");
        held.SetActive(true);
        level.laneFJ.gameObject.SendMessage("OnTriggerEnter2D", held.AddComponent<Collider2D>());
        Host.Hold(KeyCode.F);
        Host.Hold(KeyCode.J);
        Host.Run(0.1f);
        Assert.Equal((205f, 2), (GlobalScore.score, GlobalScore.Combo));
    }

    [Fact]
    public void GradesByDistanceFromTheHitMarker()
    {
        var level = new SongLevel(1);
        // Offsets 0.2, 0.3 and -0.31 land in Perfect, Good and plain Hit, so Good ends between 0.3
        // and 0.31 either side.
        level.Play("F:0.2");
        level.Play("F:0.3");
        level.Play("F:-0.31");
        Assert.Equal((1, 1, 1), (GlobalScore.Perfect, GlobalScore.GoodHit, GlobalScore.Hit));
    }

    [Fact]
    public void MultiplierStopsGrowingOncePastTwo()
    {
        var level = new SongLevel(1);
        // From 1.9, the first perfect scores 190 and lifts the multiplier to 2.15. Past 2 it stops
        // growing, so the second perfect scores 215, making 405.
        GlobalScore.multiplier = 1.9f;
        level.Play("F");
        level.Play("F");
        Assert.Equal(2.15f, GlobalScore.multiplier, 4);
        Assert.Equal(405f, GlobalScore.score, 2);
    }

    /// <summary>
    /// Enters an active LongNote-tagged note of the given width into the lane.
    /// </summary>
    static GameObject LongNote(Component lane, float width)
    {
        var note = SongLevel.Make("LongNote", "LongNote");
        note.transform.localScale = new Vector3(width, 1f, 1f);
        note.SetActive(true);
        lane.gameObject.SendMessage("OnTriggerEnter2D", note.AddComponent<Collider2D>());
        return note;
    }

    [Fact]
    public void LongNotesShrinkWhileHeldUntilNarrowerThanATenth()
    {
        var laneJ = Add<LongNoteDown>();
        var laneF = Add<LongNoteUp>();
        laneJ.playSound = laneF.playSound = Add<AudioSource>();
        Activate(laneJ, laneF, laneJ.playSound);
        // One frame held takes 0.414 off a width of 1, leaving 0.586. The x position moves by half
        // of that loss, 0.207. After 0.1 more of Run the width is 0.172, and within a further 0.2
        // the note is destroyed.
        var noteJ = LongNote(laneJ, 1f);
        Host.Hold(KeyCode.J);
        Host.Frame();
        Assert.Equal(0.207f, noteJ.transform.position.x, 4);
        Assert.Equal(0.586f, noteJ.transform.localScale.x, 4);
        Assert.True(laneJ.playSound.isPlaying);
        Host.Run(0.1f);
        Assert.Equal(0.172f, noteJ.transform.localScale.x, 4);
        Host.Run(0.2f);
        Assert.True(noteJ == null);

        // The F lane does the same with a 0.5 note: 0.5 − 0.414 = 0.086 is under a tenth, so the
        // note goes.
        var noteF = LongNote(laneF, 0.5f);
        Host.Hold(KeyCode.F);
        Host.Run(0.3f);
        Assert.True(noteF == null);
        Assert.Equal(0.086f, noteF.transform.localScale.x, 4);
    }

    [Fact]
    public void LongNoteReleasedBeforeItGoesKeepsItsWidth()
    {
        var lane = Add<LongNoteDown>();
        lane.playSound = Add<AudioSource>();
        Activate(lane, lane.playSound);
        // Released after one frame, a width-2 note loses one 0.414 step (2 − 0.414 = 1.586) and
        // keeps that width through a second of Run.
        var note = LongNote(lane, 2f);
        Host.Hold(KeyCode.J);
        Host.Frame();
        Host.Release(KeyCode.J);
        Host.Run(1f);
        Assert.False(note == null);
        Assert.Equal(1.586f, note.transform.localScale.x, 4);

        var laneF = Add<LongNoteUp>();
        laneF.playSound = lane.playSound;
        Activate(laneF);
        var noteF = LongNote(laneF, 2f);
        // Release, then re-press: each note loses 1.242 in all, three steps of 0.414, giving 0.344
        // and 0.758.
        var keys = new[] { KeyCode.J, KeyCode.F };
        Array.ForEach(keys, Host.Hold);
        Host.Frame();
        Array.ForEach(keys, Host.Release);
        Host.Frame();
        Array.ForEach(keys, Host.Hold);
        Host.Frame();
        Host.Run(0.1f);
        Assert.Equal(0.344f, note.transform.localScale.x, 4);
        Assert.Equal(0.758f, noteF.transform.localScale.x, 4);
    }

    [Fact]
    public void LanesStayArmedWhileTheirLatestNoteIsInside()
    {
        var level = new SongLevel(1);
        var (longF, longJ) = (Add<LongNoteUp>(), Add<LongNoteDown>());
        longF.playSound = longJ.playSound = level.hitSound;
        Activate(longF, longJ);
        // For each lane two notes enter and the earlier one leaves. Holding the keys must still
        // hit the newer note, so the lane stays armed while its latest note is inside.
        foreach (var (lane, tag, keys) in new (Component, string, KeyCode[])[] { (level.laneF, "note", new[] { KeyCode.F }), (level.laneJ, "note", new[] { KeyCode.J }),
            (level.laneFJ, "DoubleNote", new[] { KeyCode.F, KeyCode.J }), (longF, "LongNote", new[] { KeyCode.F }), (longJ, "LongNote", new[] { KeyCode.J }) })
        {
            Collider2D Enter()
            {
                var note = SongLevel.Make(tag, tag);
                // At width 0.3, a single 0.414 step takes a long note below a tenth within the 0.2
                // of Run.
                note.transform.localScale = new Vector3(0.3f, 1f, 1f);
                note.SetActive(true);
                var collider = note.AddComponent<Collider2D>();
                lane.gameObject.SendMessage("OnTriggerEnter2D", collider);
                return collider;
            }
            var (earlier, newer) = (Enter(), Enter());
            lane.gameObject.SendMessage("OnTriggerExit2D", earlier);
            Array.ForEach(keys, Host.Hold);
            Host.Run(0.2f);
            Array.ForEach(keys, Host.Release);
            Host.Frame();
            // The lane's type name labels the failing case.
            Assert.True(newer.gameObject == null, lane.GetType().Name);
        }
    }

    [Fact]
    public void CharacterMovesWithOneKeyWithinItsBounds()
    {
        var character = Add<CharacterMove>();
        character.gameObject.AddComponent<Rigidbody2D>();
        Activate(character);
        // F alone moves the character to y 1; adding J leaves it there, and J alone brings it to
        // -1.
        Host.Hold(KeyCode.F);
        Host.Frame();
        Assert.Equal(1f, character.transform.position.y);
        Host.Hold(KeyCode.J);
        Host.Frame();
        Assert.Equal(1f, character.transform.position.y);
        Host.Release(KeyCode.F);
        Host.Run(0.1f);
        Assert.Equal(-1f, character.transform.position.y);
    }

    [Fact]
    public void MissCostsHealthAndClearsComboWithTheMultiplierKeptAtOneOrMore()
    {
        var level = new SongLevel(1);
        // After one perfect, the miss destroys the note, counts a Miss, clears the combo, takes
        // 10% of health and drops the multiplier from 1.25 to 1.
        level.Play("F");
        var note = level.Play("miss");
        Assert.True(note == null);
        Assert.NotNull(GameObject.Find("MissEffect(Clone)"));
        Assert.Equal(0.9f, level.health.GetComponent<Image>().fillAmount);
        Assert.Equal((1, 0f, 1f), (GlobalScore.Miss, GlobalScore.combo, GlobalScore.multiplier));

        level.Play("F");
        // With the multiplier already at 1, a miss leaves it at 1 rather than lower.
        GlobalScore.multiplier = 1f;
        level.Play("miss");
        Assert.Equal((0f, 1f), (GlobalScore.combo, GlobalScore.multiplier));
    }

    [Fact]
    public void EmptyHealthOpensTheFailScreenThatPausesTheGame()
    {
        Host.BuildScenes = new[] { "SongSelect", "Level" };
        // The current scene is loaded first, so restart has a scene to return to; SongSelect leads
        // the build list.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level");
        Host.Frame();
        var level = new SongLevel(1);
        // -130 is more than the health left: the bar stops at 0, and after a frame the fail screen
        // shows, time stops, the song is disabled and Death.isPaused is set.
        level.health.UpdateHealth(-130f);
        Host.Frame();
        Assert.Equal(0f, level.health.GetComponent<Image>().fillAmount);
        Assert.True(level.fail.gameObject.activeSelf);
        Assert.Equal((0f, false, true), (Time.timeScale, level.song.enabled, Death.isPaused));

        level.fail.ResumeGame();
        Assert.Equal((false, 1f, false), (level.fail.gameObject.activeSelf, Time.timeScale, Death.isPaused));
        Time.timeScale = 0f;
        // Restart reloads Level and restores the time scale, and the reload destroys the fail
        // screen. GoToMainMenu still loads SongSelect when called on it afterwards.
        level.fail.restart();
        Host.Frame();
        Assert.Equal(("Level", 1f), (ActiveScene, Time.timeScale));
        Assert.True(level.fail == null);
        level.fail.GoToMainMenu();
        Host.Frame();
        Assert.Equal("SongSelect", ActiveScene);
    }

    [Fact]
    public void FullFeverLetsSpaceSpendTheUltimate()
    {
        var level = new SongLevel(1);
        // 105 fills the bar to its cap of 1. Space then spends it for 1000 points and empties it.
        level.fever.UpdateFever(105f);
        Assert.Equal(1f, level.fever.GetComponent<Image>().fillAmount);
        Host.Hold(KeyCode.Space);
        Host.Frame();
        Assert.Equal((1000f, 0f), (GlobalScore.score, level.fever.GetFeverData()));

        // With the second character, the ultimate instead brings health back to full after a loss
        // of 50 and scores nothing.
        Host.Reset();
        level = new SongLevel(2);
        level.health.UpdateHealth(-50f);
        level.fever.UpdateFever(100f);
        Host.Hold(KeyCode.Space);
        Host.Frame();
        Assert.Equal((1f, 0f, 0f), (level.health.GetComponent<Image>().fillAmount, level.fever.GetFeverData(), GlobalScore.score));
    }

    [Fact]
    public void ComboLabelShowsTheCombo()
    {
        var label = Add<Combo>();
        label.ComboText = label.gameObject.AddComponent<TextMeshProUGUI>();
        // The combo is set before Activate, so the frame that Activate runs writes it into the
        // label.
        GlobalScore.combo = 7;
        Activate(label);
        Assert.Equal("Combo: 7", label.ComboText.text);
    }

    [Fact]
    public void EndShowsTheResultsScreenThatPausesTheGame()
    {
        Host.BuildScenes = new[] { "Level" };
        UnityEngine.SceneManagement.SceneManager.LoadScene("Level");
        Host.Frame();
        var level = new SongLevel(1);
        level.Play("F");
        level.Play("miss");
        // Finish is expected to stop time and the song at once and fill each results line from
        // GlobalScore.
        level.Finish();
        var results = level.results;
        Assert.Equal((0f, false, true), (Time.timeScale, level.song.enabled, EndPause.isPaused));
        Assert.Equal(new[] { "Hits: 0", "Misses: 1", "Good Hits: 0", "Perfect Hits: 1", "Combos: 1", "Score: 100", "Grade: \nF" },
            new[] { results.Hit, results.Miss, results.GoodHit, results.Perfect, results.Combo, results.Score, results.Grade }.Select(t => t.text));

        results.ResumeGame();
        Assert.Equal((false, 1f, false), (results.gameObject.activeSelf, Time.timeScale, EndPause.isPaused));
        Time.timeScale = 0f;
        // After restart the time scale is 1 again; the results screen still answers GoToMainMenu,
        // which loads SongSelect.
        results.restart();
        Host.Frame();
        Assert.Equal(("Level", 1f), (ActiveScene, Time.timeScale));
        results.GoToMainMenu();
        Host.Frame();
        Assert.Equal("SongSelect", ActiveScene);
    }

    [Fact]
    public void GradeFollowsTheScoreWithEachBoundInTheGradeBelow()
    {
        Activate(Add<End>());
        // 6000 gives F and 6001 gives E; the other cases sit just above 8000, 10000, 13000 and
        // 15000.
        foreach (var (score, grade) in new[] { (6001f, "E"), (6000f, "F"), (8001f, "D"), (10001f, "C"), (13001f, "B"), (15001f, "A") })
        {
            GlobalScore.score = score;
            // End.Grade is read after a frame for each score.
            Host.Frame();
            Assert.Equal("Grade: \n" + grade, End.Grade);
        }
    }

    [Fact]
    public void SavedCharacterIsEnabledAndTheRunStartsFresh()
    {
        (GlobalScore.score, GlobalScore.combo, GlobalScore.multiplier, GlobalScore.Combo, GlobalScore.Hit, GlobalScore.Miss) = (900f, 4f, 1.6f, 9, 3, 2);
        // SongLevel(2) is expected to show and enable only the second character and to clear the
        // score, combo, multiplier and counters set just before.
        var level = new SongLevel(2);
        Assert.Equal((true, true), (level.animator2.gameObject.activeSelf, level.animator2.enabled));
        Assert.Equal((false, false), (level.animator1.gameObject.activeSelf, level.animator1.enabled));
        Assert.Equal((0f, 0f, 1f, 0, 0, 0), (GlobalScore.score, GlobalScore.combo, GlobalScore.multiplier, GlobalScore.Combo, GlobalScore.Hit, GlobalScore.Miss));
        level.Play("F");
        Assert.Equal(new[] { "HitTrigger" }, level.animator2.triggers);
        Assert.Empty(level.animator1.triggers);
    }
}
