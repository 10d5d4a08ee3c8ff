// The start: plays one song level with the notes given as arguments (default: F J:0.25 FJ:0.35
// miss F) and prints each note's grade as the game counted it, then the results screen.
using System;

var notes = args.Length > 0 ? args : new[] { "F", "J:0.25", "FJ:0.35", "miss", "F" };
UnityEngine.Host.Reset();
var level = new SongLevel(1);

foreach (var arg in notes)
{
    var before = (GlobalScore.Hit, GlobalScore.GoodHit, GlobalScore.Perfect, GlobalScore.Miss);
    if (level.Play(arg) is null)
    {
        Console.Error.WriteLine($"unknown note '{arg}': use F, J or FJ with an optional :OFFSET, or miss");
        return 2;
    }
    string grade = GlobalScore.Perfect > before.Perfect ? "Perfect" : GlobalScore.GoodHit > before.GoodHit ? "Good"
        : GlobalScore.Hit > before.Hit ? "hit" : GlobalScore.Miss > before.Miss ? "miss" : "not scored";
    Console.WriteLine($"{arg,-10}{grade,-12}{level.combo.ComboText.text,-12}Score: {GlobalScore.score}");
}

level.Finish();
Console.WriteLine();
foreach (var text in new[] { level.results.Hit, level.results.Miss, level.results.GoodHit, level.results.Perfect, level.results.Combo, level.results.Score, level.results.Grade })
    Console.WriteLine(text.text);
return 0;
