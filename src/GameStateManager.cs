public class GameStateManager : PersistentManager<GameStateManager>
{
	public WeaponConfig weaponConfiguration;
}
