// Stand-in for Unity's post-processing package: a volume's profile holds effect settings whose
// values the code reads and writes; nothing is rendered.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessVolume : Component
    {
        public PostProcessProfile profile;
    }

    public class PostProcessProfile
    {
        readonly List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        public T AddSettings<T>() where T : PostProcessEffectSettings, new()
        {
            var added = new T();
            settings.Add(added);
            return added;
        }

        /// <summary>False and null where the profile lacks the effect.</summary>
        public bool TryGetSettings<T>(out T outSettings) where T : PostProcessEffectSettings
        {
            outSettings = settings.OfType<T>().FirstOrDefault();
            return outSettings != null;
        }
    }

    public class PostProcessEffectSettings
    {
    }

    public class FloatParameter
    {
        public float value;

        public static implicit operator float(FloatParameter parameter) => parameter.value;
    }

    public class ColorGrading : PostProcessEffectSettings
    {
        public FloatParameter saturation = new FloatParameter();
        public FloatParameter hueShift = new FloatParameter();
    }

    public class MotionBlur : PostProcessEffectSettings
    {
        public FloatParameter shutterAngle = new FloatParameter();
    }

    public class ChromaticAberration : PostProcessEffectSettings
    {
    }
}
