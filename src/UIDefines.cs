/*
 * Maps game identifiers to what the UI shows for them: item grades, class IDs, PvP league ranks,
 * item-source types and inventory drop-down indices become sprite names, color tags, localized
 * strings or enum values. Every method is a static, stateless lookup, so they can be called in any
 * order. The only shared data is the private color list. Two groups must stay in step with each
 * other. The drop-down menu builders must match the methods that turn a selected index back into a
 * category or item type. The grade-to-image methods share one grade ladder that SystemGradeToInt
 * spells out as a number.
 */
using UnityEngine;
using System.Collections.Generic;

using ServerLibrary.ClientData;
using ServerLibrary.Packets;

public class UIDefines
{
	/// <summary>
	/// Selects the title text in GetReciveTypeTitleString. Any value outside these three gives an
	/// empty string there.
	/// </summary>
	public enum ItemRecieveType
	{
		Reward,
		Buy,
		Making,
	}

	/// <summary>
	/// Indexed from the highest grade down: X reads entry 0 and D reads entry 7. Entries 1 and 2
	/// hold the same tag, so SS and the SSS tiers share a color unless the SS override applies.
	/// </summary>
	private static string[] m_nameColorList = new string[] {
		"[FF862DFF]", "[FFE556FF]", "[FFE556FF]", "[FA6868FF]", "[B182F3FF]", "[3CB9F4FF]", "[B5D063FF]", "[CCB99DFF]"
	};

	/// <summary>
	/// Only class IDs 0 to 5 have a sprite; any other ID returns an empty string rather than
	/// throwing.
	/// </summary>
	public static string ClassIDToSpriteName( int index )
	{
		string resultString = string.Empty;
		switch( index )
		{
		case 0: resultString = "lobby_Guardian_00"; break;
		case 1: resultString = "lobby_Guardian_01"; break;
		case 2: resultString = "lobby_Guardian_02"; break;
		case 3: resultString = "lobby_Guardian_03"; break;
		case 4: resultString = "lobby_Guardian_04"; break;
		case 5: resultString = "lobby_Guardian_05"; break;
		}

		return resultString;
	}

	/// <summary>
	/// Covers the same 0 to 5 range as ClassIDToSpriteName but gives texture names, so a new class
	/// ID has to be added to both.
	/// </summary>
	public static string ClassIDToTextureName(int index)
	{
		string resultString = string.Empty;
		switch (index)
		{
		case 0: resultString = "Dispatch_ch_00"; break;
		case 1: resultString = "Dispatch_ch_01"; break;
		case 2: resultString = "Dispatch_ch_02"; break;
		case 3: resultString = "Dispatch_ch_03"; break;
		case 4: resultString = "Dispatch_ch_04"; break;
		case 5: resultString = "Dispatch_ch_05"; break;
		}

		return resultString;
	}

	/// <summary>
	/// The list index equals 7 minus SystemGradeToInt, e.g. B is rank 2 and reads entry 5. Unlike
	/// the slot-image methods, an unlisted grade returns an empty string here, not the lowest
	/// grade's value.
	/// </summary>
	public static string ItemGradeToColorCode(GradeType value, ItemCategory ItemCategory = ItemCategory.Equip)
	{
		switch(value)
        {
		case GradeType.D:  return m_nameColorList[7];
        case GradeType.C:  return m_nameColorList[6];
        case GradeType.B:  return m_nameColorList[5];
        case GradeType.A:  return m_nameColorList[4];
		case GradeType.S:  return m_nameColorList[3];
		// Heir equipment of grade SS gets its own color tag, used in place of the list entry. The
		// category argument affects no other grade.
		case GradeType.SS: if(ItemCategory == global::ItemCategory.HeirEquip) return "[C2E2FFFF]"; return m_nameColorList[2];
		case GradeType.SSS: case GradeType.SSS_2: case GradeType.SSS_3: return m_nameColorList[1];
		case GradeType.X:  return m_nameColorList[0];
        }
		return string.Empty;
	}

