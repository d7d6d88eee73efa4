/*
 * Checks pure lookups: UI string table text and formatting; grade colours, names, ranks and
 * sprites; class and league sprites; acquisition, tab and level captions; inventory drop-down
 * menus; and ranking rows built from server ranker info. No world is built. The seal stone local
 * formula, the one value changed, is set to 1 and back to 0 within its test.
 */
using System.Linq;
using GameClientClassLibrary;
using ServerLibrary.ClientData;
using ServerLibrary.Packets;
using Xunit;

public class UIDefinesTests
{
	[Fact]
	public void GetStringDataReadsTheTableAndFormats()
	{
		// With an argument the table text is formatted; without one the placeholder stays. An
		// unknown label maps to EOF.
		Assert.Equal("Lv.12", UIStringDatas.GetStringData(UIStringDatas.StringData.ReadableLevel, 12));
		Assert.Equal("Lv.{0}", UIStringDatas.GetStringData(UIStringDatas.StringData.ReadableLevel));
		Assert.Equal(UIStringDatas.StringData.Weapon, UIStringDatas.MakeUIStringDataID("Weapon"));
		Assert.Equal(UIStringDatas.StringData.EOF, UIStringDatas.MakeUIStringDataID("NoSuchLabel"));
	}

	[Fact]
	public void GradesGiveTheirColourTextRankAndFrames()
	{
		Assert.Equal("[FF862DFF]", UIDefines.ItemGradeToColorCode(GradeType.X));
		// Grade SS gives a different colour for HeirEquip than for the default category.
		Assert.Equal("[C2E2FFFF]", UIDefines.ItemGradeToColorCode(GradeType.SS, ItemCategory.HeirEquip));
		Assert.Equal("[FFE556FF]", UIDefines.ItemGradeToColorCode(GradeType.SS));
		Assert.Equal("Extremity 2", UIDefines.SystemGradeToDisplayGrade(GradeType.SSS_2));
		Assert.Equal("Immortal", UIDefines.SystemGradeToDisplayGrade(GradeType.X));
		Assert.Equal(6, UIDefines.SystemGradeToInt(GradeType.SSS_3));
		Assert.Equal("slot_equip_09", UIDefines.SlotBGSlotImageSelect(GradeType.SS, ItemCategory.HeirEquip));
		Assert.Equal("PetGrade_05", UIDefines.PetGradeBGSelect(GradeType.S));
	}

	[Fact]
	public void ClassPortraitsAndLeagues()
	{
		Assert.Equal("lobby_Guardian_03", UIDefines.ClassIDToSpriteName(3));
		Assert.Equal(string.Empty, UIDefines.ClassIDToTextureName(6));
		// With first argument 0 the second decides: 100 gives the Grand Master text, 101 gives
		// icon league_05 and 501 gives league_03.
		Assert.Equal("Gold League", UIDefines.GetPVPLeagueRankShort(1));
		Assert.Equal("Grand Master League", UIDefines.GetPVPLeagueRankShort(0, 100));
		Assert.Equal("league_05", UIDefines.GetPVPLeagueIcon(0, 101));
		Assert.Equal("league_03", UIDefines.GetPVPLeagueIcon(0, 501));
	}

	[Fact]
	public void AcquisitionTitlesTabsAndLevelCaptions()
	{
		Assert.Equal("Obtained on reaching level 30", UIDefines.GetItemAccquiredBy(ItemMessageType.Levelup, 30));
		Assert.Equal("Rare Reward Received", UIDefines.GetReciveTypeTitleString(UIDefines.ItemRecieveType.Reward, GradeType.X));
		Assert.Equal("Reward Received", UIDefines.GetReciveTypeTitleString(UIDefines.ItemRecieveType.Reward, GradeType.A));
		Assert.Equal("Weapon", UIDefines.TabNameToString(new ItemTab { IsEquip = true, Category = (int)ItemCategory.WeaponGear }));
		Assert.Equal("Armor", UIDefines.TabNameToString(new ItemTab { IsEquip = true, Category = (int)ItemCategory.DefenceGear }));
		Assert.Equal("Material", UIDefines.TabNameToString(new ItemTab { IsEquip = false }));
		// int.MaxValue gives the "All Levels" caption. Seal stone 7 gives badge7 and 0 gives an
		// empty string.
		Assert.Equal(new[] { "All Levels", "Lv.10 or more, below the next" }, UIDefines.ItemLevelGradeToStringArray(new[] { int.MaxValue, 10 }));
		Assert.Equal("SealedBook_badge7", UIDefines.GetSealStoneIcon(7));
		Assert.Equal(string.Empty, UIDefines.GetSealStoneIcon(0));
	}

