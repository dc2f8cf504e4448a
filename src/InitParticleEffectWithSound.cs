/*
 * Each time the object is enabled, spawns the particleEffect prefab at its position and rotation
 * and requests the BUBBLEPOP sound.
 */
using UnityEngine;

public class InitParticleEffectWithSound : MonoBehaviour
{

    public Transform particleEffect;

    void OnEnable()
    {
        Instantiate(particleEffect, gameObject.transform.position, gameObject.transform.rotation);
        GameManager.Instance.ChangeState(GameManager.SoundState.BUBBLEPOP);
    }
}