	/// <summary>
	/// Grades are checked from highest to lowest, and each maps to a single localized name. An
	/// unlisted grade returns an empty string.
	/// </summary>
	public static string SystemGradeToDisplayGrade(GradeType value)
	{
		if (value == GradeType.X)
		{
			return UIStringDatas.GetStringData(UIStringDatas.StringData.Imortal);
		}
		else if (value == GradeType.SSS_3)
		{
			// The three SSS tiers share the Extremity prefix and differ only in the tier number
			// (3, 2 or 1) passed to the LegendLevel string.
			return UIStringDatas.GetStringData(UIStringDatas.StringData.Extremity) + UIStringDatas.GetStringData(UIStringDatas.StringData.LegendLevel, 3);
		}
		else if (value == GradeType.SSS_2)
		{
			return UIStringDatas.GetStringData(UIStringDatas.StringData.Extremity) + UIStringDatas.GetStringData(UIStringDatas.StringData.LegendLevel, 2);
		}
		else if (value == GradeType.SSS)
		{
			return UIStringDatas.GetStringData(UIStringDatas.StringData.Extremity) + UIStringDatas.GetStringData(UIStringDatas.StringData.LegendLevel, 1);
		}
		else if (value == GradeType.SS)
		{
			return UIStringDatas.GetStringData(UIStringDatas.StringData.Myth);
		}
		else if (value == GradeType.S)
		{
			return UIStringDatas.GetStringData(UIStringDatas.StringData.Legend);
		}
		else if (value == GradeType.A)
		{
			return UIStringDatas.GetStringData(UIStringDatas.StringData.Hero);
		}
		else if (value == GradeType.B)
		{
			return UIStringDatas.GetStringData(UIStringDatas.StringData.Unique);
		}
		else if (value == GradeType.C)
		{
			return UIStringDatas.GetStringData(UIStringDatas.StringData.Luxury);
        }
        else if (value == GradeType.D)
        {
            return UIStringDatas.GetStringData(UIStringDatas.StringData.Normal);
        }
        else
    	{
		    return string.Empty;
        }
	}

	/// <summary>
	/// Collapses grades to a 0 to 7 rank: SSS, SSS_2 and SSS_3 all give 6. An unlisted grade
	/// returns 0, the same as D.
	/// </summary>
	public static int SystemGradeToInt(GradeType value)
	{
		switch (value)
		{
			case GradeType.D: return 0;
			case GradeType.C: return 1;
			case GradeType.B: return 2;
			case GradeType.A: return 3;
			case GradeType.S: return 4;
			case GradeType.SS: return 5;
			case GradeType.SSS: case GradeType.SSS_2: case GradeType.SSS_3: return 6;
			case GradeType.X: return 7;
		}
		return 0;
	}

	/// <summary>
	/// Image suffixes 01 to 08 follow the same rank as SystemGradeToInt plus one. Unlisted grades
	/// fall back to the D image instead of an empty name.
	/// </summary>
	public static string SlotBGSlotImageSelect(GradeType value, ItemCategory ItemCategory = ItemCategory.Equip)
	{
		switch (value)
		{
			case GradeType.D: return "slot_equip_01";
			case GradeType.C: return "slot_equip_02";
			case GradeType.B: return "slot_equip_03";
			case GradeType.A: return "slot_equip_04";
			case GradeType.S: return "slot_equip_05";
			// Only SS has a category-dependent image: heir equipment uses suffix 09 instead of 06.
			case GradeType.SS:
					string changeImage = "slot_equip_06";
					if (ItemCategory == global::ItemCategory.HeirEquip)
					{
						changeImage = "slot_equip_09";
					}
					return changeImage;
			case GradeType.SSS: case GradeType.SSS_2: case GradeType.SSS_3: return "slot_equip_07";
			case GradeType.X: return "slot_equip_08";
		}
		return "slot_equip_01";
	}

