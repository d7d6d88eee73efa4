using ServerLibrary.Packets;

/// <summary>
/// A dispatch map as the table describes it.
/// </summary>
public class DispatchMapTableInfo
{
	public enum DispatchMapType
	{
		Normal,
		Lock
	}

	public MapID m_Map_ID;
	public DispatchMapType m_Map_Type;
	public string m_Map_Name;
	public string m_Map_Image;
	public int m_Map_Time;
	public MapID m_MapRequireID;
}
