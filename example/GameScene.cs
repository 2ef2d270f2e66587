// Plays the engine's part for the game's scene: makes the objects that the scene holds, joins the
// game's scripts as the scene would, and plays its frames. The game's logic is all in src/.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class GameScene
{
    /// <summary>
    /// One frame lasts a sixtieth of a second, so Play turns 0.5 seconds into 30 frames and 3
    /// seconds into 180.
    /// </summary>
    public const float FrameTime = 1f / 60;
    public readonly GameManager gameManager;
    public readonly Director director;
    public readonly Stage stage;
    public readonly AudioController audioController;
    public readonly PointerCollision pointerCollision;
    public readonly ColorGrading colorGrading;
    public readonly MotionBlur motionBlur;
    public readonly AudioSource collisionSong;
    public readonly GameObject[] menuItems;
    public readonly GameObject camera, stillLight, flickeringLight, shadowHand, menuCursor, helloText, goodbyeText;
    public readonly GameObject player, pointer0, pointer1, pointer0Particle, pointer1Particle, killzone;

    /// <summary>
    /// Builds every object anew and wires the scripts' fields by hand; objects join the scene in
    /// the order they are made, which is the order in which the scene sends their Awake, Start and
    /// Update each frame.
    /// </summary>
    public GameScene()
    {
        // Scene is static, so without this a second GameScene would share objects, coroutines and
        // input with the first.
        Scene.Clear();
        // The screen size, with the camera's size and position below, fixes the pixel scale that
        // MouseAt relies on.
        Screen.width = 800;
        Screen.height = 600;
        camera = new GameObject("main camera") { tag = "MainCamera" };
        var view = camera.AddComponent<Camera>();
        view.orthographic = true;
        // An orthographic size of 15 gives a view 30 units high and 15 * 800 / 600 * 2 = 40 units
        // wide.
        view.orthographicSize = 15;
        camera.transform.position = new Vector3(0, 20, 0);
        // Turning 90 degrees about x points the camera straight down from y = 20, with screen x
        // along world x and screen y along world z.
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);

        // Describe reads saturation, hue shift and shutter angle through colorGrading and
        // motionBlur, the same settings objects the director reaches through the volume's profile.
        var profile = new PostProcessProfile();
        colorGrading = profile.AddSettings<ColorGrading>();
        profile.AddSettings<ChromaticAberration>();
        motionBlur = profile.AddSettings<MotionBlur>();
        collisionSong = new GameObject("collision song").AddComponent<AudioSource>();
        stillLight = new GameObject("still light");
        flickeringLight = new GameObject("flickering light");
        flickeringLight.AddComponent<Flicker>();
        director = new GameObject("director").AddComponent<Director>();
        director.volume = new GameObject("post-process volume").AddComponent<PostProcessVolume>();
        director.volume.profile = profile;
        // The director and pointerCollision are handed the same song and light objects, not
        // copies.
        director.collisionSong = collisionSong;
        director.stillLight = stillLight;
        director.flickeringLight = flickeringLight;
        director.camera = camera;

        audioController = new GameObject("audio").AddComponent<AudioController>();
        audioController.state0Audio = new GameObject("music apart").AddComponent<AudioSource>();
        audioController.state1Audio = new GameObject("music in contact").AddComponent<AudioSource>();

        // The texts, point marker and particles start inactive: the frame loop, FindObjectOfType
        // and Count skip inactive objects, so only active copies of them act and are counted.
        helloText = Text("hello text", "hello");
        goodbyeText = Text("goodbye text", "goodbye");
        var pointMarker = new GameObject("point marker");
        pointMarker.AddComponent<KillOnTimeOut>().lifeSpan = 0.1f;
        pointMarker.SetActive(false);
        pointer0Particle = Particle("pointer0 particle");
        pointer1Particle = Particle("pointer1 particle");
        shadowHand = new GameObject("shadow hand");

        // The player starts at (0, 0, -6), where the closing MouseAt call also puts the mouse.
        player = Pointer("player", new Vector3(0, 0, -6));
        player.AddComponent<PlayerController>();
        var mouseControl = player.AddComponent<MouseControl>();
        mouseControl._speed = 6;
        mouseControl._point = pointMarker;
        pointerCollision = player.AddComponent<PointerCollision>();
        pointerCollision.collisionSong = collisionSong;
        pointerCollision.stillLight = stillLight;
        pointerCollision.flickeringLight = flickeringLight;
        pointerCollision.shadowHands = new[] { shadowHand };
        pointerCollision.textHello = new[] { helloText };
        pointerCollision.textGoodbye = new[] { goodbyeText };
        pointerCollision.pointer0particle = pointer0Particle;
        pointerCollision.pointer1particle = pointer1Particle;
        pointerCollision.textSpawnLocation = new Vector3(0, 1, 12);
        pointerCollision.textRotation = camera;
        // Npc reads collisionSong, player, the two texts and camera from this instance, so it must
        // run after they are set; each NPC's pointer list can name the other only once both exist.
        pointer0 = Npc("pointer0", new Vector3(6, 0, 6), pointer0Particle);
        pointer1 = Npc("pointer1", new Vector3(-6, 0, 6), pointer1Particle);
        pointer0.GetComponent<NPCbehaviour>().pointer = new[] { pointer1 };
        pointer1.GetComponent<NPCbehaviour>().pointer = new[] { pointer0 };
        killzone = new GameObject("killzone");
        // With its radius of 4 and a pointer's default 0.5, the killzone overlaps a pointer whose
        // centre is less than 4.5 units from (0, 0, -20).
        killzone.transform.position = new Vector3(0, 0, -20);
        killzone.AddComponent<Collider>().radius = 4;

        menuCursor = new GameObject("menu cursor");
        stage = new GameObject("stage").AddComponent<Stage>();
        stage.playerPointer = player;
        stage.NPC0pointer = pointer0;
        stage.NPC1pointer = pointer1;
        stage.shadowHand = shadowHand;
        stage.menuCursor = menuCursor;
        stage.gameObject.AddComponent<OnClickRevealHand>().shadowHand = shadowHand;

        // The menu items stay active; Describe lists the ones that are still active after each
        // step.
        menuItems = new[] { "solo", "contact", "arena", "escape", "title" }.Select(name => new GameObject(name)).ToArray();
        gameManager = new GameObject("game manager").AddComponent<GameManager>();
        gameManager.menuItem = menuItems;
        // (0, -6) maps to pixel (400, 180).
        MouseAt(0, -6);
    }

    /// <summary>
    /// The name given is what Count later matches active copies of this prefab by.
    /// </summary>
    static GameObject Text(string name, string text)
    {
        var prefab = new GameObject(name);
        prefab.AddComponent<TextMeshPro>();
        var typewriter = prefab.AddComponent<TypewriterEffect>();
        typewriter._text = text;
        typewriter._characterInterval = 0.05f;
        prefab.AddComponent<MoveDirectionOnSpawn>();
        prefab.AddComponent<KillOnTimeOut>().lifeSpan = 2;
        prefab.SetActive(false);
        return prefab;
    }

    static GameObject Particle(string name)
    {
        var particle = new GameObject(name);
        particle.SetActive(false);
        return particle;
    }

    /// <summary>
    /// A Collider's default radius is 0.5, so two pointers overlap once their centres are under 1
    /// unit apart.
    /// </summary>
    static GameObject Pointer(string name, Vector3 position)
    {
        var pointer = new GameObject(name);
        pointer.transform.position = position;
        pointer.AddComponent<Rigidbody>();
        pointer.AddComponent<Collider>();
        return pointer;
    }

    GameObject Npc(string name, Vector3 position, GameObject particle)
    {
        var pointer = Pointer(name, position);
        var npc = pointer.AddComponent<NPCbehaviour>();
        npc.collisionSong = collisionSong;
        npc.player = player;
        npc.textHello = new[] { helloText };
        npc.textGoodbye = new[] { goodbyeText };
        npc.pointerparticle = particle;
        npc.moveTowardsSpeed = 3;
        npc.textRotation = camera;
        return pointer;
    }

    /// <summary>Puts the mouse over a point of the x-z plane: the camera shows 40 by 30 units,
    /// centred on the origin, on 800 by 600 pixels.</summary>
    public void MouseAt(float x, float z)
    {
        // 800 pixels over 40 units is 20 pixels a unit, with the origin at the screen centre;
        // MouseAt(6, 6), over pointer0's start, gives (520, 420), and MouseAt(-14, -12) gives
        // (120, 60).
        Input.mousePosition = new Vector3(400 + x * 20, 300 + z * 20, 0);
    }

    public void Play(float seconds)
    {
        // Rounds to the nearest whole frame count, so a quotient that floating point leaves just
        // under a whole number is not cut down by one frame.
        Scene.Play(FrameTime, (int)System.Math.Round(seconds / FrameTime));
    }

    public int Count(GameObject prefab)
    {
        // Matches by name among active objects only, so the inactive prefab itself never counts
        // while its active copies, which keep its name, do; any other active object with the same
        // name counts too.
        return Scene.Objects.Count(o => o.activeSelf && o.name == prefab.name);
    }

    /// <summary>One short line with what the scene shows.</summary>
    public string Describe()
    {
        // Names of the active objects among those given, joined by spaces; empty when none is
        // active.
        string Shown(params GameObject[] objects) => string.Join(" ", objects.Where(o => o.activeSelf).Select(o => o.name));
        // The format 0 rounds saturation, hue and shutter to whole numbers, while the music
        // volumes print in full.
        return $"stageState {stage.stageState} varValue {director.varValue} | menu: {Shown(menuItems)} | pointers: {Shown(player, pointer0, pointer1)}"
            + $" | saturation {colorGrading.saturation.value:0} hue {colorGrading.hueShift.value:0} shutter {motionBlur.shutterAngle.value:0}"
            + $" | music apart {audioController.state0Audio.volume} contact {audioController.state1Audio.volume} | lights: {Shown(stillLight, flickeringLight)}"
            + $" | hand {(shadowHand.activeSelf ? "shown" : "hidden")} | texts: {Count(helloText)} hello {Count(goodbyeText)} goodbye";
    }
}
