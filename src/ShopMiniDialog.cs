/*
 * Small shop dialog that lists the items for one link type. SetData sets the title, close callback
 * and item list from LinkShopTable, then CreateShopRenderer rebuilds one renderer per item and
 * flags those at the lowest level requirement the player meets. Purchase results come in through
 * RecieveItemProcess, which shows queued rewards one by one, a mailbox notice when needed, and the
 * result UI for the item at the buy process's selected table ID. Closing fades the dialog out
 * before destroying it, and the stored close callback runs on disable.
 */
using Assets.Script.Engine;
using ServerLibrary.Packets;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopMiniDialog : ShopBaseDialog
{
	public UIPanel			_scrollViewPanel;
	public UIGrid			_scrollViewGrid;
	public ShopRenderer		_shopRenderer;
	public TopGoodsBar		m_topGoodsBarPrefeb;
	public UIButton			m_closeButton;
	public UIButton			m_infoButton;
	public UILabel			m_infoButtonLabel;
	public UILabel			m_withDrawalInfoStr;
	public UILabel			m_titleInfoLabel;

	public Action<bool>		ShowSystemDialog;

	protected UIScrollView	_scrollViewTarget;

	LinkShopInfo.ShopLinkType m_shopLinkType;
	List<ShopRenderer> m_rendererList = new List<ShopRenderer>();
	List<WrapShopItemInfo> m_shopItemInfos = new List<WrapShopItemInfo>();

	Action OnCloseEvent;

	/// <summary>
	/// Fades the dialog in from 0 to full alpha over 0.2 seconds.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		TweenAlpha tween = TweenAlpha.Begin( gameObject , 0.2f , 1f );
		tween.method = UITweener.Method.EaseIn;
		tween.from = 0;

		m_infoButtonLabel.text = UIStringDatas.GetStringData( UIStringDatas.StringData.ShopInfoButton );
	}

	/// <summary>
	/// The close callback runs on each disable, not only when the dialog is destroyed.
	/// </summary>
	protected override void OnDisable()
	{
		base.OnDisable();

		if ( OnCloseEvent != null )
			OnCloseEvent();
	}

	public void SetData( LinkShopInfo.ShopLinkType linkType , string titleString , Action onCloseEvent )
	{
		// This server type hides the info button and withdrawal text.
		if ( Engine.ServerType == LoginConfirmPacket.ServerTypeEnum.IosReview )
		{
			m_infoButton.gameObject.SetActive( false );
			m_withDrawalInfoStr.gameObject.SetActive( false );
		}

		m_shopLinkType = linkType;
		OnCloseEvent = onCloseEvent;
		m_titleInfoLabel.text = titleString;
		m_shopItemInfos = LinkShopTable.GetShopItemInfoList( m_shopLinkType );

		CreateShopRenderer();
	}

	private void CreateShopRenderer()
	{
		int level = Engine.Instance.PlayerInfo.Level.RawValue;
		// minLevel ends as the smallest requirement the player meets, e.g. level 10 with items at
		// 5, 8 and 15 gives 5; if none qualifies it stays int.MaxValue.
		int minLevel = int.MaxValue;

		for ( int i = 0 ; i < m_shopItemInfos.Count ; ++i )
		{
			if ( m_shopItemInfos[ i ].Info.RequireMinLevel <= level )
			{
				if ( m_shopItemInfos[ i ].Info.RequireMinLevel < minLevel )
				{
					minLevel = m_shopItemInfos[ i ].Info.RequireMinLevel;
				}
			}
		}

		// Old renderers are disposed and detached from the grid before the new ones are added.
		DestroyRenderer();
		_scrollViewGrid.transform.DetachChildren();

		if ( m_shopItemInfos.Count > 0 )
		{
			for ( int i = 0 ; i < m_shopItemInfos.Count ; ++i )
			{
				ShopRenderer renderer = Instantiate( _shopRenderer );
				m_rendererList.Add( renderer );
				renderer.name = "ShopRenderer" + i.ToString( "000" );
				renderer.transform.parent = _scrollViewGrid.transform;
				renderer.transform.localScale = new Vector3( 0.9f , 0.9f , 1 );
				renderer.transform.localPosition = Vector3.zero;

				// Only items whose requirement equals minLevel get the flag.
				if ( m_shopItemInfos[ i ].Info.RequireMinLevel == minLevel )
					renderer.SetData( m_shopItemInfos[ i ] , true , OnShopClick );
				else
					renderer.SetData( m_shopItemInfos[ i ] , false , OnShopClick );

			}

			scrollViewpositionReset();
		}
	}

	public void scrollViewpositionReset()
	{
		_scrollViewGrid.Reposition();
		_scrollViewGrid.repositionNow = true;
		// The scroll view is fetched by component name and its drag is reset to the start.
		_scrollViewTarget = ( ( UIScrollView )( _scrollViewPanel.transform.GetComponent( "UIScrollView" ) ) );
		_scrollViewTarget.SetDragAmount( 0 , 0 , false );
	}

	private void DestroyRenderer()
	{
		for ( int i = 0 ; i < m_rendererList.Count ; ++i )
		{
			var renderer = m_rendererList[ i ];
			renderer.Dispose();
		}

		m_rendererList.Clear();
	}

	public void OnButtonClick( GameObject target )
	{
		if ( target == m_closeButton.gameObject )
		{
			fadeoutEffect();
		}
		else if ( target == m_infoButton.gameObject )
		{
			Engine.Instance.UIContainer.ShowWithdrawalWebView();
		}
	}

	protected override void ShowReward()
	{
		// Rewards are shown one at a time; each dialog's dispose calls this method again until the
		// queue is empty.
		if ( m_rewardElements.Count == 0 )
		{
			return;
		}

		RewardInfo CurrentItem = m_rewardElements.Dequeue();

		var db = Engine.Instance.UIContainer.CreateItemRewardCompleteDialog(GetItemCause.Buy, CurrentItem,null,null);
		db.OnDispose += ShowReward;
	}

	protected override void RecieveItemProcess( ShopResultProduct resultProduct )
	{
		base.RecieveItemProcess( resultProduct );
		ShowReward();

		if ( resultProduct.MailBoxInfos.Length > 0 )
		{
			Engine.Instance.UIContainer.CreateNoticeDialog( 
				NoticeType.OK , 
				UIStringDatas.GetStringData( UIStringDatas.StringData.Notice ) , 
				UIStringDatas.GetStringData( UIStringDatas.StringData.Confirm ) , 
				UIStringDatas.GetStringData( UIStringDatas.StringData.ResultSendToMailBox ) , 
				null );
		}
		
		// The result UI uses the item at the buy process's selected table ID at the time this
		// runs.
		var shopItem = Engine.Instance.ShopDataManager.GetShopItem( m_shopBuyProcess.SelectedShopTableID );
		UIRecieveItemResult( resultProduct , shopItem.Info );
	}

	private void fadeoutEffect()
	{
		TweenAlpha tween = TweenAlpha.Begin( gameObject , 0.2f , 0f );
		tween.method = UITweener.Method.EaseOut;
		tween.eventReceiver = gameObject;
		// When the fade-out finishes, the tween calls selfDestroyDialog by name on this object.
		tween.callWhenFinished = "selfDestroyDialog";
	}

	void selfDestroyDialog()
	{
		UnityEngine.GameObject.Destroy( gameObject );
	}
}