	[Fact]
	public void DropDownMenusMapBackToTheirTypes()
	{
		// Without seal stones, menu 3 has six entries; index 2 maps to Stone and 0 to All.
		// Item-type menus map (1,3) to Helmet + 200, (4,1) to CostumeWeapon and (3,2) to All.
		Assert.Equal(new[] { "All", "Rune", "Upgrade Material", "Potion", "Buff", "Material" }, UIDefines.GetDropDownMenuString(3));
		Assert.Equal(StackItemCategory.Stone, UIDefines.GetDropDownMenuStackItemtype(2));
		Assert.Equal(StackItemCategory.All, UIDefines.GetDropDownMenuStackItemtype(0));
		Assert.Equal(ItemType.Helmet + 200, UIDefines.GetDropDownMenuItemtype(1, 3));
		Assert.Equal(ItemType.CostumeWeapon, UIDefines.GetDropDownMenuItemtype(4, 1));
		Assert.Equal(ItemType.All, UIDefines.GetDropDownMenuItemtype(3, 2));
		Assert.Equal(6, UIDefines.GetSyntheticDropDownMnue(true).Length);

		// Turning the seal stone formula on puts Seal Stone before Material, which moves Material
		// from index 5 to 6. The results are taken first and the value is set back to 0 before any
		// assert, so a failing check can't leave it on; index 5 is Material again afterwards.
		LocalFormulaTable.Get(LocalFormulaDataTitle.UIControl_Inventory_Category_SealStone).Value = 1;
		string[] sealStoneMenu = UIDefines.GetDropDownMenuString(3);
		StackItemCategory[] lastTwo = { UIDefines.GetDropDownMenuStackItemtype(5), UIDefines.GetDropDownMenuStackItemtype(6) };
		LocalFormulaTable.Get(LocalFormulaDataTitle.UIControl_Inventory_Category_SealStone).Value = 0;
		Assert.Equal(new[] { "Seal Stone", "Material" }, sealStoneMenu.Skip(5));
		Assert.Equal(new[] { StackItemCategory.SealStone, StackItemCategory.Material }, lastTwo);
		Assert.Equal(StackItemCategory.Material, UIDefines.GetDropDownMenuStackItemtype(5));
	}

	[Fact]
	public void RankingRowsKeepTheirFields()
	{
		// PlayTime 90123000 shows as 25:02:03, which is the figure read as milliseconds: 90123 s =
		// 25 h 2 min 3 s. Level and name join as "Lv.25 Aria".
		CharacterData row = new CharacterData(new LastWeekTotalRankerInfo { UserID = new UserID(7), Ranking = 3, RankScore = 900, Level = 25, CreatureName = "Aria", PlayTime = 90123000, CheerCount = 4, GuildName = "Dawn" }, "icon", 2);
		Assert.Equal("Lv.25 Aria", row.CharacterInfo);
		Assert.Equal("25:02:03", row.Time);
		Assert.Equal("900", row.CharacterPoint);
		Assert.Equal(25, row.m_level.RawValue);

		// Free-for-all rows take the bool as m_isMyself and leave Time null.
		CharacterData ffa = new CharacterData(new FreeForAllRankerInfo { UserId = new UserID(8), Ranking = 1, RankScore = 50, Level = new Level(40), CreatureName = "Bo" }, true);
		Assert.Equal("Lv.40 Bo", ffa.CharacterInfo);
		Assert.True(ffa.m_isMyself);
		Assert.Null(ffa.Time);
	}
}
