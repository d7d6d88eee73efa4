/*
 * Dropdown menu that switches the shop between Normal, Guild and BlackMarket. Init sets each
 * button's sprite and title, enables the guild button only for guild members, and hides the list.
 * OnButtonClick toggles the menu on the current button or, for a list button, selects that shop,
 * fires OnSelectButton and closes the menu. Either way the OnAnimateMenu coroutine plays the open
 * or close animation with the buttons and modal shown, then leaves them matching m_openMenu.
 * m_isAnimate ignores clicks until the animation wait ends.
 */
using Assets.Script.Engine;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 상점 네비게이션 이동 스크립트
/// </summary>

public class ShopNavigation : MonoBehaviour
{
	[SerializeField]
	[Header("현재 버튼")]
	private UIButton m_currentButton;

	[SerializeField]
	private UILabel m_currentButtonLabel;

	[Header("버튼 목록")]

	[SerializeField]
	private UIButton[] m_buttons;

	[SerializeField]
	private UILabel[] m_buttonLabels;

	[SerializeField]
	private GameObject m_buttonContainer;

	[SerializeField]
	private GameObject m_decoContainer;

	[SerializeField]
	private Animator m_animator;

	[SerializeField]
	private UITweener m_tweenAlpha;

	[SerializeField]
	private GameObject m_modal;

	/// <summary>
	/// Index i matches m_buttons[i] and m_buttonLabels[i], so both arrays need at least three
	/// entries.
	/// </summary>
	private ShopType[] m_types = new ShopType[]
	{ 
		ShopType.Normal, 
		ShopType.Guild, 
		ShopType.BlackMarket 
	};

	private ShopType m_currentType;

	/// <summary>
	/// Target state for the coroutine: true ends with the list and modal shown.
	/// </summary>
	private bool m_openMenu;

	/// <summary>
	/// Set for the length of OnAnimateMenu, during which OnButtonClick ignores clicks.
	/// </summary>
	private bool m_isAnimate;

	public Action<ShopType> OnSelectButton
	{
		get;
		set;
	}

	public void Init(ShopType shopType)
	{
		this.m_currentType = shopType;

		for (int i = 0; i < this.m_types.Length; ++i)
		{
			this.SetButtonImage(this.m_buttons[i], this.m_types[i]);

			this.SetButtonTitle(this.m_buttonLabels[i], this.m_types[i]);

			// The guild button is enabled only while the player is in a guild.
			if (this.m_types[i] == ShopType.Guild)
			{
				if (Engine.Instance.GuildManager.HasJoinedGuild() == true)
				{
					//길드에 가입된 상태. 클릭 가능
					this.m_buttons[i].isEnabled = true;
				}
				else
				{
					//길드가 없는 상태이므로 길드 상점 버튼 클릭 못하게 처리
					this.m_buttons[i].isEnabled = false;
				}
			}
			else
			{
				this.m_buttons[i].isEnabled = true;
			}
		}

		this.m_currentButtonLabel.text = UIStringDatas.GetStringData( UIStringDatas.StringData.ShopMoveBtn );

		this.SetShopButtonListState(false);

		this.m_modal.SetActive(false);
	}

	public void OnButtonClick(GameObject button)
	{
		if (m_isAnimate == true)
			return;

		// The current button only flips the menu state; the list buttons always close it.
		if (this.m_currentButton.gameObject == button)
		{
			// 현재 버튼 누르면 네비게이션 열림.
			this.m_openMenu = !this.m_openMenu;
		}
		else
		{
			this.m_openMenu = false;

			for (int i = 0; i < this.m_buttons.Length; ++i)
			{
				if (this.m_buttons[i].gameObject == button)
				{
					// A guild click without a guild leaves the type unchanged and fires no event,
					// but the menu still closes.
					if ( this.m_types[i] == ShopType.Guild && Engine.Instance.GuildManager.HasJoinedGuild() == false )
					{
						break;
					}

					this.m_currentType = this.m_types[i];
					
					if (this.OnSelectButton != null)
					{
						this.OnSelectButton(this.m_types[i]);
					}
					break;
				}
			}
		}

		// Started by name, and it runs even when the click matched no list button.
		this.StartCoroutine("OnAnimateMenu");
	}

	private IEnumerator OnAnimateMenu()
	{
		this.m_isAnimate = true;

		// The list and modal stay visible during both directions, so the closing animation can be
		// seen.
		this.SetShopButtonListState(true);

		this.m_modal.SetActive(true);

		if (this.m_openMenu)
		{
			this.m_animator.Play("ShopNaviAnimation");
			this.m_tweenAlpha.PlayForward();
		}
		else
		{
			this.m_animator.Play("ShopNaviAnimation_Back");
			this.m_tweenAlpha.PlayReverse();
		}

		// Waits for the length of the animator's current state on layer 0.
		yield return new WaitForSeconds(this.m_animator.GetCurrentAnimatorStateInfo(0).length);

		this.m_isAnimate = false;

		// After the wait the list and modal are left matching the chosen open or closed state.
		this.SetShopButtonListState(this.m_openMenu);

		this.m_modal.SetActive(this.m_openMenu);
	}

	private void SetButtonImage(UIButton button, ShopType type)
	{
		// A type outside the three known ones leaves an empty sprite name.
		string imageString = string.Empty;
		if (type == ShopType.Normal)
		{
			imageString = "ShopIcon";
		}
		else if (type == ShopType.Guild)
		{
			imageString = "GuildShopIcon";
		}
		else if (type == ShopType.BlackMarket)
		{
			imageString = "townicon_ExplorationShop";
		}
		button.normalSprite = imageString;
	}

	private void SetButtonTitle(UILabel label, ShopType type)
	{
		string resultString = string.Empty;
		if (type == ShopType.Normal)
		{
			resultString = UIStringDatas.GetStringData(UIStringDatas.StringData.Shop);
		}
		else if (type == ShopType.Guild)
		{
			resultString = UIStringDatas.GetStringData(UIStringDatas.StringData.GuildShopTitleStr);
		}
		else if (type == ShopType.BlackMarket)
		{
			resultString = UIStringDatas.GetStringData(UIStringDatas.StringData.BlackMarketShopTitleStr);
		}
		label.text = resultString;
	}

	private void SetShopButtonListState(bool state)
	{
		for (int i = 0; i < this.m_buttons.Length; ++i)
		{
			this.m_buttons[i].gameObject.SetActive(state);
		}
	}
}
