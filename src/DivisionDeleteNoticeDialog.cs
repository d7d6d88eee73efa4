/*
 * Shows a given description text in a dialog and closes it with a fade-out.
 */
using UnityEngine;


public class DivisionDeleteNoticeDialog : DialogComponent
{
    public UILabel m_descriptionLabel;

    public void SetData(string desc)
    {
        m_descriptionLabel.text = desc;
    }

    public void Close()
    {
        fadeOutEffect(0);
    }
}
