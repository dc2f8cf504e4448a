/*
 * Moves the object linearly to finalPostion's world position over 30 s; iTween's onComplete then
 * calls RotateCamera, which turns it to that object's rotation over 5 s.
 */
using UnityEngine;

public class PanCamera : MonoBehaviour
{

    public GameObject finalPostion;

    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", finalPostion.transform.position, "time", 30, "easeType", iTween.EaseType.linear, "onComplete", "RotateCamera"));
    }

    void Update()
    {
    }

    private void RotateCamera()
    {
        iTween.RotateTo(gameObject, iTween.Hash("rotation", finalPostion.transform.eulerAngles, "time", 5, "easeType", iTween.EaseType.linear));
    }


}
