using UnityEngine;

/// <summary>
/// Copies color onto the material every frame so an animated color field, such as its alpha, shows
/// up on the renderer.
/// </summary>
public class RendererAlphaWrapper : MonoBehaviour
{
    public Color color;

    // Update is called once per frame
    void Update()
    {
        renderer.material.color = color;
    }
}
