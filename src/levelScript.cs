using UnityEngine;

/// <summary>
/// The level's rings in order. FinishPointScript moves next_ring on when a ring is done, and the
/// ring it points at is shown.
/// </summary>
public class levelScript : MonoBehaviour
{
    public GameObject sec_cam;
    public int next_ring;
    public GameObject[] Rings;

    void Update()
    {
        if (next_ring < Rings.Length && !Rings[next_ring].activeSelf)
        {
            Rings[next_ring].SetActive(true);
        }
    }
}
