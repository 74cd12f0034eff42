/*
 * Switches the color grading model on a shared post-processing profile to one of six assigned
 * models, chosen by number. Memory calls it with 1 at start and with 2 to 6 as items are picked,
 * so each stage gets its own grade.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class Efectous : MonoBehaviour
{
    public PostProcessingProfile camEffect;
    public ColorGradingModel color1;
    public ColorGradingModel color2;
    public ColorGradingModel color3;
    public ColorGradingModel color4;
    public ColorGradingModel color5;
    public ColorGradingModel color6;
  
    public void ActivarColor(int n)
    {
        switch (n)
        {
            case 1:
                    camEffect.colorGrading = color1;
                    break;
            case 2:
                    camEffect.colorGrading = color2;
                    break;
            case 3:
                    camEffect.colorGrading = color3;
                    break;
            case 4:
                    camEffect.colorGrading = color4;
                    break;
            case 5:
                    camEffect.colorGrading = color5;
                    break;
            case 6:
                    camEffect.colorGrading = color6;
                break;
            // Any number outside 1 to 6, such as 0 or 7, falls back to color1.
            default:
                    camEffect.colorGrading = color1;
                    break;
        }
    }
}
