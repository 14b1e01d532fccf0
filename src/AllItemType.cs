/// <summary>
/// Kinds of item the game tells apart: food, water and parts.
/// </summary>
public enum AllItemType
{
    FOOD,
    WATER,
    PARTS,
}
