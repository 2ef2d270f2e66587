/*
 * Eases post-processing and lights toward one of two looks chosen by varValue, which GameManager
 * and the collision scripts write. Start fetches the colour grading, chromatic aberration and
 * motion blur settings once from the volume's profile. Any varValue other than 0 or 1 leaves
 * everything unchanged.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class Director : MonoBehaviour
{
    public PostProcessVolume volume;
    ColorGrading _colorGrading;
    ChromaticAberration _chromaticAberration;
    MotionBlur _motionBlur;

    public AudioSource collisionSong;
    public GameObject stillLight;
    public GameObject flickeringLight;
    public GameObject camera;

    public int varValue;
    public int state;
    Stage stage;

    void Start()
    {
        stage = FindObjectOfType<Stage>();
        volume.profile.TryGetSettings(out _colorGrading);
        volume.profile.TryGetSettings(out _chromaticAberration);
        volume.profile.TryGetSettings(out _motionBlur);
    }

    void Update()
    {
        if (varValue == 1)
        {
            // Lerp with t = 30 * deltaTime closes half the gap each frame at 60 fps, and it snaps
            // to the target once deltaTime exceeds 1/30, where t clamps to 1.
            _colorGrading.saturation.value = Mathf.Lerp(_colorGrading.saturation, 100f, 30f*Time.deltaTime);
            _colorGrading.hueShift.value  = Mathf.Lerp(_colorGrading.hueShift, 122f, 30f * Time.deltaTime); //122
            _motionBlur.shutterAngle.value = Mathf.Lerp(_motionBlur.shutterAngle, 70f, 30f*Time.deltaTime);
            flickeringLight.SetActive(true);
            stillLight.SetActive(false);
            Debug.Log("varValue equals 1");
        }
        else if (varValue == 0)
        {
            // State 0 eases back toward saturation -100, hue shift -126 and shutter angle 0, with
            // the still light on.
            _colorGrading.saturation.value = Mathf.Lerp(_colorGrading.saturation, -100f, 30f * Time.deltaTime);
            _colorGrading.hueShift.value = Mathf.Lerp(_colorGrading.hueShift, -126f, 30f * Time.deltaTime);
            _motionBlur.shutterAngle.value = Mathf.Lerp(_motionBlur.shutterAngle, 0f, 30f*Time.deltaTime);
            flickeringLight.SetActive(false);
            stillLight.SetActive(true);
            Debug.Log("varValue equals 0");
        }
        Mathf.Clamp(camera.transform.rotation.x, 90, 91);
        Mathf.Clamp(camera.transform.rotation.y, 0, 0);
    }
}
