using UnityEngine;
using System.Collections;

/// <summary>
/// In-game controls on the object tagged "Hud": fire, zoom toggle and zoom slider, and the
/// blood and alert overlays.
/// </summary>
public class HudControl : MonoBehaviour
{
    /// <summary>
    /// The camera's field of view when not zoomed, as SoldierCameraCS uses it.
    /// </summary>
    private const float UNZOOMED_VIEW = 35f;

    public tk2dUIItem fireBtn, zoomBtn;
    public tk2dUIScrollbar zoomSlider;
    public GameObject bloodSprite, alertSprite, controls;

    void OnEnable()
    {
        fireBtn.OnClick += FireBtnAction;
        zoomBtn.OnClick += ToggleZoom;
        zoomSlider.OnScroll += ZoomSliderAction;
    }

    void OnDisable()
    {
        fireBtn.OnClick -= FireBtnAction;
        zoomBtn.OnClick -= ToggleZoom;
        zoomSlider.OnScroll -= ZoomSliderAction;
    }

    void FireBtnAction()
    {
        Camera.main.GetComponent<SoldierCameraCS>().Shoot();
    }

    public void ToggleZoom()
    {
        SoldierCameraCS.toggleZoom();
        MissionManager.currentMission.toggleAimSensitivity(SoldierCameraCS.isZoomActive());
        AdvanceTutorial(TutorialControl.TutorialState.ZOOM, TutorialControl.TutorialState.ZOOMSLIDER);
    }

    /// <summary>
    /// Slider value 0 is the unzoomed view, 1 the weapon's full zoom.
    /// </summary>
    void ZoomSliderAction(tk2dUIScrollbar slider)
    {
        WeaponController.currentWeapon.tempZoomValue = Mathf.Lerp(UNZOOMED_VIEW, WeaponController.currentWeapon.ZoomValue, slider.Value);
        AdvanceTutorial(TutorialControl.TutorialState.ZOOMSLIDER, TutorialControl.TutorialState.FIRE);
    }

    /// <summary>
    /// Moves the tutorial on only while it plays and it waits for this step.
    /// </summary>
    void AdvanceTutorial(TutorialControl.TutorialState waitingFor, TutorialControl.TutorialState next)
    {
        if (TutorialControl.isTutorialPlaying && SingeltonBase<TutorialControl>.Instance.currentState == waitingFor)
        {
            SingeltonBase<TutorialControl>.Instance.SetState(next);
        }
    }

    public void ShowBloodSprite()
    {
        bloodSprite.SetActive(true);
    }

    public void ShowAlertSprite()
    {
        alertSprite.SetActive(true);
        StartCoroutine(HideAlertSprite());
    }

    IEnumerator HideAlertSprite()
    {
        yield return new WaitForSeconds(2f);
        alertSprite.SetActive(false);
    }

    public void DisableControls()
    {
        controls.SetActive(false);
    }
}
