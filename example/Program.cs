// The start: plays a short session of the game's scene with scripted input, one line a step.
using System;
using System.IO;
using UnityEngine;

var stdout = Console.Out;
// The scripts' own Debug.Log lines, several a frame, are left out.
Console.SetOut(TextWriter.Null);
var game = new GameScene();

void Step(string what, Action input, float seconds)
{
    input();
    game.Play(seconds);
    stdout.WriteLine($"{what,-20} {game.Describe()}");
}

Step("menu at start", () => { }, 0.5f);
Step("Contact", game.gameManager.selectContact, 0.5f);
Step("mouse onto pointer0", () => game.MouseAt(6, 6), 3);
Step("button 0 held", () => Input.PressMouseButton(0), 0.5f);
Step("button 0 released", () => Input.ReleaseMouseButton(0), 0.5f);
Step("mouse away", () => game.MouseAt(-14, -12), 1.5f);
Step("Arena", game.gameManager.selectArena, 3);
Step("Escape", game.gameManager.selectEscape, 0.5f);
