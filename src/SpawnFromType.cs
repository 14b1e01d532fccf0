namespace Zombie3D
{
    /// <summary>
    /// Where an EnemySpawnTrigger places an enemy: its relatedGrave, or its relatedDoors in turn.
    /// </summary>
    public enum SpawnFromType
    {
        GRAVE,
        DOOR,
    }
}
