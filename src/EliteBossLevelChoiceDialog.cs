/*
 * Builds a vertical column of level buttons, one per entry, centered on the dialog, and sizes the
 * background and places the close button to fit. A button click passes its row index back, which
 * is turned into that level's MapID for the callback before the dialog fades out.
 */
using System;
using ServerLibrary.Packets;
using UnityEngine;

public class EliteBossLevelChoiceDialog : DialogComponent
{
    private const int m_rendererHeight = 64;

    public CommunityButtonRenderer m_renderer;

    public UIButton m_closeButton;

    public UISprite m_backgroundSprite;

    private Action<MapID> ButtonClickEvent;

    private EliteBossMapData[] m_levelData;

    private int m_halfRenderersWidth = 93;

    public void setData(EliteBossMapData[] levels, Action<MapID> clickEvnet)
    {
        // Example with 3 levels: half = 96 and startY = 64, so rows sit at y 64, 0 and -64, the
        // close button at y 96 and the background is 256 high; 32 is half a row's height.
        int half = (m_rendererHeight * levels.Length) / 2;
        int startY = half - 32;

        m_levelData = levels;

        for (int i = 0; i < levels.Length; ++i)
        {
            var row = Instantiate(m_renderer);
            row.transform.parent = transform;
            row.transform.localScale = Vector3.one;
            row.transform.localPosition = new Vector3(0, startY - (m_rendererHeight * i), 0);
            // The row index, not the map, is passed, and buttonEvent looks up m_levelData with it.
            row.setRendererData(i, levels[i].AddSceneName, buttonEvent);
        }

        m_closeButton.transform.localPosition = new Vector3(170, half, 0);

        m_backgroundSprite.height = (half * 2) + m_rendererHeight;

        ButtonClickEvent = clickEvnet;
    }

    private void buttonEvent(int id)
    {
        if (ButtonClickEvent != null)
        {
            ButtonClickEvent(m_levelData[id].MapID);
        }

        fadeOutEffect(0);
    }

    public void OnButtonClick()
    {
        fadeOutEffect(0);
    }
}
