/// <summary>
/// Pet kinds: None is zero, followed by fourteen named pets.
/// </summary>
public enum PetType
{
	None,
	Dog,
	Cat,
	Chick,
	Rabbit,
	Fox,
	Groot,
	Jermi,
	Kalisia,
	DevilTaur,
	StoneKnight,
	Surate,
	Drakiru,
	Narca,
	Rudolph
}
