// The host's Level_SelectLevel scene: the level grid on two pages.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Registered as "Level_SelectLevel". Common runs first, as in the other scenes.
    /// </summary>
    private static void BuildSelectLevel()
    {
        Common();
        GameObject canvas = Go("Canvas");
        Image bg = Picture("PanelBG", canvas);
        Add<UIButton_OnEndDrag>(bg.gameObject);
        GameObject panel = Go("Panel_SelectLevel", canvas);
        Localized("Title", panel, 13);
        GameObject rowBg = Go("RowBg", panel);
        GameObject row1 = Go("Row_1", rowBg), row2 = Go("Row_2", rowBg);
        // Each page sits under its own row, and both rows share RowBg.
        GameObject page1 = Go("Page_1", row1), page2 = Go("Page_2", row2);

        // The cell starts inactive and is handed to Panel_SelectLevel as cellLevelPrefab. Its Time
        // label sits under the Open child.
        Image cellImage = Picture("Cell", panel, "cell", false);
        GameObject cellGo = cellImage.gameObject;
        SelectLevelCell cell = Add<SelectLevelCell>(cellGo, c =>
        {
            c.m_Button = cellImage;
            c.m_ImagePassed = Sprite("cell_passed");
            c.m_ImageCurrent = Sprite("cell_current");
            c.m_ImagePassedGO = Picture("Passed", cellGo, "cell_passed");
            c.m_TextLevel = Label("Level", cellGo);
            c.open = Go("Open", cellGo).transform;
            c.m_TimeText = Label("Time", c.open.gameObject);
            c.close = Picture("Close", cellGo, "lock").transform;
        });
        // The click is bound after Add because the handler belongs to the cell instance.
        Add<Button>(cellGo).onClick.AddListener(cell.OnClick_Level);

        Panel_SelectLevel select = Add<Panel_SelectLevel>(panel, p =>
        {
            p.PanelBG = bg;
            p.cellLevelPrefab = cell;
            p.cellLevelPrefabParent_1 = page1.transform;
            p.cellLevelPrefabParent_2 = page2.transform;
            p.RowBgTransform = rowBg.transform;
            p.Row_1Tran = row1.transform;
            p.Row_2Tran = row2.transform;
        });
        // The back button comes after the panel because its handler is a method of select.
        select.btnBackPage = Button("Btn_Back", canvas, select.OnClick_BackMainPage);
    }
}
