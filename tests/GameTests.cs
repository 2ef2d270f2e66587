/*
 * Exercises the game's scripts together in a GameScene, driving them through the game manager's
 * menu choices, mouse input and frame-by-frame play. Tests check director values, shown objects,
 * post effects, audio volumes and spawned texts. The constructor plays 0.1 s so each test starts
 * at the menu. Meet and Part, built on PlayUntil, take the director's varValue to 1 and back to 0
 * for the tests that need contact. TextsAt counts spawned copies of a text prefab near a place.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game's jobs, in the scene as the start sets it up.</summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test gets its own scene.
    /// </summary>
    readonly GameScene game = new GameScene();

    /// <summary>The scene loads and shows the menu before anything is chosen.</summary>
    public GameTests()
    {
        game.Play(0.1f);
    }

    void PlayUntil(Func<bool> done)
    {
        // Plays at most 600 frames, stopping as soon as the condition holds; the final assert
        // fails the test if it never did.
        for (int frame = 0; frame < 600 && !done(); frame++)
        {
            game.Play(GameScene.FrameTime);
        }
        Assert.True(done());
    }

    /// <summary>Contact: pointer0 comes to the player, who stays where the mouse is.</summary>
    void Meet()
    {
        game.gameManager.selectContact();
        PlayUntil(() => game.director.varValue == 1);
    }

    void Part()
    {
        // Moves the mouse to (-14, -12), taking the player away from pointer0 until contact ends.
        game.MouseAt(-14, -12);
        PlayUntil(() => game.director.varValue == 0);
    }

    static float Distance(GameObject a, Vector3 b)
    {
        return (a.transform.position - b).magnitude;
    }

    int TextsAt(GameObject prefab, Vector3 place)
    {
        // Counts active objects with the prefab's name within half a unit of the place.
        return Scene.Objects.Count(o => o.activeSelf && o.name == prefab.name && Distance(o, place) < 0.5f);
    }

    [Fact]
    public void GameManagerShowsTheMenuAtStartAndEachChoiceSetsItemsStatesAndHand()
    {
        var manager = game.gameManager;
        // Choices run in turn on the same manager with no frames played. No choice leaves the menu
        // at state 0, solo, contact and arena give 1 to 3, and escape returns to 0.
        foreach (var (choose, state) in new (Action, int)[] { (() => { }, 0), (manager.selectSolo, 1), (manager.selectContact, 2), (manager.selectArena, 3), (manager.selectEscape, 0) })
        {
            choose();
            Assert.Equal(state, game.director.state);
            Assert.Equal(state, game.stage.stageState);
            Assert.Equal(state == 0 ? 0 : 1, manager.shadowHandVal);
            // In the menu, items 0, 1, 2 and 4 are shown and item 3 is hidden; in a mode only item
            // 3 is shown.
            Assert.All(Enumerable.Range(0, 5), i => Assert.Equal((i == 3) == (state != 0), game.menuItems[i].activeSelf));
        }
    }

    [Fact]
    public void StageShowsEachModesPointersAndTheMenuCursorOnlyInTheMenu()
    {
        var manager = game.gameManager;
        foreach (var (choose, shown) in new (Action, string)[] { (() => { }, ""), (manager.selectSolo, "player"), (manager.selectContact, "player pointer0"), (manager.selectArena, "player pointer0 pointer1"), (manager.selectEscape, "player") })
        {
            choose();
            game.Play(0.1f);
            // Joins the names of the active ones, in fixed order, so each mode's exact set is
            // checked.
            Assert.Equal(shown, string.Join(" ", new[] { game.player, game.pointer0, game.pointer1 }.Where(o => o.activeSelf).Select(o => o.name)));
            Assert.Equal(game.stage.stageState == 0, game.menuCursor.activeSelf);
        }
    }

    [Fact]
    public void StageRemovesTheShadowHandThenThePlayer002SecondsLater()
    {
        game.gameManager.selectSolo();
        // The button is held so the shadow hand is showing before removal.
        Input.PressMouseButton(0);
        game.Play(0.1f);
        Assert.True(game.shadowHand.activeSelf);
        // Removal hides the hand at once, while the player lasts one more frame and is gone after
        // the second.
        game.stage.OnButtonRemovePlayer();
        Assert.False(game.shadowHand.activeSelf);
        game.Play(GameScene.FrameTime);
        Assert.True(game.player.activeSelf);
        game.Play(GameScene.FrameTime);
        Assert.False(game.player.activeSelf);
    }

    [Fact]
    public void DirectorMovesTheEffectsAndLightsWithContactAndApart()
    {
        Meet();
        game.Play(0.5f);
        // Half a second after contact, saturation, hue shift and shutter angle must be 100, 122
        // and 70, and the flickering light replaces the still one. After parting they go to -100,
        // -126 and 0 and the lights swap back.
        Assert.Equal(new[] { 100f, 122f, 70f }, new float[] { game.colorGrading.saturation, game.colorGrading.hueShift, game.motionBlur.shutterAngle }, (a, b) => Math.Abs(a - b) < 0.01f);
        Assert.True(game.flickeringLight.activeSelf && !game.stillLight.activeSelf);
        Part();
        game.Play(0.5f);
        Assert.Equal(new[] { -100f, -126f, 0f }, new float[] { game.colorGrading.saturation, game.colorGrading.hueShift, game.motionBlur.shutterAngle }, (a, b) => Math.Abs(a - b) < 0.01f);
        Assert.True(game.stillLight.activeSelf && !game.flickeringLight.activeSelf);
    }

    [Fact]
    public void AudioControllerMakesTheStatesMusicAudible()
    {
        Meet();
        game.Play(GameScene.FrameTime);
        // Contact mutes the state-0 music and sets state 1 to full; parting swaps them back.
        Assert.Equal((0f, 1f), (game.audioController.state0Audio.volume, game.audioController.state1Audio.volume));
        Part();
        game.Play(GameScene.FrameTime);
        Assert.Equal((1f, 0f), (game.audioController.state0Audio.volume, game.audioController.state1Audio.volume));
    }

    [Fact]
    public void PlayerControllerSetsContactAndHoldsThePlayerInTheArena()
    {
        game.gameManager.selectSolo();
        game.Play(0.1f);
        var body = game.player.GetComponent<Rigidbody>();
        // One frame at -600 on z drives the player at the arena edge, and varValue must be 1. Once
        // stopped, z must be held between -14.5 and -14 and varValue back at 0.
        body.velocity = new Vector3(0, 0, -600);
        game.Play(GameScene.FrameTime);
        Assert.Equal(1, game.director.varValue);
        body.velocity = new Vector3(0, 0, 0);
        game.Play(GameScene.FrameTime);
        Assert.InRange(game.player.transform.position.z, -14.5f, -14f);
        Assert.Equal(0, game.director.varValue);
    }

    [Fact]
    public void NpcPointer0FollowsThePlayerInContactAndPointer1ItsPointerInArena()
    {
        var pointer1Start = game.pointer1.transform.position;
        game.gameManager.selectContact();
        game.Play(1.5f);
        // After 1.5 s in contact pointer0 must be within 1 unit of the player. In arena, pointer1
        // must reach pointer0 and be more than 3 units from its start.
        Assert.True(Distance(game.pointer0, game.player.transform.position) < 1);
        game.gameManager.selectArena();
        game.Play(1.5f);
        Assert.True(Distance(game.pointer1, game.pointer0.transform.position) < 1);
        Assert.True(Distance(game.pointer1, pointer1Start) > 3);
    }

    [Fact]
    public void NpcGreetsAndShowsItsParticleForASecondOnMeetingAndSaysGoodbyeAndFadesTheSongOnParting()
    {
        Meet();
        // Meeting spawns three hello texts at pointer0 and shows its particle. Parting spawns one
        // goodbye text, and the collision song is near full, then at 0 a second later.
        Assert.Equal(3, TextsAt(game.helloText, game.pointer0.transform.position));
        Assert.True(game.pointer0Particle.activeSelf);
        Part();
        Assert.Equal(1, TextsAt(game.goodbyeText, game.pointer0.transform.position));
        Assert.True(game.collisionSong.volume > 0.9f);
        game.Play(1);
        Assert.Equal(0f, game.collisionSong.volume);
        game.gameManager.selectArena();
        PlayUntil(() => game.director.varValue == 1);
        Assert.True(game.pointer0Particle.activeSelf && game.pointer1Particle.activeSelf);
        game.Play(1);
        Assert.False(game.pointer0Particle.activeSelf || game.pointer1Particle.activeSelf);
    }

    [Fact]
    public void NpcTouchingTheKillzoneGoesBackWhereItStartedAtRest()
    {
        var start = game.pointer0.transform.position;
        game.gameManager.selectContact();
        game.Play(0.1f);
        var body = game.pointer0.GetComponent<Rigidbody>();
        // Twice the offset sends pointer0 into the kill zone in about half a second. A stop marks
        // the reset, after which it must be within 1 unit of its start.
        body.velocity = (game.killzone.transform.position - game.pointer0.transform.position) * 2;
        PlayUntil(() => body.velocity.magnitude == 0);
        Assert.True(Distance(game.pointer0, start) < 1);
    }

    [Fact]
    public void PointerCollisionGreetsThriceAndShowsBothParticlesForASecond()
    {
        Meet();
        var spawn = game.pointerCollision.textSpawnLocation;
        Assert.Equal(3, TextsAt(game.helloText, spawn));
        Assert.True(game.pointer0Particle.activeSelf && game.pointer1Particle.activeSelf);
        game.Play(1);
        Assert.False(game.pointer0Particle.activeSelf || game.pointer1Particle.activeSelf);
    }

    [Fact]
    public void PointerCollisionSaysGoodbyeAndFadesTheSongOnPartingFromPointer1()
    {
        game.gameManager.selectArena();
        game.Play(2);
        var pointer1 = game.pointer1.transform.position;
        // With the mouse on pointer1 the player stays with it and no goodbye appears; one appears
        // only after parting.
        game.MouseAt(pointer1.x, pointer1.z);
        game.Play(2.5f);
        Assert.Equal(0, TextsAt(game.goodbyeText, game.pointerCollision.textSpawnLocation));
        Part();
        Assert.Equal(1, TextsAt(game.goodbyeText, game.pointerCollision.textSpawnLocation));
        Assert.True(game.collisionSong.volume > 0.9f);
        game.Play(1);
        Assert.Equal(0f, game.collisionSong.volume);
    }

    [Fact]
    public void OnClickRevealHandShowsTheHandWhileTheButtonIsHeldInAModeOnly()
    {
        // Holding the button in the menu shows no hand; in contact the hand shows while held and
        // hides the frame after release.
        Input.PressMouseButton(0);
        game.Play(0.1f);
        Assert.False(game.shadowHand.activeSelf);
        game.gameManager.selectContact();
        Input.PressMouseButton(0);
        game.Play(0.1f);
        game.Play(0.1f);
        Assert.True(game.shadowHand.activeSelf);
        Input.ReleaseMouseButton(0);
        game.Play(0.1f);
        Assert.False(game.shadowHand.activeSelf);
    }
}
