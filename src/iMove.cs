using UnityEngine;

/// <summary>
/// Drives the garage vehicle forward once enabled.
/// </summary>
public class iMove : MonoBehaviour
{
    public float speed = 10f;

    void Update()
    {
        transform.localPosition = transform.localPosition + new Vector3(0f, 0f, speed * Time.deltaTime);
    }
}
