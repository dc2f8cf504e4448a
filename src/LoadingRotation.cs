/*
 * Each frame adds rotationFactor degrees to the angle and sets it as minus z rotation, so spin
 * speed follows frame rate.
 */
using UnityEngine;

public class LoadingRotation : MonoBehaviour
{
    private float currentRotation = 0;
    public float rotationFactor = 2f;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        currentRotation += rotationFactor;
        gameObject.transform.localRotation = Quaternion.Euler(0, 0, -currentRotation);
    }
}
