// Stand-in for Unity's Post Processing Stack (UnityEngine.PostProcessing): the profile keeps the
// colour grading set on it; nothing is rendered.
namespace UnityEngine.PostProcessing
{
    public class PostProcessingProfile
    {
        public ColorGradingModel colorGrading;
    }

    public class ColorGradingModel
    {
    }
}
