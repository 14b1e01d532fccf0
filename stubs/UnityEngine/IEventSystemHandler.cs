// Stand-in for Unity's IEventSystemHandler.
namespace UnityEngine.EventSystems;

public interface IEventSystemHandler { }
