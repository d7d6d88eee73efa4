/*
 * Keeps the buff icons on the HUD. Icons are created from a prefab as children of this object and
 * tracked in m_buffComponentList in insertion order. They are laid out again after every add or
 * remove. An icon is found either by buff type, so a repeated buff restarts its existing icon
 * instead of adding another, or by the Handle returned when it was created. Icons added with
 * BuffTypeID.Invalid can be removed only through that Handle. Layout shows at most twelve icons in
 * rows of six and turns the overflow into a "+N" label.
 */
using System.Collections.Generic;
using Assets.Script.Engine;
using UnityEngine;

public class BuffContainer : MonoBehaviour
{
	private const int m_buffIconWidth = 40;
	private const int m_buffIconHeight = 37;
	private const int m_buffSellCount = 6;

	[SerializeField]
	private BuffComponent m_buffComponentRendererPrefab = null;
	[SerializeField]
	private UILabel m_buffCountLabel = null;


	private UISprite m_uiSpriteEmpty = null;

	private readonly List<BuffComponent> m_buffComponentList = new List<BuffComponent>();

	private void Start()
	{
		// The whole container is deactivated in tutorial combat, so no icons are shown there.
		if (Engine.Instance.CombatType == CombatType.Tutorial)
			gameObject.SetActive(false);
	}

    public void SetAlphaValue(float value)
    {
        // The UISprite is looked up once and cached; if it is missing, the lookup is repeated on
        // the next call.
        if (m_uiSpriteEmpty == null)
        {
            m_uiSpriteEmpty = GetComponent<UISprite>();
            if (m_uiSpriteEmpty == null)
            {
                Util.EditorLogWarning("Can't find UISprite from Buff Component");
                return;
            }
        }

        m_uiSpriteEmpty.alpha = value;
    }

	public Handle AddBuffIcon(BuffTypeID id, string iconURL)
	{
		if (string.IsNullOrEmpty(iconURL))
			return null;

		// A buff type already on screen keeps its single icon: its animation restarts and its
		// existing handle is returned, so no duplicate is created.
		var sameTypeIndex = BuffSearchSameType(id);
		if (sameTypeIndex != -1)
		{
			var comp = m_buffComponentList[sameTypeIndex];
			comp.SetState(BuffComponent.BuffIconAnimation.Start);
			return comp.m_uniqueHandle;
		}
		return AddNewBuffIcon(id, iconURL);
	}

	public Handle AddUniqueBuffIcon(string iconURL)
	{
		if (string.IsNullOrEmpty(iconURL))
			return null;

		// BuffTypeID.Invalid never matches in BuffSearchSameType, so each unique icon is a
		// separate entry reachable only by its handle.
		return AddNewBuffIcon(BuffTypeID.Invalid, iconURL);
	}

	private Handle AddNewBuffIcon(BuffTypeID id, string iconURL)
	{
		if (string.IsNullOrEmpty(iconURL))
			return null;

		var comp = Instantiate(m_buffComponentRendererPrefab);
        comp.SetSprite(id, iconURL, 0, string.Empty);
		comp.transform.parent = transform;
		comp.transform.localPosition = Vector3.zero;
		comp.transform.localScale = Vector3.one;

		m_buffComponentList.Add(comp);
		BuffIconSort();

		return comp.m_uniqueHandle;
	}

	public void RemoveBuffIcon(BuffTypeID id)
	{
		// Only the first icon of this type in the list is removed.
		var index = BuffSearchSameType(id);
		RemoveBuffIcon(index);
	}

	public void RemoveBuffIcon(Handle handle)
	{
		var index = BuffSearchSameHandle(handle);
		RemoveBuffIcon(index);
	}

	private void RemoveBuffIcon(int index)
	{
		if (index == -1)
			return;

		var removeTarget = m_buffComponentList[index].gameObject;
		// The object is destroyed, its entry removed and the rest re-laid-out, so every later icon
		// moves back one slot.
		Destroy(removeTarget);
		m_buffComponentList.RemoveAt(index);
		BuffIconSort();
	}

	public void BuffIconStateChange(BuffTypeID id, BuffComponent.BuffIconAnimation type)
	{
		var index = BuffSearchSameType(id);
		if (index == -1)
			return;

		m_buffComponentList[index].SetState(type);
	}

	private int BuffSearchSameType(BuffTypeID id)
	{
		if (id == BuffTypeID.Invalid)
			return -1;

		for (var index = 0; index < m_buffComponentList.Count; index++)
		{
			if (m_buffComponentList[index].m_buffTypeID == id)
				return index;
		}

		return -1;
	}

	private int BuffSearchSameHandle(Handle handle)
	{
		if (handle == null)
			return -1;

		for (var index = 0; index < m_buffComponentList.Count; index++)
		{
			if (m_buffComponentList[index].m_uniqueHandle == handle)
				return index;
		}

		return -1;
	}

	private void BuffIconSort()
	{
		var excessBuffCount = 0;
		for (var i = 0; i < m_buffComponentList.Count; ++i)
		{
			// Entries after index 11 are hidden and counted; entries 0 to 11 each get a slot.
			if (i > 11)
			{
				m_buffComponentList[i].gameObject.SetActive(false);
				excessBuffCount++;
				continue;
			}

			m_buffComponentList[i].gameObject.SetActive(true);
			// Slot position is column i % 6 times 40 to the right and row i / 6 times 37 down; for
			// example, i = 7 tweens to (40, -37, 0) over 0.2 seconds.
			TweenPosition.Begin(m_buffComponentList[i].gameObject, 0.2f, new Vector3(m_buffIconWidth * (i % m_buffSellCount), -m_buffIconHeight * (i / m_buffSellCount), 0));
		}

		if (m_buffCountLabel == null)
			return;

		m_buffCountLabel.transform.parent.gameObject.SetActive(excessBuffCount > 0);
		if (excessBuffCount <= 0)
			return;

		// Index 11 is also hidden when anything overflows, so the label counts it: with 14 icons,
		// indices 12 and 13 give excessBuffCount 2, and the label reads "+3".
		var showingBuffCount = excessBuffCount + 1;
		m_buffComponentList[11].gameObject.SetActive(false);
		m_buffCountLabel.text = "+" + showingBuffCount;
	}

	public void RestartBuffAnimation()
	{
		for (var i = 0; i < m_buffComponentList.Count; ++i)
		{
			m_buffComponentList[i].SetState(BuffComponent.BuffIconAnimation.Start);
		}
	}

    public void ResetLocalPosition(Vector3 pos)
    {
        transform.localPosition = pos;
    }
}
