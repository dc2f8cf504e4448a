/*
 * Shows energy as the bar's x scale, energy over 100: set at once from the saved energy on enable,
 * or tweened over one second by a coroutine.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Energy button: its bar's x scale shows the energy, 100 being a full bar.
/// </summary>
public class EnergyEventListner : MonoBehaviour
{
    private const float ANIMATION_TIME = 1f;

    public Transform energyBar;

    void OnEnable()
    {
        SetBarScale(UserPrefs.userEnergy / 100f);
    }

    public void SetEnergyBarWithAnimation(float from, float to)
    {
        StartCoroutine(AnimateEnergyBar(from / 100f, to / 100f));
    }

    IEnumerator AnimateEnergyBar(float from, float to)
    {
        for (float elapsed = 0; elapsed < ANIMATION_TIME; elapsed += Time.deltaTime)
        {
            SetBarScale(Mathf.Lerp(from, to, elapsed / ANIMATION_TIME));
            yield return null;
        }
        // The loop ends before elapsed reaches one second, so the exact target is set last.
        SetBarScale(to);
    }

    void SetBarScale(float x)
    {
        Vector3 scale = energyBar.localScale;
        scale.x = x;
        energyBar.localScale = scale;
    }
}