	/// <summary>
	/// Mirrors SlotBGSlotImageSelect with the "slot_s_equip" prefix and the same heir-equipment
	/// override for SS, so grade changes need to be applied to both.
	/// </summary>
	public static string EquipSlotBGGradeSelect(GradeType value, ItemCategory ItemCategory = ItemCategory.Equip)
	{
		switch (value)
		{
			case GradeType.D: return "slot_s_equip_01";
			case GradeType.C: return "slot_s_equip_02";
			case GradeType.B: return "slot_s_equip_03";
			case GradeType.A: return "slot_s_equip_04";
			case GradeType.S: return "slot_s_equip_05";
			case GradeType.SS:
					string changeImage = "slot_s_equip_06";
					if (ItemCategory == global::ItemCategory.HeirEquip)
					{
						changeImage = "slot_s_equip_09";
					}
					return changeImage;
			case GradeType.SSS: case GradeType.SSS_2: case GradeType.SSS_3: return "slot_s_equip_07";
			case GradeType.X: return "slot_s_equip_08";
		}
		return "slot_s_equip_01";
	}

	// 하이그레이드 등급표시 액자. 
	public static string SlotHighGradeBGSelect(GradeType value)
	{
		// Only six frames exist: every grade from SS up, including X, shares frame 06, and
		// unlisted grades use frame 01.
		switch (value)
		{
			case GradeType.D: return "small_item_01";
			case GradeType.C: return "small_item_02";
			case GradeType.B: return "small_item_03";
			case GradeType.A: return "small_item_04";
			case GradeType.S: return "small_item_05";
			case GradeType.SS: case GradeType.SSS: case GradeType.SSS_2: case GradeType.SSS_3: return "small_item_06";
			case GradeType.X: return "small_item_06";
		}
				
		return "small_item_01";
    }

    /// <summary>
    /// Follows the same six-image ladder as SlotHighGradeBGSelect, with a different prefix.
    /// </summary>
    public static string StackItemTitleBarBGSelect(GradeType value)
    {
		switch (value)
		{
			case GradeType.D: return "slot_item_01";
		  	case GradeType.C: return "slot_item_02";
			case GradeType.B: return "slot_item_03";
			case GradeType.A: return "slot_item_04";
			case GradeType.S: return "slot_item_05";
			case GradeType.SS: case GradeType.SSS: case GradeType.SSS_2: case GradeType.SSS_3: return "slot_item_06";
			case GradeType.X: return "slot_item_06";
		}
				
		return "slot_item_01";
    }

	public static string PetGradeBGSelect(GradeType value) {

        // Frames exist only up to SS. SSS returns the D frame, and SSS_2, SSS_3, X or any other
        // grade fall through to the same frame.
        switch (value)
		{
	        case GradeType.D: return "PetGrade_01";
	        case GradeType.C: return "PetGrade_02";
	        case GradeType.B: return "PetGrade_03";
	        case GradeType.A: return "PetGrade_04";
	        case GradeType.S: return "PetGrade_05";
	        case GradeType.SS: return "PetGrade_06";
			case GradeType.SSS: return "PetGrade_01";
		}
		return "PetGrade_01";
    }

	/// <summary>
	/// League classes run in reverse of the string names: class 3 gives name 0 and class 1 gives
	/// name 2. Class 0 is split further by ranking. Any other class returns an empty string.
	/// </summary>
	public static string GetPVPLeagueRankShort(int leagueClass, int ranking = -1)
	{
		string returnValueString = string.Empty;

		switch (leagueClass)
		{
		case 3:
			{
				returnValueString = UIStringDatas.GetStringData(UIStringDatas.StringData.LeagueClassName0);
			}
			break;

		case 2:
			{
				returnValueString = UIStringDatas.GetStringData(UIStringDatas.StringData.LeagueClassName1);
			}
			break;

		case 1:
			{
				returnValueString = UIStringDatas.GetStringData(UIStringDatas.StringData.LeagueClassName2);
			}
			break;

		case 0:
			{
				// Ranking bands are 1 to 100, 101 to 300 and 301 to 500, with the highest name for
				// the best band. A ranking of 0, a negative one (such as the default -1) or one
				// above 500 gets LeagueClassName3. For example, ranking 250 gives
				// LeagueClassName5.
				if (0 < ranking && ranking <= 100)
					returnValueString = UIStringDatas.GetStringData(UIStringDatas.StringData.LeagueClassName6);
				else if (100 < ranking && ranking <= 300)
					returnValueString = UIStringDatas.GetStringData(UIStringDatas.StringData.LeagueClassName5);
				else if (300 < ranking && ranking <= 500)
					returnValueString = UIStringDatas.GetStringData(UIStringDatas.StringData.LeagueClassName4);
				else
					returnValueString = UIStringDatas.GetStringData(UIStringDatas.StringData.LeagueClassName3);
			}
			break;
		}

		return returnValueString;
	}

