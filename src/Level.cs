using UnityEngine;

/// <summary>
/// One level's wash and paint task objects, read by UIManager when the task timer ends.
/// </summary>
public class Level : MonoBehaviour
{
    public GameObject SmokeParticleObj;
    public GameObject washingPanel;
    public TweenPosition PaintDoorObj;
    public TweenPosition tweenLifter;
}
