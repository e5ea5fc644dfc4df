public class WeaponSlot
{
	public enum SlotType
	{
		MAIN,
		SECONDARY
	}
}