	/// <summary>
	/// Uses the same class and ranking bands as GetPVPLeagueRankShort, so icon and label stay
	/// paired: class 0 with ranking 250 gives "league_05" next to LeagueClassName5. Here the
	/// ranking has no default and must be passed.
	/// </summary>
	public static string GetPVPLeagueIcon(int leagueClass, int ranking)
	{
		string returnValueString = string.Empty;

		switch (leagueClass)
		{
		case 0:
			{
				if (0 < ranking && ranking <= 100)
					returnValueString = "league_06";
				else if (100 < ranking && ranking <= 300)
					returnValueString = "league_05";
				else if (300 < ranking && ranking <= 500)
					returnValueString = "league_04";
				else
					returnValueString = "league_03";
			}
			break;
		case 1:
			{
				returnValueString = "league_02";
			}
			break;
		case 2:
			{
				returnValueString = "league_01";
			}
			break;
		case 3:
			{
				returnValueString = "league_00";
			}
			break;
		}

		return returnValueString;
	}

	/// <summary>
	/// Only Levelup uses the level, inserting it into the localized format string. If it is
	/// omitted, -1 is inserted. Other message types ignore the level, and unlisted types return an
	/// empty string.
	/// </summary>
	public static string GetItemAccquiredBy(ItemMessageType type, int level = -1 )
	{
		switch( type )
		{
		case ItemMessageType.Levelup: return string.Format( UIStringDatas.GetStringData( UIStringDatas.StringData.ItemAccquiredByLevelup ), level );
		case ItemMessageType.Reward: return UIStringDatas.GetStringData( UIStringDatas.StringData.ItemAccquiredByReward );
		case ItemMessageType.Coop: return UIStringDatas.GetStringData( UIStringDatas.StringData.ItemAccquiredByCoop );
		case ItemMessageType.Shop: return UIStringDatas.GetStringData( UIStringDatas.StringData.ItemAccquiredByShop );
        case ItemMessageType.Produced: return UIStringDatas.GetStringData( UIStringDatas.StringData.ItemAccquiredByProduced );
		default: return string.Empty;
		}
	}

	/// <summary>
	/// Non-equip tabs always read as Material, whatever their category. An equip tab whose category
	/// is not one of the five listed returns an empty string.
	/// </summary>
	public static string TabNameToString(ItemTab type)
	{
		string tabName = string.Empty;

		if (type.IsEquip)
		{
			if (type.Category == (int)ItemCategory.WeaponGear)
			{
				tabName = UIStringDatas.GetStringData(UIStringDatas.StringData.Weapon);
			}
			else if (type.Category == (int)ItemCategory.DefenceGear)
			{
				tabName = UIStringDatas.GetStringData(UIStringDatas.StringData.DefenceItem);
			}
			else if (type.Category == (int)ItemCategory.Accessory)
			{
				tabName = UIStringDatas.GetStringData(UIStringDatas.StringData.Accessorys);
            }
            else if (type.Category == (int)ItemCategory.Costume)
            {
                tabName = UIStringDatas.GetStringData(UIStringDatas.StringData.Costume);
            }
            else if ( type.Category == (int)ItemCategory.Pet )
            {
                tabName = UIStringDatas.GetStringData( UIStringDatas.StringData.PetTabMenu1 );
            }
        }
		else
		{
			tabName = UIStringDatas.GetStringData(UIStringDatas.StringData.Material);
		}

		return tabName;
	}
 
