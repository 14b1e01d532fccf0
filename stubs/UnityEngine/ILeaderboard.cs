// Stand-in for Unity's ILeaderboard (only its namespace is used).
namespace UnityEngine.SocialPlatforms;

public interface ILeaderboard { }
