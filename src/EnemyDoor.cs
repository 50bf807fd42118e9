/// <summary>
/// Carries the door position that EnemyWaveManager passes to FightManager.CreatDoor.
/// </summary>
public class EnemyDoor
{
    public int pos;
}