	/// <summary>
	/// Produces one label per input entry, in the same order. An empty array gives an empty result,
	/// and a null array throws on reading its length.
	/// </summary>
	public static string[] ItemLevelGradeToStringArray(int[] datas)
	{
		List<string> tempData = new List<string>();
		
		for( int i = 0; i < datas.Length; i++ )
		{
			// int.MaxValue marks the entry that covers all levels, so it gets the total-level text
			// instead of a number.
			if (datas[i] == int.MaxValue)
			{
				tempData.Add(UIStringDatas.GetStringData(UIStringDatas.StringData.TotalLevelText));
			}
			else
				{
				// Other entries become a readable level followed by the "or more" arrow and "less
				// than" strings, e.g. a level value passed through Util.MakeReadableLevel and then
				// the two suffixes.
				string rangeNum = Util.MakeReadableLevel(datas[i]) + UIStringDatas.GetStringData(UIStringDatas.StringData.ArrowMore) + UIStringDatas.GetStringData(UIStringDatas.StringData.LessThanText);

				tempData.Add(rangeNum);
			}
		}

		return tempData.ToArray();
	}// func : ItemLevelGradeToStringArray

	public static string GetReciveTypeTitleString( ItemRecieveType recieveType, GradeType itemGrade )
	{
		switch( recieveType )
		{
		// Only grade X switches a reward to the rare-reward title; every other grade uses the
		// normal reward text.
		case ItemRecieveType.Reward: return UIStringDatas.GetStringData( itemGrade != GradeType.X ? UIStringDatas.StringData.RewardSuccess : UIStringDatas.StringData.RareRewardSuccess );
		case ItemRecieveType.Buy: return UIStringDatas.GetStringData( UIStringDatas.StringData.BuyComplete );
		case ItemRecieveType.Making: return UIStringDatas.GetStringData( UIStringDatas.StringData.MakingSuccess );
		default: return string.Empty;
		}
	}

	#region DropDownMenu 
	// DropDownMenu에 들어갈 값을 준다.
	public static string[] GetDropDownMenuString( int index )
	{
		// The order of entries in each array defines the index the menu reports back.
		// GetDropDownMenuItemtype and GetDropDownMenuStackItemtype depend on that order, so
		// entries can't be reordered or inserted without updating them.
		switch( index )
		{
		// 장비 
		case 0:
			{
				string[] resultValue = { UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleTotal)) };
				return resultValue;
			}

