using UnityEngine;

public class UpdateCashAndGold : MonoBehaviour
{
    public bool isCashLabel;
    public bool isGoldLabel;
    public bool isLevelLabel;
    /// <summary>
    /// These snapshots are taken at construction, so the label is written only once its value
    /// differs from them.
    /// </summary>
    private int oldCashValue = UserPrefs.totalCash;
    private int oldGoldValue = UserPrefs.totalSkulls;
    private int oldLevelValue = UserPrefs.levelNo;

    void Start()
    {
    }

    void Update()
    {
        // Only one branch runs per frame. With several flags set, the first changed value wins.
        if (isCashLabel && oldCashValue != UserPrefs.totalCash)
        {
            gameObject.GetComponent<tk2dTextMesh>().text = UserPrefs.totalCash.ToString();
            oldCashValue = UserPrefs.totalCash;
        }
        else if (isGoldLabel && oldGoldValue != UserPrefs.totalSkulls)
        {
            gameObject.GetComponent<tk2dTextMesh>().text = UserPrefs.totalSkulls.ToString();
            oldGoldValue = UserPrefs.totalSkulls;
        }
        else if (isLevelLabel && oldLevelValue != UserPrefs.levelNo)
        {
            gameObject.GetComponent<tk2dTextMesh>().text = UserPrefs.levelNo.ToString();
            oldLevelValue = UserPrefs.levelNo;
        }
    }
}
