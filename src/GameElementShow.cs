/*
 * Fills a panel's name text, description text and image from the config record for
 * currentElemengtId. It uses the English fields when the stored language setting is 0 and the
 * Chinese fields for any other value, and ClickStart hides the panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameElementShow : MonoBehaviour
{
    public Text ElementNameText;
    public Text ElementDiretionText;
    public Image ElementImage;

    public int currentElemengtId = 0;

    void Start()
    {
        
    }

    public void SetNewElementData()
    {
        GameElementDataTableInfo info = LoadGameConfigDB.Instance.GetGameElement(currentElemengtId);
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            ElementNameText.text = info.ElementNameEn;
            ElementDiretionText.text = info.DirctionEn;
            ElementImage.sprite = info.ElementSpriteEn;
        }
        else
        {
            ElementNameText.text = info.ElementNameCh;
            ElementDiretionText.text = info.DirctionCh;
            ElementImage.sprite = info.ElementSpriteCh;
        }
    }

    public void ClickStart()
    {
        this.gameObject.SetActive(false);
    }
}
