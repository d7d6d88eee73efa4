/*
 * Grades in declaration order, D as 0 through X as 9.
 */
namespace ServerLibrary.Packets
{
	public enum GradeType
	{
		D,
		C,
		B,
		A,
		S,
		SS,
		SSS,
		SSS_2,
		SSS_3,
		X
	}
}
