/*
 * Tints this object's renderer material with col once, on Start.
 */
using UnityEngine;

public class Text3DColor : MonoBehaviour
{
    public Color col;

    void Start()
    {
        renderer.material.color = col;
    }

}
