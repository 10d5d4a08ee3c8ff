/*
 * Builds stage components, wires their fields, activates them and then steps a shared Host clock
 * to check what they do over time. The first test runs scrolling notes, a mover, a parallax layer,
 * a camera follower, a short-lived effect, breathing text and a fade screen together. The second
 * covers a delayed audio start and a countdown that holds Time.timeScale at 0. The third covers
 * the tutorial's timed texts and its pause and continue.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>What moves on the stage, the countdown and the tutorial.</summary>
public class StageTests : GameTest
{
    [Fact]
    public void NotesScrollTheCameraFollowsAndEffectsCome()
    {
        var note = Add<NoteMove>();
        note.gameObject.AddComponent<Rigidbody2D>();
        // A speed of 5 is expected to give a velocity of (-5, 0), so the note moves left.
        note.speed = 5f;
        var mover = Add<Move>();
        mover.moveSpeedX = 2f;
        var cam = Active("Camera");
        var layer = Add<Paralax>();
        // The 10-unit bounds width sets how far the layer jumps when the camera gets far ahead of
        // it, as checked at the end of the test.
        layer.gameObject.AddComponent<SpriteRenderer>().bounds = new Bounds(Vector3.zero, new Vector3(10f, 1f, 1f));
        (layer.cam, layer.parallaxEffect) = (cam, 0.5f);
        var follow = Add<CameraFollow>();
        var target = Active("Target");
        target.transform.position = new Vector3(5f, 0f, 0f);
        Host.Set(follow, "target", target.transform);
        var effect = Add<effectObject>();
        effect.lifetime = 0.5f;
        var text = Add<AlphaText>();
        text.gameObject.AddComponent<TextMeshProUGUI>();
        text.breathingSpeed = 1f;
        var fade = Add<FadeScreen>();
        fade.animator = fade.gameObject.AddComponent<Animator>();
        Activate(note, mover, layer, follow, effect, text, fade);

        Assert.Equal(new[] { "FadeIn" }, fade.animator.triggers);
        Assert.Equal((-5f, 0f), (note.GetComponent<Rigidbody2D>().velocity.x, note.GetComponent<Rigidbody2D>().velocity.y));
        var alphas = new List<float>();
        // The 240 frames are enough for the text alpha to reach both ends of its range and for the
        // 0.5 s effect to expire. The checks in the middle run once, on the 21st frame.
        for (int i = 0; i < 240; i++)
        {
            Host.Frame();
            alphas.Add(text.GetComponent<TextMeshProUGUI>().color.a);
            if (i != 20) continue;
            Assert.False(effect == null);
            // By this point the follower should have moved close to the target at x = 5 while
            // keeping its z near -10.
            Assert.InRange(follow.transform.position.x, 4.9f, 5f);
            Assert.InRange(follow.transform.position.z, -10f, -9.9f);
        }
        Assert.True(effect == null);
        Assert.InRange(alphas.Min(), 0f, 0.01f);
        Assert.InRange(alphas.Max(), 0.99f, 1f);
        // The expected x is 2 × 241 / 60, about 8.033, checked to three decimal places.
        Assert.Equal(2f * 241 / 60, mover.transform.position.x, 3);

        cam.transform.position = new Vector3(4f, 0f, 0f);
        Host.Frame();
        // With the camera at 4 and an effect of 0.5, the layer sits at 4 × 0.5 = 2.
        Assert.Equal(2f, layer.transform.position.x);
        cam.transform.position = new Vector3(22f, 0f, 0f);
        Host.Frame();
        Host.Frame();
        // The camera at 22 gives 22 × 0.5 = 11. The expected 31 is 20 more, which is two widths of
        // the 10-unit bounds, reached over the two frames.
        Assert.Equal(31f, layer.transform.position.x);
    }

    [Fact]
    public void CountdownFreezesTimeThenStartsTheSong()
    {
        var delayed = Add<DelayScript>();
        var delayedSong = delayed.gameObject.AddComponent<AudioSource>();
        delayedSong.enabled = false;
        delayed.Delay = 2f;
        var countdown = Add<Delayed>();
        countdown.countDown = Active("CountDown");
        var song = Add<AudioSource>();
        Activate(delayed, countdown, song);
        // With a delay of 2 s, the audio is still disabled at 1.9 s and enabled by 2.1 s.
        Host.Run(1.9f);
        Assert.False(delayedSong.enabled);
        Host.Run(0.2f);
        Assert.True(delayedSong.enabled);

        countdown.DelayTime();
        // The countdown is still showing with time frozen at 3.4 s. By 3.6 s time runs again, the
        // countdown is hidden and the song plays.
        Host.Run(3.4f);
        Assert.Equal((0f, true), (Time.timeScale, countdown.countDown.activeSelf));
        Host.Run(0.2f);
        Assert.Equal((1f, false, true), (Time.timeScale, countdown.countDown.activeSelf, song.isPlaying));
    }

    [Fact]
    public void TutorialShowsItsTextsThenStartsAndPauses()
    {
        var tutorial = Add<PauseTutorial>();
        var texts = Enumerable.Range(0, 4).Select(_ => tutorial.gameObject.AddComponent<TextMeshProUGUI>()).ToArray();
        (tutorial.Text1, tutorial.Text2, tutorial.Text3, tutorial.Text4) = (texts[0], texts[1], texts[2], texts[3]);
        (tutorial.PausePanel, tutorial.Notes, tutorial.TutorialSong) = (SongLevel.Make("Panel"), Active("Notes"), Active("Song"));
        bool[] Shown() => texts.Select(t => t.enabled).ToArray();
        Activate(tutorial);
        Assert.Equal(new[] { true, false, false, false }, Shown());
        Assert.False(tutorial.Notes.activeSelf);
        // The first three texts each show for one second. The notes and song stay inactive until
        // all three have passed.
        Host.Run(1f);
        Assert.Equal(new[] { false, true, false, false }, Shown());
        Host.Run(1f);
        Assert.Equal(new[] { false, false, true, false }, Shown());
        Host.Run(1f);
        Assert.Equal(new[] { false, false, false, false }, Shown());
        Assert.True(tutorial.Notes.activeSelf && tutorial.TutorialSong.activeSelf);
        // The fourth text is shown at 18 s and hidden again by 28 s.
        Host.Run(15f);
        Assert.True(texts[3].enabled);
        Host.Run(10f);
        Assert.False(texts[3].enabled);

        // Pausing shows the panel, freezes time and deactivates the notes and song. Continue
        // reverses each of these.
        tutorial.Pause();
        Assert.Equal((true, 0f, false, false), (tutorial.PausePanel.activeSelf, Time.timeScale, tutorial.Notes.activeSelf, tutorial.TutorialSong.activeSelf));
        tutorial.Continue();
        Assert.Equal((false, 1f, true, true), (tutorial.PausePanel.activeSelf, Time.timeScale, tutorial.Notes.activeSelf, tutorial.TutorialSong.activeSelf));
    }
}
