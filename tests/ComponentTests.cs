/*
 * Checks each reusable component by putting it on a fresh object in the shared static Scene,
 * setting its public fields, then advancing time with Scene.Play. Each test then asserts on
 * transforms, bodies, text, animator triggers or console output. The constructor empties the scene
 * before every test. The assembly-wide attribute turns off parallel runs because Scene, Time and
 * Input are static and shared by all tests. Add makes a named object with one component, and the
 * two Near overloads compare results within 1e-3.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The kit's components, each in a scene that the stand-in plays.</summary>
public class ComponentTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so clearing here gives every test an empty scene
    /// before it adds anything.
    /// </summary>
    public ComponentTests()
    {
        Scene.Clear();
    }

    /// <summary>
    /// Each call makes its own object; a name is passed where a test tells objects apart, as with
    /// the camera and the marker.
    /// </summary>
    static T Add<T>(string name = "object") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3, $"expected {expected}, got {actual}");
    }

    /// <summary>
    /// Checks the vector part by length of difference and w on its own, each within 1e-3.
    /// </summary>
    static void Near(Quaternion expected, Quaternion actual)
    {
        Near(new Vector3(expected.x, expected.y, expected.z), new Vector3(actual.x, actual.y, actual.z));
        Assert.Equal(expected.w, actual.w, 1e-3);
    }

    [Fact]
    public void TypewriterShowsOneCharacterPerIntervalAndSeveralInALongFrame()
    {
        var typewriter = Add<TypewriterEffect>();
        // The label sits on the typewriter's own object, which is where the test reads the shown
        // text.
        var label = typewriter.gameObject.AddComponent<TextMeshPro>();
        typewriter._text = "hello";
        typewriter._characterInterval = 0.05f;
        // At 0.05 s per character, a 0.12 s frame allows two whole characters (2.4). Then 0.17 s
        // in total allows three. After two more 0.12 s frames, 0.41 s would allow eight, capped at
        // the five letters.
        Scene.Play(0.12f);
        Assert.Equal("he", label.text);
        Scene.Play(0.05f);
        Assert.Equal("hel", label.text);
        Scene.Play(0.12f, 2);
        Assert.Equal("hello", label.text);
    }

    [Fact]
    public void BlinkSetsBothTriggersWithinTheWaitsAndResetsThemHalfASecondLater()
    {
        var blink = Add<Blink>("me");
        blink.otherObject = new GameObject("them");
        var animators = new[] { blink.gameObject.AddComponent<Animator>(), blink.otherObject.AddComponent<Animator>() };
        var setAt = new float[2];
        var resetAt = new float[2];
        // Plays 0.05 s frames until 13 s and records, for each animator, the first time the
        // trigger is present and the first later time it is gone. Zero means not seen yet, which
        // works because Time.time is positive after the first frame.
        while (Time.time < 13)
        {
            Scene.Play(0.05f);
            for (int i = 0; i < 2; i++)
            {
                bool set = animators[i].triggers.Contains("blink");
                if (set && setAt[i] == 0)
                {
                    setAt[i] = Time.time;
                }
                if (!set && setAt[i] > 0 && resetAt[i] == 0)
                {
                    resetAt[i] = Time.time;
                }
            }
        }
        for (int i = 0; i < 2; i++)
        {
            // Both objects must blink between 2 s and 12.1 s, and each trigger must clear 0.5 s
            // after it was set.
            Assert.InRange(setAt[i], 2f, 12.1f);
            Assert.Equal(0.5f, resetAt[i] - setAt[i], 1e-3);
        }
    }

    [Fact]
    public void FadeInSpriteStartsOnAnObjectThatShowsASprite()
    {
        var fade = Add<FadeInSprite>();
        fade.gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite();
        // Passes if one frame plays without throwing once the object shows a sprite.
        Scene.Play(0.1f);
    }

    [Fact]
    public void FlickerTurnsByANewRandomRotationAfterEachWait()
    {
        var flicker = Add<Flicker>();
        // After the first 0.01 s frame the rotation must differ from identity. It must then hold
        // through two more frames and change on the fourth, so the wait is longer than two such
        // frames and no longer than three.
        Scene.Play(0.01f);
        var first = flicker.transform.rotation;
        Assert.NotEqual(Quaternion.identity, first);
        Scene.Play(0.01f, 2);
        Assert.Equal(first, flicker.transform.rotation);
        Scene.Play(0.01f);
        Assert.NotEqual(first, flicker.transform.rotation);
    }

    [Fact]
    public void SpinTurnsByItsThreeValuesEveryFrame()
    {
        var spin = Add<Spin>();
        spin._xValue = 10;
        spin._yValue = 20;
        spin._zValue = 30;
        // Two half-second frames must give Euler(10, 20, 30) applied twice, so the turn is per
        // frame and not scaled by deltaTime.
        Scene.Play(0.5f, 2);
        Near(Quaternion.Euler(10, 20, 30) * Quaternion.Euler(10, 20, 30), spin.transform.rotation);
    }

    [Fact]
    public void MoveDirectionOnSpawnMovesTwoUnitsASecondInItsOwnSpace()
    {
        var mover = Add<MoveDirectionOnSpawn>();
        mover.transform.rotation = Quaternion.Euler(0, 90, 0);
        // Two 0.5 s frames at two units a second leave the object 2 units from the origin along
        // one of its own axes, taken through its 90-degree turn about y.
        Scene.Play(0.5f, 2);
        var moved = mover.transform.position;
        Assert.Contains(new[] { Vector3.forward, Vector3.right, Vector3.back, Vector3.left, Vector3.up },
            direction => (mover.transform.rotation * direction * 2f - moved).magnitude < 1e-3);
    }

    [Fact]
    public void MoveObjectRandomlyPushesFromRestWithinTheRangesAgainAfterTheWait()
    {
        var mover = Add<MoveObjectRandomly>();
        var body = mover.gameObject.AddComponent<Rigidbody>();
        mover.xForceMin = 10;
        mover.xForceMax = 20;
        mover.zForceMin = -20;
        mover.zForceMax = -10;
        // Equal bounds make the wait exactly 0.5 s, so the frame of the next push is known.
        mover.secondsMin = mover.secondsMax = 0.5f;
        Scene.Play(0.1f);
        // The asserted ranges are a tenth of the force ranges, and y stays 0.
        Assert.InRange(body.velocity.x, 1f, 2f);
        Assert.Equal(0f, body.velocity.y);
        Assert.InRange(body.velocity.z, -2f, -1f);
        // Setting x to 100 shows whether a push happened. Five more frames leave it untouched; the
        // next frame, past the wait, puts x back in 1 to 2, so the push starts from rest.
        body.velocity = new Vector3(100, 0, 0);
        Scene.Play(0.1f, 5);
        Assert.Equal(100f, body.velocity.x);
        Scene.Play(0.1f);
        Assert.InRange(body.velocity.x, 1f, 2f);
    }

    [Fact]
    public void MoveTowardsMovesInXYAtSpeedWithZAtZero()
    {
        var mover = Add<MoveTowards>();
        mover.otherObject = new GameObject("other");
        mover.otherObject.transform.position = new Vector3(10, 0, 3);
        mover.transform.position = new Vector3(0, 0, 5);
        mover.speed = 2;
        // In 0.5 s at speed 2 the object moves 1 unit towards the target in x and y. The expected
        // z of 0 shows it is set to 0, not kept at 5 or moved towards 3.
        Scene.Play(0.5f);
        Near(new Vector3(1, 0, 0), mover.transform.position);
    }

    [Fact]
    public void FollowObjectClosesTheGapInXYWithZPinnedToMinusTen()
    {
        var follower = Add<FollowObject>();
        follower.followingThis = new GameObject("followed");
        follower.followingThis.transform.position = new Vector3(10, 20, 5);
        follower.speed = 1;
        // (5, 10, -5) is halfway from the origin to (10, 20, -10): the target's z becomes -10, and
        // the fraction moved is speed times deltaTime, 1 × 0.5.
        Scene.Play(0.5f);
        Near(new Vector3(5, 10, -5), follower.transform.position);
    }

    [Fact]
    public void MouseControlMovesTowardsTheClampedPointUnderTheMouseAndLeavesAMarkerEachFrame()
    {
        var camera = Add<Camera>("camera");
        camera.gameObject.tag = "MainCamera";
        camera.orthographic = true;
        camera.orthographicSize = 20;
        camera.transform.position = new Vector3(0, 20, 0);
        // An orthographic camera 20 above the origin looking straight down, so the mouse maps onto
        // the ground plane.
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        var player = Add<MouseControl>("player");
        player._speed = 4;
        player._point = new GameObject("marker");
        // The marker template is inactive, so only the copies count as active at the end.
        player._point.SetActive(false);
        player.transform.position = new Vector3(0, 1, 0);
        Input.mousePosition = new Vector3(800, 450, 0);
        Scene.Play(0.5f);
        // The clamped point under the mouse is (14, 1, 10), about 17.2 units away. The first 0.5 s
        // frame at speed 4 covers 2 units of it, and nine more frames bring the total to 20,
        // enough to arrive.
        float distance = (float)Math.Sqrt(14 * 14 + 10 * 10);
        Near(new Vector3(2 * 14 / distance, 1, 2 * 10 / distance), player.transform.position);
        Scene.Play(0.5f, 9);
        Near(new Vector3(14, 1, 10), player.transform.position);
        // Ten frames in all, one active marker each.
        Assert.Equal(10, Scene.Objects.Count(o => o.name == "marker" && o.activeSelf));
    }

    [Fact]
    public void MoveWithCursorScalesTheMouseToScreenUnitsInXZ()
    {
        var mover = Add<MoveWithCursor>();
        mover.transform.position = new Vector3(0, 1, 0);
        Input.mousePosition = new Vector3(400, 150, 0);
        Scene.Play(0.1f);
        // The object keeps its y of 1 while x and z follow the mouse.
        Near(new Vector3(6, 1, 3), mover.transform.position);
    }

    [Fact]
    public void BoundariesClampThePositionToTheScreenAfterUpdate()
    {
        var camera = Add<Camera>("camera");
        camera.gameObject.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        var bounded = Add<Boundaries>();
        var mover = bounded.gameObject.AddComponent<MoveTowards>();
        mover.otherObject = new GameObject("far");
        mover.otherObject.transform.position = new Vector3(100, -100, 0);
        // At speed 1000 the mover would leave the screen in one frame, so the result shows
        // Boundaries clamps after that move within the same frame.
        mover.speed = 1000;
        Scene.Play(0.1f);
        // 10 × tan 30° is the half-height of a 60-degree vertical view at distance 10, and 4/3 of
        // it is the half-width. The object must therefore end at the bottom-right edge.
        float halfHeight = 10 * (float)Math.Tan(Math.PI / 6);
        Near(new Vector3(halfHeight * 4 / 3, -halfHeight, 0), bounded.transform.position);
    }

    [Fact]
    public void KillOnExitPutsTheObjectBackAtRestOnEnteringTheKillZone()
    {
        var killed = Add<KillOnExit>();
        killed.thisGameObject = killed.gameObject;
        killed.transform.position = new Vector3(1, 0, 0);
        var body = killed.gameObject.AddComponent<Rigidbody>();
        body.velocity = new Vector3(10, 0, 0);
        killed.gameObject.AddComponent<Collider>();
        var zone = Add<Collider>("zone");
        zone.gameObject.tag = "killZone";
        zone.isTrigger = true;
        zone.radius = 1;
        zone.transform.position = new Vector3(6, 0, 0);
        // At 10 units a second the object reaches x = 4 after three 0.1 s frames, short of the
        // zone at 6 with radius 1. On the fourth frame it must be back at its start with zero
        // velocity.
        Scene.Play(0.1f, 3);
        Near(new Vector3(4, 0, 0), killed.transform.position);
        Scene.Play(0.1f);
        Near(new Vector3(1, 0, 0), killed.transform.position);
        Near(new Vector3(0, 0, 0), body.velocity);
    }

    [Fact]
    public void KillOnTimeOutDestroysItsObjectOnceTheLifeSpanHasRunOut()
    {
        var timed = Add<KillOnTimeOut>();
        timed.lifeSpan = 1;
        // Three 0.25 s frames reach 0.75 s and keep the object; the fourth reaches the 1 s life
        // span and removes it.
        Scene.Play(0.25f, 3);
        Assert.Contains(timed.gameObject, Scene.Objects);
        Scene.Play(0.25f);
        Assert.DoesNotContain(timed.gameObject, Scene.Objects);
    }

    [Fact]
    public void ContolPitchVelocitySetsThePitchToTheSpeed()
    {
        var control = Add<ContolPitchVelocity>();
        control._rollNoise = control.gameObject.AddComponent<AudioSource>();
        control.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(3, 4, 0);
        Scene.Play(0.1f);
        // The speed of (3, 4, 0) is 5, and the pitch must equal it.
        Assert.Equal(5f, control._rollNoise.pitch, 1e-4);
    }

    [Fact]
    public void ShipInputControllerDrawsTheInputAndTheSpheresOnlyForInput()
    {
        var ship = Add<ShipInputController>();
        ship.horizontal = 0.3f;
        ship.vertical = 0.4f;
        // Drawing is written to the console, so each frame's output goes to its own writer and the
        // original writer is restored before the checks.
        var stdout = Console.Out;
        var moving = new StringWriter();
        var still = new StringWriter();
        Console.SetOut(moving);
        Scene.Play(0.1f);
        ship.horizontal = ship.vertical = 0;
        Console.SetOut(still);
        Scene.Play(0.1f);
        Console.SetOut(stdout);
        Assert.Contains("wire sphere at (0, 0, 0), radius 4, RGBA(0.5, 0.5, 0.5, 1)", moving.ToString());
        Assert.Contains("wire sphere at (0, 0, 0), radius 2, RGBA(1, 1, 1, 1)", moving.ToString());
        // The line ends at four times the input on x and z: (1.2, 0, 1.6).
        Assert.Contains("line from (0, 0, 0) to (1.2, 0, 1.6), RGBA(1, 1, 1, 1)", moving.ToString());
        Assert.DoesNotContain("sphere", still.ToString());
        // With no input there are no spheres and exactly three lines, counted by splitting on the
        // phrase.
        Assert.Equal(3, still.ToString().Split("line from").Length - 1);
    }
}
