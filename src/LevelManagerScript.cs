using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The instruction text and the ten instruction messages, one per level number within a mode.
/// </summary>
public class LevelManagerScript : MonoBehaviour
{
    public Text inst;
    public string[] message = new string[10];
}