		// 무기
		case 1:
			{
				string[] resultValue = { UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleTotal)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleHelmet)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleArmor)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleGloves)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleBoots)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleCloak))	};
				return resultValue;
			}

		// 방어 
		case 2:
			{
				string[] resultValue = { UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleTotal)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleRing)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleNecklace)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleBelt)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleBracelet))
				};
				return resultValue;
			}

		// 잡화
		case 3:
			{
				// The same formula-table flag is read again in GetDropDownMenuStackItemtype. Both
				// reads must see the same value, or a selected index maps to the wrong category.
				if( LocalFormulaTable.Get(LocalFormulaDataTitle.UIControl_Inventory_Category_SealStone).Value == 0 )
				{
					string[] resultValue = { UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleTotal)),
											 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleRune)),
											 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleUpgradeMaterial)),
											 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectTogglePotion)),
											 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleBuff)),
											 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleMaterial))
					};
					return resultValue;
				}
				else
				{
					// With the flag set, the menu has seven entries, with SealStone placed before
					// Material.
					string[] resultValue = { UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleTotal)),
				 						 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleRune)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleUpgradeMaterial)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectTogglePotion)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleBuff)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleSealStone)),
										 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleMaterial))
					};

					return resultValue;

				}
			}

		case 4:
            {
                string[] resultValue = { UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleTotal)),
				UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleCostumeWeapon)),
		        UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleCostumeArmor)),
                UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleCostumeUnderwear))
                };
                return resultValue;
            }

		// Any tab index outside 0 to 4 gets a menu with only the total entry, so selection index 0
		// is the only one reachable.
		default:
			{
				string[] resultValue = { UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleTotal))
				};

				return resultValue;
			}
		}
	}

	/// <summary>
	/// The gear list adds a Weapon entry ahead of the armor pieces and leaves out the cloak. The
	/// non-gear list matches the tab 2 menu of GetDropDownMenuString.
	/// </summary>
	public static string[] GetSyntheticDropDownMnue(bool isGear)
	{
		if (isGear)
		{
			string[] resultValue = { UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleTotal)),
				 					  UIStringDatas.GetStringData((UIStringDatas.StringData.Weapon)),
									 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleHelmet)),
				  					 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleArmor)),
									 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleGloves)),
									 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleBoots))
			};
			return resultValue;
		}
		else
		{
			string[] resultValue = { UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleTotal)),
									 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleRing)),
									 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleNecklace)),
									 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleBelt)),
									 UIStringDatas.GetStringData((UIStringDatas.StringData.SelectToggleBracelet))
			};
			return resultValue;
		}
	}

	/// <summary>
	/// Drop-down index 0 is always All; any other index n maps to Rune + (n - 1), e.g.
	/// index 3 gives Rune + 2. This relies on the StackItemCategory values from Rune being
	/// consecutive and in the same order as the menu entries; the menu with the seal stone entry
	/// lists SealStone before Material, so its last two entries swap.
	/// </summary>
	public static StackItemCategory GetDropDownMenuStackItemtype(int itemTypeIndex)
	{
		if (itemTypeIndex == 0)
			return StackItemCategory.All;

		int temp = (int)StackItemCategory.Rune + (itemTypeIndex - 1);
		// With the flag set, index 5 maps to SealStone and any higher index maps to Material. With
		// the flag clear, index 5 keeps the plain arithmetic result, Rune + 4.
		if (LocalFormulaTable.Get(LocalFormulaDataTitle.UIControl_Inventory_Category_SealStone).Value != 0 && itemTypeIndex >= 5)
			temp = (itemTypeIndex == 5) ? (int)StackItemCategory.SealStone : (int)StackItemCategory.Material;

		return (StackItemCategory)temp;
		
	}

	public static ItemType GetDropDownMenuItemtype( int tabIndex, int itemTypeIndex )
	{
		// These initial values are overwritten in every case that reaches the final return.
		int temp = -1;
		var resultType = ItemType.Helmet;

		// Index 0 is the total entry on every tab, so it returns All before the tab is examined.
		if (itemTypeIndex == 0)
			return ItemType.All;

		switch( tabIndex )
		{
		// 장착
		case 0:
			// Tab 0 answers Helmet for any nonzero selection.
			return ItemType.Helmet;

		// 무기 
		case 1: 
			{
				// ItemType values are assumed to be spaced 100 apart in menu order. For example,
				// index 3 gives Helmet + 200, matching the third piece after the total entry in
				// the tab 1 menu.
				temp = (int)ItemType.Helmet + 100 * (itemTypeIndex - 1);

				resultType = (ItemType)temp;
			}
			break;

		// 방어 
		case 2: 
			{
				// Uses the same 100-step arithmetic starting from Ring, following the ring,
				// necklace, belt, bracelet order of the tab 2 menu.
				temp = (int)ItemType.Ring + 100 * (itemTypeIndex - 1);

				resultType = (ItemType)temp;
			}
			break;

		// 잡화
		case 3: return ItemType.All;

		// 코스츔
		case 4:	
			{
				// Costume entries step by 100 from CostumeWeapon, so index 2 gives CostumeWeapon +
				// 100.
				temp = (int)ItemType.CostumeWeapon + 100 * (itemTypeIndex - 1);

				resultType = (ItemType)temp;
			}
			break;

		default:
			{
				return ItemType.All;
			}
		}

		return resultType;
	}

	#endregion

	/// <summary>
	/// Badge numbers are 1-based, from 1 to 7. Index 0 or any out-of-range index returns an empty
	/// string.
	/// </summary>
	public static string GetSealStoneIcon(int index)
	{
		switch(index)
		{
		case 1:
			return "SealedBook_badge1";
		case 2:
			return "SealedBook_badge2";
		case 3:
			return "SealedBook_badge3";
		case 4:
			return "SealedBook_badge4";
		case 5:
			return "SealedBook_badge5";
		case 6:
			return "SealedBook_badge6";
		case 7:
			return "SealedBook_badge7";
		}

		return string.Empty;
	}
}
