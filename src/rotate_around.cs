/*
 * Spins this GameObject about its own Y axis by rotateSpeed degrees every frame.
 */
using UnityEngine;

public class rotate_around : MonoBehaviour
{
    public float rotateSpeed = 5;

    public Transform thisTransform;

    void Awake()
    {
        // Caches the Transform once so Update reuses it.
        thisTransform = transform;
    }

    void Update()
    {
        thisTransform.Rotate(0, rotateSpeed, 0);
    }
}
