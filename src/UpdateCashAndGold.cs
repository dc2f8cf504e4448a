using UnityEngine;

public class UpdateCashAndGold : MonoBehaviour
{
    public bool isCashLabel;
    public bool isGoldLabel;
    public bool isLevelLabel;
    /// <summary>
    /// These snapshots start at -1, which no purse value holds, so the first Update writes the
    /// label and later ones write it only when its value changes.
    /// </summary>
    private int oldCashValue = -1;
    private int oldGoldValue = -1;
    private int oldLevelValue = -1;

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
