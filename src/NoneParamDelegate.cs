/// <summary>
/// Callback without arguments, used by GameApp.DoVideo for success and failure.
/// </summary>
public delegate void NoneParamDelegate();
