// Stand-in for Unity UI's MaskableGraphic.
namespace UnityEngine.UI;

public abstract class MaskableGraphic : Graphic { }
