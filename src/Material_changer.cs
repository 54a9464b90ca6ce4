using UnityEngine;

/// <summary>
/// Puts one of the vehicle's colour materials on its painted parts.
/// </summary>
public class Material_changer : MonoBehaviour
{
    public Material[] materials;
    public MeshRenderer[] parts;

    public void MaterialTexturesChange(int index)
    {
        for (int i = 0; i < parts.Length; i++)
        {
            parts[i].material = materials[index];
        }
    }
}
