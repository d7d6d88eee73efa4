public enum ItemPrefixType
{
	Dynamic,
	Elite_Dynamic
}
