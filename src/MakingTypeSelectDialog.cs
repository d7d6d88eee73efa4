/*
 * A popup that lists one selectable entry per recipe group. SetData sets the title, stores the
 * callback and builds the list. Choosing an entry forwards its group id to the callback and then
 * fades the popup out.
 */
using UnityEngine;

using ServerLibrary.Packets;

public class MakingTypeSelectDialog : DialogComponent
{
    public InventoryRenderer inventoryRendererPrefab ;
    public UIGrid uiGrid ;
    public UILabel titleLabel ;


    System.Action<int> m_OnClickRenderer ;

    public void SetData( int[] groupIDs, System.Action<int> onClickRenderer )
    {
        titleLabel.text = UIStringDatas.GetStringData( UIStringDatas.StringData.MakingLegendItemPopupTitle ) ;
        m_OnClickRenderer = onClickRenderer ;
        CreateList( groupIDs ) ;
    }

    void CreateList( params int[] groupIDs)
    {
        for (int iter = 0; iter < groupIDs.Length; iter++)
        {
            ItemProducedInfo[] infos = ItemProducedTable.GetByGroupId( groupIDs[ iter ] ) ;
            // Groups with no recipes are skipped, so the list can have fewer entries than there
            // are group ids.
            if( infos.Length <= 0 )
                continue ;

            InventoryRenderer renderer = GameObject.Instantiate( inventoryRendererPrefab );
            renderer.transform.parent = uiGrid.transform ;
            renderer.transform.localPosition = Vector3.zero ;
            renderer.transform.localScale = Vector3.one ;

            // Each entry shows the first recipe's reward as an item and carries the group id it
            // reports when clicked.
            renderer.setData( new ItemTableID( infos[0].RewardID ), groupIDs[iter] );
            renderer.m_SeletClickEvent = OnClickRenderer ;
        }
        // The grid is laid out once, after every entry has been parented to it.
        uiGrid.Reposition();
    }

    public void OnClickRenderer( int producedGroupId )
    {
        if (m_OnClickRenderer != null)
        {
            m_OnClickRenderer(producedGroupId);
        }

        // Fades out even when no callback was supplied.
        fadeOutEffect();
    }

    public void OnClickCloseButton()
    {
        fadeOutEffect();
    }

}
