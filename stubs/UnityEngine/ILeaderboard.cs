using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.SocialPlatforms
{
    public interface ILeaderboard { }
}
