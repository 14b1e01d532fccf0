/*
 * Callback taking the LevelTarget of a level.
 */
using Zombie3D;

public delegate void SetLevelType(LevelTarget target);
